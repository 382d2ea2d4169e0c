// The caller's part of the toast plug-in: a trace listener on the console, then the three calls.
using System;
using System.Diagnostics;
using toastPlugin;

namespace ToastExample
{
    public static class Program
    {
        public static void Main()
        {
            Trace.Listeners.Add(new ConsoleTraceListener());
            toastManager.beginToasts("Boney's Messages");
            toastManager.addToast(DateTime.Now.AddHours(1), "Boney", "I'm hungry.");
            toastManager.addToast(DateTime.Now.AddHours(2), "Boney", "I'm tired.");
            toastManager.cancelAllToasts();
        }
    }
}
