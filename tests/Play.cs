// Test helper: each test plays the game through example/'s host in a data folder of its own,
// one test at a time, since the game keeps static state across scenes as Unity does.
using System;
using System.IO;
using Example;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    public static class Play
    {
        /// <summary>A fresh data folder; Application.persistentDataPath points at it.</summary>
        public static string NewData()
        {
            string dir = Path.Combine(Path.GetTempPath(), "pet-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            UnityEngine.Debug.Muted = true;
            UnityEngine.Application.persistentDataPath = dir;
            UnityEngine.Random.InitState(1);
            return dir;
        }

        /// <summary>Starts the game in a new data folder, or in the given one for a second start.</summary>
        public static Host Start(string dir = null)
        {
            return new Host(dir ?? NewData());
        }
    }
}
