// Job 30, more games [moreGamesScene]: the banner list from the stand-in banner server (started
// here on a free loopback port), cached for offline use; "no more games" with neither; tapping a
// banner or a default banner opens its store link.
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using BannerServer;
using Example;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class MoreGamesTests
    {
        private static readonly string[] Titles = { "Block Racer", "Cube Farm", "Pixel Pilot" };
        private readonly int errors = PlayerLoop.Errors.Count;

        public MoreGamesTests()
        {
            NewSession();
        }

        // A new run of the app: the banners have not been asked for yet in this session.
        private static void NewSession()
        {
            typeof(DownloadBanners).GetField("_advertsQueried", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
        }

        // The example started with --banners pointing at the server (or at nothing), the pet's
        // name window closed, then its more-games button. The connection test takes 1 s (50
        // steps), each banner 2 steps.
        private static Host MoreGames(string banners, string dir = null)
        {
            Host host = new Host(dir ?? Play.NewData(), banners);
            host.Do("tap nevMegadasaCameraAnchor/OK");
            host.Do("tap moreGamesButton");
            return host;
        }

        // An address where nothing listens any more.
        private static string Nowhere()
        {
            using (Server s = new Server(0))
            {
                return s.Address;
            }
        }

        private static string[] Listed()
        {
            return Host.Find("contentContainer").Single().GetComponentsInChildren<tk2dTextMesh>().Select(t => t.text).ToArray();
        }

        private static bool Shown(string path)
        {
            return Host.Find(path).Any();
        }

        // The screen switched off and on again, as a menu would hide and show it.
        private static void Reopen(Host host)
        {
            GameObject screen = Host.Find("DownloadBanners").Single();
            screen.SetActive(false);
            host.Do("step 1");
            screen.SetActive(true);
        }

        private static string DataFile(string appName)
        {
            return Path.Combine(UnityEngine.Application.persistentDataPath, "Data", appName + ".dat");
        }

        [Fact]
        public void OnlineTheListDownloadsAndIsCachedThenShowsOffline()
        {
            string dir = Play.NewData();
            using (Server server = new Server(0))
            {
                Host host = MoreGames(server.Address, dir);
                host.Do("step 70");
                Assert.Equal(Titles, Listed());
                DownloadBanners d = UnityEngine.Object.FindObjectOfType<DownloadBanners>();
                Assert.Equal("Banners downloaded 2/3", d.stateText.text);
                byte[] image = new WWW(server.Address + "/images/cubefarm.png").bytes;
                Texture picture = Host.Find("contentContainer/1/Plane").Single().GetComponent<Renderer>().material.mainTexture;
                Assert.Equal(image, ((Texture2D)picture).EncodeToPNG());
                Assert.False(Shown("loadingSprite") || Shown("defaultBanners"));
                Assert.All(new[] { "blockracer", "cubefarm", "pixelpilot" }, a => Assert.True(File.Exists(DataFile(a))));
                Assert.Contains("opened url: https://store.example/apps/pixelpilot", host.Do("tap contentContainer/2/2"));
            }

            NewSession();
            Host offline = MoreGames(Nowhere(), dir);
            offline.Do("step 60");
            Assert.Equal(Titles, Listed().OrderBy(t => t));
            Assert.False(Shown("loadingSprite") || Shown("defaultBanners") || Shown("noMoreGamesText"));
            Reopen(offline);
            offline.Do("step 60");
            Assert.Equal(Titles, Listed().OrderBy(t => t));
            Assert.Equal(errors, PlayerLoop.Errors.Count);
        }

        [Fact]
        public void OfflineWithNoCacheSaysNoMoreGamesAndDefaultBannersOpen()
        {
            Host host = MoreGames(Nowhere());
            host.Do("step 60");
            Assert.False(Shown("loadingSprite"));
            Assert.True(Shown("noMoreGamesText"));
            Assert.Empty(Listed());
            Assert.Contains("opened url: https://itunes.apple.com/us/app/ace-combat-block-sniper/id619896675?mt=8", host.Do("tap defaultBanners/2"));

            // The server answers the connection test, then is gone before the banner query.
            Server server = new Server(0);
            host = MoreGames(server.Address);
            server.Dispose();
            host.Do("step 60");
            Assert.False(Shown("loadingSprite"));
            Assert.True(Shown("noMoreGamesText"));
            Assert.Equal(errors, PlayerLoop.Errors.Count);
        }

        [Fact]
        public void LeavingDuringTheDownloadFetchesAgainOnReturn()
        {
            using (Server server = new Server(0))
            {
                Host host = MoreGames(server.Address);
                host.Do("step 55");
                Assert.StartsWith("Banners downloaded", Host.Find("stateText").Single().GetComponent<tk2dTextMesh>().text);
                Assert.False(File.Exists(DataFile("pixelpilot")));

                // No script of the scene leaves it; the host loads the pet scene in the player's stead.
                PlayerLoop.Load("Etetos");
                host.Do("step 1");
                host.Do("tap moreGamesButton");
                host.Do("step 70");
                Assert.Equal(Titles, Listed());
                Assert.True(File.Exists(DataFile("pixelpilot")));

                NewSession();
                host = MoreGames(server.Address);
                host.Do("step 55");
                Reopen(host);
                host.Do("step 70");
                Assert.Equal(Titles, Listed());
                Assert.Contains("opened url: https://store.example/apps/pixelpilot", host.Do("tap contentContainer/2/2"));
            }
        }

        // SaveObject keeps the cache inside Data: an app name that would leave it is refused and
        // logged; the banner still shows.
        [Fact]
        public void AppNameLeavingTheDataFolderIsNotCached()
        {
            string data = Path.Combine(Play.NewData(), "escape.json");
            File.WriteAllText(data, "[[1, \"Escape\", \"../x\", \"\", \"https://store.example/x\", \"/images/x.png\", \"x\", \"android\", 1, 1]]");
            StringWriter log = new StringWriter();
            TextWriter stderr = Console.Error;
            using (Server server = new Server(0, data))
            {
                Console.SetError(log);
                UnityEngine.Debug.Muted = false;
                try
                {
                    MoreGames(server.Address, Path.GetDirectoryName(data)).Do("step 70");
                }
                finally
                {
                    Console.SetError(stderr);
                    UnityEngine.Debug.Muted = true;
                }
            }
            Assert.Contains("error: File name does not stay inside the Data folder: ../x", log.ToString());
            Assert.False(File.Exists(DataFile("../x")));
            Assert.Equal(new[] { "Escape" }, Listed());
        }

        // The cache binder admits only banner data: a cached file of another type fails the load.
        [Fact]
        public void CachedFileOfAnotherTypeIsNotLoaded()
        {
            string dir = Play.NewData();
            Directory.CreateDirectory(Path.GetDirectoryName(DataFile("x")));
            using (FileStream f = File.Create(DataFile("x")))
            {
#pragma warning disable SYSLIB0011
                new BinaryFormatter().Serialize(f, new ArrayList { "not a banner" });
#pragma warning restore SYSLIB0011
            }
            MoreGames(Nowhere(), dir).Do("step 60");
            Assert.Contains("Type not allowed in cached banner data: System.Collections.ArrayList", PlayerLoop.Errors.Last().Message);
            Assert.Empty(Listed());
        }
    }
}
