/*
 * Three static methods each write one Debug trace line naming the method called. Debug.WriteLine
 * calls are compiled only into builds that define the DEBUG symbol, so release builds emit no
 * trace.
 */
using System;
using System.Linq;
using Windows.ApplicationModel;
using System.Windows;
using System.Diagnostics;


namespace toastPlugin
{
	public class toastManager
	{
		public static void addToast(DateTime time, string title, string message)
		{
			Debug.WriteLine ("calling addToast from editor");
			
		}
		
		public static void cancelAllToasts()
		{
			Debug.WriteLine ("calling cancelAllToasts from editor");
			
		}
		
		public static void beginToasts(string description)
		{
			Debug.WriteLine ("calling beginToasts from editor");
			
			
		}
		
		

		
		
	}
}
