// The parts that need no scene: the saved-state snapshot, the toast plug-in and the store.
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using System.IO;
using Newtonsoft.Json.Utilities;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class PartsTests
    {
        [Fact]
        public void SnapshotReadsTheSavedKeysAndItsFalseFormReadsNone()
        {
            // Starts from fresh data, so only the keys set below hold values.
            Play.NewData();
            PlayerPrefs.SetInt("level", 4);
            PlayerPrefs.SetString("BoneyName", "Rex");
            PlayerPrefs.SetInt("felvett2", 7);
            PlayerPrefs.SetInt("k3_12", 1);

            // The true form reads the saved keys. Unset keys get defaults: -1 for felvett0 and
            // ALAPkedv for mood.
            EmberkeAdataiMenteshez saved = new EmberkeAdataiMenteshez(true);
            Assert.Equal(4, saved.level);
            Assert.Equal("Rex", saved.BoneyName);
            Assert.Equal(7, saved.felvett2);
            // The key k3_12 lands at kiegeszitok[3][12].
            Assert.Equal(1, saved.kiegeszitok[3][12]);
            Assert.Equal(-1, saved.felvett0);
            Assert.Equal(Emberke.ALAPkedv, saved.kedv);

            // The false form reads nothing, leaving zero, null and zero-filled arrays.
            EmberkeAdataiMenteshez empty = new EmberkeAdataiMenteshez(false);
            Assert.Equal(0, empty.level);
            Assert.Null(empty.BoneyName);
            Assert.Equal(0, empty.felvett2);
            Assert.Equal(0, empty.kiegeszitok[3][12]);
        }

        // Job 33: the plug-in's three calls are logged, as its editor version does.
        [Fact]
        public void ToastCallsAreLogged()
        {
            StringWriter log = new StringWriter();
            TextWriterTraceListener listener = new TextWriterTraceListener(log);
            // The listener is added only for this test and removed in finally. Even if a call
            // throws, it does not go on catching trace output from other tests.
            Trace.Listeners.Add(listener);
            try
            {
                toastPlugin.toastManager.beginToasts("pet");
                toastPlugin.toastManager.addToast(System.DateTime.Now, "title", "message");
                toastPlugin.toastManager.cancelAllToasts();
            }
            finally
            {
                Trace.Listeners.Remove(listener);
            }
            Assert.Equal(new[] { "calling beginToasts from editor", "calling addToast from editor", "calling cancelAllToasts from editor" },
                log.ToString().Trim().Split('\n').Select(l => l.Trim()));
        }

        // Job 34: a value is created once per key and then served from the store.
        [Fact]
        public void StoreCreatesEachValueOnce()
        {
            List<string> created = new List<string>();
            // The factory records each key it builds and returns the key's length.
            ThreadSafeStore<string, int> store = new ThreadSafeStore<string, int>(k => { created.Add(k); return k.Length; });

            Assert.Equal(3, store.Get("abc"));
            Assert.Equal(3, store.Get("abc"));
            Assert.Equal(1, store.Get("x"));
            Assert.Equal(3, store.Get("abc"));
            // Four gets make only two factory calls, one per distinct key.
            Assert.Equal(new[] { "abc", "x" }, created);
            // A null factory is rejected at construction.
            Assert.Throws<System.ArgumentNullException>(() => new ThreadSafeStore<string, int>(null));
        }
    }
}
