// The main scene: jobs 1-11, 31 and 32 played through the host, then the rules they rest on
// (Emberke's clamps, time catch-up, level-up, activity refusals, the armor rule).
using System;
using System.Globalization;
using System.Linq;
using Example;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Plays jobs 1-11, 31 and 32 through the Host, then tests the rules under them by calling the
    /// pet's methods directly and stepping the scene. Ready takes a start to a named pet with no
    /// window open, so each job begins from the same point. Pet reads EtetosScript.emberke on every
    /// use, so after a new Play.Start it refers to the pet that start loaded. Obj and Get find
    /// objects by path from the scene roots, inactive ones too, which Host lookups would not show.
    /// </summary>
    public class EtetosTests
    {
        private static Emberke Pet { get { return EtetosScript.emberke; } }

        /// <summary>Starts, answers the opening windows, names the pet and touches the help away.</summary>
        private static Host Ready(string dir = null, string name = "Rex")
        {
            // Dismiss runs before the name check so no window stands over the name field.
            Host h = Play.Start(dir);
            Dismiss(h);
            // The name window is there only when the data has no pet yet; later starts skip
            // naming.
            if (Host.Item("nevMegadasaCameraAnchor/OK") != null)
            {
                h.Do("type nameInput " + name);
                h.Do("tap nevMegadasaCameraAnchor/OK");
                Dismiss(h);
            }
            h.Do("move 5 5");
            h.Do("up");
            return h;
        }

        /// <summary>Declines offers (Cancel) and closes notices (OK) until no window is left.</summary>
        private static void Dismiss(Host h)
        {
            // At most five windows are answered; each pass prefers Cancel, so offers are turned
            // down before notices are closed.
            for (int i = 0; i < 5; i++)
            {
                string button = Host.Item("WarningWindow/Cancel") != null ? "Cancel" : Host.Item("WarningWindow/OK") != null ? "OK" : null;
                if (button == null)
                {
                    return;
                }
                h.Do("tap WarningWindow/" + button);
            }
        }

        private static void Jump(Host h, int room)
        {
            h.Do("tap szobaListaGomb");
            h.Do("tap szobaListaCameraAnchor/" + room);
        }

        /// <summary>Puts the finger down on (or drags it to) a collider, by its screen point.</summary>
        private static string Touch(Host h, string collider)
        {
            Vector3 p = Camera.main.WorldToScreenPoint(Host.ColliderOf(collider).transform.position);
            // The finger is left down, so callers choose between a tap (then up) and a drag (then
            // steps).
            return h.Do(string.Format(CultureInfo.InvariantCulture, "move {0} {1}", p.x, p.y));
        }

        /// <summary>Presses food i in the list and drags it onto the pet's head.</summary>
        private static void Feed(Host h, int food)
        {
            h.Do("move 640 40");
            h.Do("up");
            // The food is pressed in the list, dragged onto the head and dropped there by the up.
            h.Do("down content/" + food);
            Touch(h, "Bip001 Head");
            h.Do("up");
        }

        /// <summary>An object by its path from a root, inactive ones too.</summary>
        private static GameObject Obj(string path)
        {
            // The path is split at its first slash only: haz/LivingRoom/walls gives root haz and
            // the child path LivingRoom/walls for Transform.Find, which reaches inactive children.
            string[] p = path.Split(new[] { '/' }, 2);
            Transform root = PlayerLoop.Roots.First(r => r.name == p[0]).transform;
            return (p.Length == 1 ? root : root.Find(p[1])).gameObject;
        }

        private static T Get<T>(string path)
        {
            return Obj(path).GetComponent<T>();
        }

        private static Animator PetAnimator { get { return Get<Animator>("ruhasKarakter"); } }

        // Job 1
        [Fact]
        public void FirstStartMakesBoneyInTheLivingRoomAndAsksItsName()
        {
            // The error list is not cleared here, so the count is taken first and compared at the
            // end.
            int errors = PlayerLoop.Errors.Count;
            Host h = Play.Start();
            Assert.Equal(2, Pet.getkarakterAzon());
            Assert.Equal(100, EtetosScript.aktCoin);
            Assert.Contains("\"karakterAzon\":2", PlayerPrefs.GetString("emberkeJson0"));
            Dismiss(h);
            Assert.NotNull(Host.Item("nevMegadasaCameraAnchor/OK"));

            // OK with no typed name keeps the default name Boney.
            h.Do("tap nevMegadasaCameraAnchor/OK");
            Assert.Equal("Boney", PlayerPrefs.GetString("BoneyName"));
            string s = h.Do("show");
            Assert.Contains("nevTextMesh: Boney", s);
            Assert.Contains("szobaNeveTextMesh: living room", s);
            Assert.Null(Host.Item("nevMegadasaCameraAnchor/OK"));
            Assert.Equal(errors, PlayerLoop.Errors.Count);
        }

        // Job 2
        [Fact]
        public void LaterStartLoadsThePetAndCatchesUpTheTimeAway()
        {
            string dir = Play.NewData();
            Host h = Ready(dir);
            Jump(h, 4);
            // Coins are set to 77 before the pause, which saves them.
            EtetosScript.aktCoinModosult(77);
            h.Do("pause");
            foreach (string key in new[] { "ehsegPluszMinusz", "kedvMinusz", "faradtsagPluszMinusz", "koszPlusz", "wcPlusz" })
            {
                // 61 minutes back. With the periods in TimeAwayCatchesUpEachStatByItsPeriod: mood
                // 61/2 = 30 ticks, 100 - 30 = 70; hunger 61/3 = 20, 20 + 20 = 40; tiredness 61/12
                // = 5; dirt 61/2 = 30.
                PlayerPrefs.SetString(key, DateTime.Now.AddMinutes(-61).ToString());
            }

            h = Play.Start(dir);
            string s = h.Do("show");
            Assert.Contains("nevTextMesh: Rex", s);
            Assert.Contains("coinTextMesh: 77", s);
            Assert.Contains("szobaNeveTextMesh: kitchen", s);
            h.Do("tap fentiAdatokGomb");
            s = h.Do("show");
            Assert.Contains("Happiness/0: 70%", s);
            Assert.Contains("Hunger/1: 40%", s);
            Assert.Contains("Tiredness/2: 5%", s);
            Assert.Contains("Dirtiness/3: 30%", s);

            // Saved asleep: it starts asleep in the bedroom, and half a minute away rests it by 10.
            PlayerPrefs.SetInt("aktAllapot", 1);
            PlayerPrefs.SetInt("faradtsag", 50);
            PlayerPrefs.SetString("faradtsagPluszMinusz", DateTime.Now.AddSeconds(-31).ToString());
            h = Play.Start(dir);
            Assert.Contains("szobaNeveTextMesh: bedroom", h.Do("show"));
            Assert.Equal(40, Pet.getFaradtsagInt());
        }

        // Job 3
        [Fact]
        public void RoomButtonsWalkOverAHundredStepsAndTheListJumps()
        {
            Host h = Ready();
            h.Do("tap jobbSzobaGomb");
            // After 90 steps the walk is unfinished; after 100 the pet is in the playing room and
            // its help shows.
            h.Do("step 90");
            Assert.DoesNotContain("playing room", h.Do("show"));
            h.Do("step 10");
            string s = h.Do("show");
            Assert.Contains("szobaNeveTextMesh: playing room", s);
            Assert.Contains("help3/TextMesh", s);

            Jump(h, 0);
            s = h.Do("show");
            Assert.Contains("szobaNeveTextMesh: garden", s);
            Assert.Contains("help0/TextMesh", s);
            // Showing the garden's help stores 1 under help0.
            Assert.Equal(1, PlayerPrefs.GetInt("help0"));
        }

        // Job 4
        [Fact]
        public void FoodDraggedOntoThePetFeedsItOrOpensTheCoinShop()
        {
            Host h = Ready();
            Jump(h, 4);
            h.Do("tap balAlsoGomb");
            Assert.Contains("kajaScroll/content/3/price: 19", h.Do("show"));

            // Food 3 costs 19: 100 - 19 = 81, saved too; hunger drops to 0, toilet rises to 100,
            // tiredness to 1.
            Feed(h, 3);
            Assert.Equal(0, Pet.getEhsegInt());
            Assert.Equal(100, Pet.getWcInt());
            Assert.Equal(1, Pet.getFaradtsagInt());
            Assert.Equal(81, EtetosScript.aktCoin);
            Assert.Equal(81, PlayerPrefs.GetInt("aktCoin"));

            // With 5 coins the food at 19 isn't bought: coins stay 5 and the coin shop opens
            // instead.
            EtetosScript.aktCoinModosult(5);
            Feed(h, 3);
            Assert.Equal(5, EtetosScript.aktCoin);
            Assert.Contains("inappCameraAnchor/0/10: 100 coins", h.Do("show"));
        }

        // Job 5
        [Fact]
        public void TheSpongeOnTheBodyLowersDirtButNotUnder15()
        {
            Host h = Ready();
            // Dirt 40, and toilet lowered so the bath is not refused.
            Pet.furdes(40, DateTime.Now);
            Pet.wczhetnek(-50, DateTime.Now);   // a full toilet need would refuse the bath
            Jump(h, 1);
            h.Do("down balAlsoGomb");
            Touch(h, "Bip001 Spine1");
            h.Do("step 160");
            h.Do("up");
            // 160 steps of sponge take dirt from 40 to 30.
            Assert.Equal(30, Pet.getKoszossagInt());

            // -20 puts dirt at 10, under 15, so the sponge leaves it there.
            Pet.furdes(-20, DateTime.Now);
            h.Do("down balAlsoGomb");
            Touch(h, "Bip001 Spine1");
            h.Do("step 50");
            h.Do("up");
            Assert.Equal(10, Pet.getKoszossagInt());
        }

        // Job 6
        [Fact]
        public void TheToiletWalkEmptiesTheNeedAfter400StepsButNotUnder15()
        {
            Host h = Ready();
            Jump(h, 1);
            h.Do("tap jobbAlsoGomb");
            // At 300 steps the need is still 100; by 410 it is emptied to 0.
            h.Do("step 300");
            Assert.Equal(100, Pet.getWcInt());
            h.Do("step 110");
            Assert.Equal(0, Pet.getWcInt());

            // At 10, under 15, the walk leaves the need as it is.
            Pet.wczhetnek(10, DateTime.Now);
            h.Do("tap jobbAlsoGomb");
            h.Do("step 450");
            Assert.Equal(10, Pet.getWcInt());
        }

        // Job 7
        [Fact]
        public void ThePetSleepsRestsAndWakes()
        {
            Host h = Ready();
            Pet.farad(50, DateTime.Now);
            Pet.wczhetnek(-50, DateTime.Now);   // a full toilet need would refuse the bed
            Jump(h, 5);
            h.Do("tap balAlsoGomb");
            // 360 steps are enough to fall asleep; aktAllapot 1 and the wake-up icon mark it.
            h.Do("step 360");
            Assert.Equal(1, PlayerPrefs.GetInt("aktAllapot"));
            Assert.Equal("icon_wakeup", Get<tk2dSlicedSprite>("GUI Camera/balAlsoGomb/icon").CurrentSprite);

            // A minute asleep rests it by 20, one point per 3 seconds.
            int tired = Pet.getFaradtsagInt();
            // 61 seconds give 20 ticks of 3 seconds, with one second left over.
            Pet.faradtsagPluszMinuszDateTime = DateTime.Now.AddSeconds(-61);
            h.Do("step");
            Assert.Equal(tired - 20, Pet.getFaradtsagInt());

            h.Do("tap balAlsoGomb");
            // After the wake button, 210 steps bring aktAllapot back to 0 and the moon icon.
            h.Do("step 210");
            Assert.Equal(0, PlayerPrefs.GetInt("aktAllapot"));
            Assert.Equal("icon_moon", Get<tk2dSlicedSprite>("GUI Camera/balAlsoGomb/icon").CurrentSprite);
        }

        // Job 8
        [Fact]
        public void TouchesSlapTickleAndPlayPropsAndLamps()
        {
            Host h = Ready();
            Touch(h, "Bip001 Head");
            h.Do("step 5");
            h.Do("up");
            Touch(h, "Bip001 Head");
            h.Do("up");
            // Only 10 happiness is lost across the two head touches.
            Assert.Equal(90, Pet.getKedvInt());

            Touch(h, "Bip001 R Thigh");
            Assert.True(PetAnimator.GetBool("BalLabPiszkalBool"));
            h.Do("up");
            Touch(h, "Bip001 Spine1");
            Assert.True(PetAnimator.GetBool("LaughBool"));
            h.Do("up");

            Material walls = Get<Renderer>("haz/LivingRoom/walls").material;
            // The lamp is lit only while the finger is down and goes dark on the up.
            Touch(h, "nappaliLampa_Cube");
            Assert.Equal("livingroom_light", walls.mainTexture.name);
            h.Do("up");
            Assert.Equal("livingroom_dark", walls.mainTexture.name);

            Jump(h, 3);
            Touch(h, "train_anim");
            h.Do("up");
            Assert.True(Get<Animation>("haz/PlayingRoom/train_anim").isPlaying);
        }

        // Job 9
        [Fact]
        public void ShopListsBuysWearsAndPlacesFurniture()
        {
            Host h = Ready();
            h.Do("tap shopGomb");
            h.Do("tap shopCameraAnchor/0");
            string s = h.Do("show");
            Assert.Contains("kiegScroll/content/0/price: 49", s);
            Assert.Contains("kiegScroll/content/3/1000/TextMesh: locked", s);
            // Type 0 lists no entry at index 14, and entry 3 carries a lock.
            Assert.DoesNotContain("kiegScroll/content/14", s);

            h.Do("tap content/3");
            Assert.Contains("WarningWindow/TextMesh: Locked / Level 2 required", h.Do("show"));
            h.Do("tap WarningWindow/OK");

            // Item 0 costs 49: 100 - 49 = 51; once owned it is worn and its price is gone.
            h.Do("tap content/0");
            Assert.Contains("WarningWindow/Cancel/TextMesh: cancel", h.Do("show"));
            h.Do("tap WarningWindow/OK");
            Assert.Equal(51, EtetosScript.aktCoin);
            Assert.True(Obj("ruhasKarakter/earphone").activeSelf);
            Assert.DoesNotContain("content/0/price", h.Do("show"));
            h.Do("tap content/X");
            Assert.False(Obj("ruhasKarakter/earphone").activeSelf);

            // Item 13 opens the like window instead of being bought.
            h.Do("tap content/13");
            Assert.NotNull(Host.Item("likeForSupriseCameraAnchor/likeUs"));
            h.Do("tap missOut");

            // 51 + 500 = 551; the rocket at 250 leaves 301 and becomes visible.
            EtetosScript.aktCoinModosult(500);
            h.Do("tap nagyXGomb");
            h.Do("tap shopCameraAnchor/7");
            Assert.False(Get<Renderer>("haz/PlayingRoom/rocket").enabled);
            h.Do("tap content/2");
            h.Do("tap WarningWindow/OK");
            Assert.Equal(301, EtetosScript.aktCoin);
            Assert.True(Get<Renderer>("haz/PlayingRoom/rocket").enabled);
        }

        // Job 10
        [Fact]
        public void StatsPanelShowsEveryStatAndTheXpBar()
        {
            Host h = Ready();
            // 5 XP of the 10 level 1 needs, shown as 5/10 with the fill 360 wide.
            Pet.tapasztalatSzerzes(5);
            h.Do("tap fentiAdatokGomb");
            string s = h.Do("show");
            foreach (string line in new[] { "Happiness/0: 100%", "Hunger/1: 20%", "Tiredness/2: 0%", "Dirtiness/3: 0%", "XP/4: 5/10", "Toilet/5: 100%", "16: Level: 1" })
            {
                Assert.Contains(line, s);
            }
            Assert.Equal(360f, Get<tk2dTiledSprite>("GUI Camera/fentiAdatokCameraAnchor/xpBar/xpFill").dimensions.x);
            h.Do("tap nagyXGomb");
            Assert.NotNull(Host.Item("shopGomb"));
        }

        // Job 11
        [Fact]
        public void SettingsSwitchSoundAndMusicRenameAndLogIn()
        {
            string dir = Play.NewData();
            Host h = Ready(dir);
            h.Do("tap balAlsoGomb");
            h.Do("tap settingsCameraAnchor/sound");
            h.Do("tap settingsCameraAnchor/music");
            Assert.Equal("icon_soundoff", Get<tk2dSlicedSprite>("GUI Camera/settingsCameraAnchor/sound/icon").CurrentSprite);
            Assert.False(Get<AudioSource>("Etetos/music").isPlaying);

            h.Do("tap fbloginout");
            Assert.True(FB.IsLoggedIn);
            Assert.Contains("Sprite fbloginout/TextMesh: Logout from facebook", h.Do("show"));
            h.Do("tap fbloginout");
            Assert.False(FB.IsLoggedIn);
            Assert.Contains("Sprite fbloginout/TextMesh: Login with facebook", h.Do("show"));

            h.Do("type settingsCameraAnchor/nameInput Max");
            h.Do("tap settingsCameraAnchor/close");
            Assert.Contains("nevTextMesh: Max", h.Do("show"));

            // A restart from the same folder checks that sound, music and the new name were saved.
            Play.Start(dir);
            Assert.False(EtetosScript.vanHang);
            Assert.False(EtetosScript.vanZene);
            Assert.Equal("Max", PlayerPrefs.GetString("BoneyName"));
        }

        // Job 31: a lit light always goes dark at the next blink; over a few blinks some light.
        [Fact]
        public void LightWireBlinks()
        {
            Host h = Ready();
            GameObject[] lights = Obj("haz/LivingRoom/lightwire").GetComponentsInChildren<Renderer>(true).Select(r => r.gameObject).ToArray();
            // The first 10 steps come before the first sample; each further 10 steps is one blink.
            h.Do("step 10");
            bool[] before = lights.Select(l => l.activeSelf).ToArray();
            int lit = 0;
            for (int blink = 0; blink < 6; blink++)
            {
                h.Do("step 10");
                bool[] now = lights.Select(l => l.activeSelf).ToArray();
                // No light may be lit in two samples in a row.
                Assert.DoesNotContain(Enumerable.Range(0, lights.Length), i => before[i] && now[i]);
                lit += now.Count(on => on);
                before = now;
            }
            // Over six samples at least one light is lit, and never all of them every time.
            Assert.InRange(lit, 1, 6 * lights.Length - 1);
        }

        // Job 32
        [Fact]
        public void TheSkinnedBodyGetsItsRootBoneAtStart()
        {
            Play.Start();
            Assert.Same(Obj("ruhasKarakter/Bip001").transform, Get<SkinnedMeshRenderer>("ruhasKarakter/Boney").rootBone);
        }

        [Fact]
        public void StatsClampAndOnlySomeChangesMoveTheirTimestamps()
        {
            Play.Start();
            DateTime t1 = new DateTime(2031, 1, 1, 10, 0, 0), t2 = t1.AddHours(1);
            // A drop moves the stamp: 100 - 30 = 70 at t1; +50 clamps at 100 and leaves the stamp
            // at t1; -200 clamps at 0.
            Pet.jatszik(-30, t1);
            Assert.Equal(70, Pet.getKedvInt());
            Assert.Equal(t1, Pet.kedvMinuszDateTime);
            Pet.jatszik(50, t2);
            Assert.Equal(100, Pet.getKedvInt());
            Assert.Equal(t1, Pet.kedvMinuszDateTime);
            Pet.jatszik(-200, t2);
            Assert.Equal(0, PlayerPrefs.GetInt("kedv"));

            // Hunger moves its stamp when it rises: 200 clamps at 100 with the stamp at t2.
            Pet.ehez(-50, t1);
            Assert.Equal(0, Pet.getEhsegInt());
            Pet.ehez(200, t2);
            Assert.Equal(100, Pet.getEhsegInt());
            Assert.Equal(t2, Pet.ehsegPluszMinuszDateTime);

            // +5 moves the dirt stamp to t1, -10 leaves it and clamps dirt at 0.
            Pet.furdes(5, t1);
            Pet.furdes(-10, t2);
            Assert.Equal(0, Pet.getKoszossagInt());
            Assert.Equal(t1, Pet.koszPluszDateTime);

            Pet.wczhetnek(-200, t2);
            Assert.Equal(0, PlayerPrefs.GetInt("wc"));
            // Tiredness clamps at 100 and the rise moves its stamp.
            Pet.farad(300, t1);
            Assert.Equal(100, Pet.getFaradtsagInt());
            Assert.Equal(t1, Pet.faradtsagPluszMinuszDateTime);
        }

        // One tick per period passed; the stamp moves to the last whole tick, so leftovers carry.
        [Theory]
        [InlineData("hunger", 3, 31, 10)]
        [InlineData("mood", 2, 31, -15)]
        [InlineData("tiredness", 12, 37, 3)]
        [InlineData("dirt", 2, 31, 15)]
        [InlineData("toilet", 3, 31, 10)]
        public void TimeAwayCatchesUpEachStatByItsPeriod(string stat, int period, int minutes, int change)
        {
            Host h = Play.Start();
            // The toilet row then starts at 0 and has room for its +10.
            Pet.wczhetnek(-100, DateTime.Now);
            DateTime old = DateTime.Now.AddMinutes(-minutes);
            Func<int> value;
            Func<DateTime> stamp;
            switch (stat)
            {
                case "hunger": Pet.ehsegPluszMinuszDateTime = old; value = Pet.getEhsegInt; stamp = () => Pet.ehsegPluszMinuszDateTime; break;
                case "mood": Pet.kedvMinuszDateTime = old; value = Pet.getKedvInt; stamp = () => Pet.kedvMinuszDateTime; break;
                case "tiredness": Pet.faradtsagPluszMinuszDateTime = old; value = Pet.getFaradtsagInt; stamp = () => Pet.faradtsagPluszMinuszDateTime; break;
                case "dirt": Pet.koszPluszDateTime = old; value = Pet.getKoszossagInt; stamp = () => Pet.koszPluszDateTime; break;
                default: Pet.wcPluszDateTime = old; value = Pet.getWcInt; stamp = () => Pet.wcPluszDateTime; break;
            }
            int before = value();
            h.Do("step");
            Assert.Equal(before + change, value());
            // Hunger: 31 minutes at 3 a tick is 10 ticks, so the stamp lands at old + 30 minutes
            // and the last minute carries; tiredness: 37 at 12 is 3 ticks, stamp at old + 36.
            double behind = (old.AddMinutes(Math.Abs(change) * period) - stamp()).TotalSeconds;
            Assert.InRange(behind, 0, 1);
        }

        [Fact]
        public void XpOverflowCarriesIntoAtMostTwoLevelsWithCoins()
        {
            Host h = Play.Start();
            int coins = EtetosScript.aktCoin;
            // 8 + 5 = 13 at level 1, which needs 10: level 2 at 3/20 and 25 coins.
            Pet.tapasztalatSzerzes(8);
            Pet.tapasztalatSzerzes(5);
            Assert.Equal(2, Pet.level);
            Assert.Equal("3/20", Pet.getTapasztalat());
            Assert.Equal(coins + 25, EtetosScript.aktCoin);
            Assert.Contains("WarningWindow/TextMesh: Well done! / Level up", h.Do("show"));

            // 17 fills level 2, 40 fills level 3, and the 2 left stay at level 4.
            Pet.tapasztalatSzerzes(17 + 40 + 2);
            // The coins end 50 above the start across the three level ups.
            Assert.Equal(4, Pet.level);
            Assert.Equal("2/80", Pet.getTapasztalat());
            Assert.Equal(coins + 50, EtetosScript.aktCoin);
        }

        // Activities: 1 sleep, 3 play, 4 bath, 5 toilet; 0 and 2 are always fine.
        [Theory]
        [InlineData(0, 100, 100, 100, true, "")]
        [InlineData(1, 14, 50, 50, false, "")]
        [InlineData(4, 50, 14, 50, false, "")]
        [InlineData(5, 50, 50, 14, false, "")]
        [InlineData(1, 100, 100, 100, true, "")]
        [InlineData(4, 100, 100, 100, true, "")]
        [InlineData(5, 100, 100, 100, true, "")]
        [InlineData(3, 100, 50, 50, false, "I need sleep")]
        [InlineData(3, 50, 100, 100, false, "I need bath")]
        [InlineData(1, 50, 50, 100, false, "I need toilet")]
        [InlineData(3, 50, 50, 50, true, "")]
        public void ActivitiesAreRefusedByLowOrFullNeeds(int activity, int tired, int dirt, int wc, bool accepted, string says)
        {
            Play.Start();
            PlayerPrefs.SetInt("faradtsag", tired);
            PlayerPrefs.SetInt("koszossag", dirt);
            PlayerPrefs.SetInt("wc", wc);
            // The keys are written first and lementettBeallitas is called after them, so the check
            // runs on these values.
            Pet.lementettBeallitas();
            Assert.Equal(accepted, Pet.elfogadjaEATevekenyseget(activity));
            // An accepted activity or a silent refusal leaves the first bubble line empty.
            Assert.Equal(says, EtetosScript.fejeFoleString[0]);
        }

        // Owned items are worn free; armor takes off types 0-5, and any of those takes off the armor.
        [Fact]
        public void ArmorReplacesTheOtherAccessories()
        {
            string dir = Play.NewData();
            foreach (string owned in new[] { "k0_0", "k1_0", "k6_0" })
            {
                // These items are owned already, so wearing them costs nothing and the coins stay
                // 100.
                PlayerPrefs.SetInt(owned, 1);
            }
            Host h = Ready(dir);
            h.Do("tap shopGomb");
            // Types 0 and 1 are worn, then the armor (6), then type 1 again, which takes the armor
            // off.
            foreach (int type in new[] { 0, 1, 6, 1 })
            {
                h.Do("tap shopCameraAnchor/" + type);
                h.Do("tap content/0");
                h.Do("tap nagyXGomb");
                if (type == 6)
                {
                    // With the armor on, felvett0 to felvett5 are -1 and felvett6 is 0.
                    Assert.Equal(new[] { -1, -1, -1, -1, -1, -1, 0 }, Enumerable.Range(0, 7).Select(i => PlayerPrefs.GetInt("felvett" + i)));
                    Assert.True(Obj("ruhasKarakter/armor").activeSelf);
                    Assert.False(Obj("ruhasKarakter/earphone").activeSelf);
                }
            }
            // The last type 1 leaves felvett6 at -1 and felvett1 at 0, with tie_01 shown.
            Assert.Equal(-1, PlayerPrefs.GetInt("felvett6"));
            Assert.Equal(0, PlayerPrefs.GetInt("felvett1"));
            Assert.False(Obj("ruhasKarakter/armor").activeSelf);
            Assert.True(Obj("ruhasKarakter/tie_01").activeSelf);
            Assert.Equal(100, EtetosScript.aktCoin);
        }
    }
}
