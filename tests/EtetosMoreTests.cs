// Jobs 12-23 in the main scene [Etetos]: coin shop, daily bonus, rate prompt, gift box, level up,
// speech bubble, talk back, screenshot share, pause and resume, holiday decorations, mini-games,
// help and links; then the rules of the speech bubble, the daily bonus and the rate prompt.
using System;
using System.Linq;
using Example;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Drives the main scene through a Host that takes text commands (tap, step, move, up, pause,
    /// resume) and then checks scene text, PlayerPrefs and EtetosScript statics. Every test starts
    /// through Pet, which writes its seeds between making a fresh data folder and starting the
    /// scene from it, so each start reads them. Time rules are tested by moving stored timestamps
    /// into the past with Ago and stepping frames, not by waiting. Text and Shown look objects up
    /// by path in the live hierarchy, so a closed window reads as null and false.
    /// </summary>
    public class EtetosMoreTests
    {
        // A later start of a named pet that needs nothing (100 coins, living room), after the
        // test's own seeds; the Facebook invitation of a process's first scene is turned down.
        private static Host Pet(Action seed = null)
        {
            // The folder is made first and passed to Play.Start last, so every key written in
            // between is part of this start's data.
            string dir = Play.NewData();
            PlayerPrefs.SetInt("vanEmberke", 1);
            PlayerPrefs.SetString("BoneyName", "Bob");
            PlayerPrefs.SetInt("visszabeszelhetMUTAT", 1);
            PlayerPrefs.SetInt("wc", 0);
            PlayerPrefs.SetInt("aktCoin", 100);
            // The seed runs after the defaults, so a test's own keys win; Job22 sets wc to 100
            // over the 0 above.
            if (seed != null)
            {
                seed();
            }
            // Cleared before the start, so a later Assert.Empty(PlayerLoop.Errors) counts only
            // errors from this test's run.
            PlayerLoop.Errors.Clear();
            Host host = Play.Start(dir);
            // Only the invitation whose text starts with that phrase is cancelled; any other
            // window, such as the daily bonus, stays open for the test to check.
            NoFacebook(host);
            return host;
        }

        private static void NoFacebook(Host host)
        {
            // Text gives null when no object matches, and the empty-string fallback keeps
            // StartsWith from being called on null.
            if ((Text("WarningWindow/TextMesh") ?? string.Empty).StartsWith("You can hang"))
            {
                host.Do("tap WarningWindow/Cancel");
            }
        }

        private static string Text(string path)
        {
            // Takes the tk2dTextMesh text of the first object found at the path, or null when the
            // path finds none.
            return Host.Find(path).Select(g => g.GetComponent<tk2dTextMesh>().text).FirstOrDefault();
        }

        private static bool Shown(string path)
        {
            // True as soon as one object matches the path, so a window counts as shown while any
            // copy of it exists.
            return Host.Find(path).Any();
        }

        // A touch on a collider whose name has a space (the pet's bones), by its screen point.
        private static void Touch(Host host, string name)
        {
            // The bone's world position is turned into screen pixels through the main camera each
            // call, so the touch follows the bone wherever it stands in that frame.
            Vector3 p = Camera.main.WorldToScreenPoint(Host.ColliderOf(name).transform.position);
            // Invariant formatting writes the coordinates with a dot as the decimal mark in every
            // culture.
            host.Do(FormattableString.Invariant($"move {p.x} {p.y}"));
            // Lifting the finger at the same point ends the touch there.
            host.Do("up");
        }

        /// <summary>
        /// Local now minus the hours, in the current culture's default format; DateTime.Parse reads
        /// it back later in the same culture. Ago(11) is now minus 11 hours.
        /// </summary>
        private static string Ago(double hours)
        {
            return DateTime.Now.AddHours(-hours).ToString();
        }

        private static EtetosScript Script()
        {
            // The first EtetosScript in the loaded scene, or null if none is loaded.
            return UnityEngine.Object.FindObjectOfType<EtetosScript>();
        }

        [Fact]
        public void Job12_CoinShopSellsPacksAndPaysForOneAdADay()
        {
            Host host = Pet();
            host.Do("tap inappCOINGomb");
            // The first and the last pack in the list are checked.
            Assert.Equal("100 coins", Text("inappCameraAnchor/0/10"));
            Assert.Equal("$14.99", Text("inappCameraAnchor/5/115"));

            // The store answers unpaid: back in the room, no coins.
            host.Do("tap inappCameraAnchor/1");
            // An unpaid answer closes the shop and leaves the coins at 100.
            Assert.False(Shown("inappCameraAnchor"));
            Assert.Equal("living room", Text("szobaNeveTextMesh"));
            Assert.Equal(100, EtetosScript.aktCoin);

            // Pack 1 paid: 100 + 200 = 300.
            Unibiller.completeNextPurchase();
            host.Do("tap inappCOINGomb");
            host.Do("tap inappCameraAnchor/1");
            Assert.Equal(300, EtetosScript.aktCoin);

            host.Do("tap inappCOINGomb");
            // Watching the ad pays 50 (300 + 50 = 350) and removes the ad button from the shop.
            host.Do("tap inappCameraAnchor/reklam");
            Assert.Equal("350", Text("coinTextMesh"));
            Assert.False(Shown("inappCameraAnchor/reklam"));
            Assert.Empty(PlayerLoop.Errors);
        }

        [Fact]
        public void Job13_FirstStartOfANewDayGives20CoinsAndTheAdDoublesThem()
        {
            // A stamp 24 hours back makes this start fall on a new calendar day.
            Host host = Pet(() => PlayerPrefs.SetString("24hourCoin", Ago(24)));
            // 200 steps give the bonus window time to appear.
            host.Do("step 200");
            Assert.Equal("Thank you for coming back.\nIf you watch the advertisement, you will get 2x bonus coins.", Text("WarningWindow/TextMesh"));
            // The 20 coins are added before the window is answered: 100 + 20 = 120.
            Assert.Equal(120, EtetosScript.aktCoin);
            host.Do("tap WarningWindow/OK");
            // OK takes the ad and pays the 20 again: 120 + 20 = 140, in the text and in
            // PlayerPrefs.
            Assert.Equal("140", Text("coinTextMesh"));
            Assert.Equal(140, PlayerPrefs.GetInt("aktCoin"));
        }

        [Fact]
        public void Job14_RatePromptAfter10HoursAndLaterFor50Coins()
        {
            Host host = Pet();
            // With no stamp written by the seeds, five steps bring no prompt.
            host.Do("step 5");
            Assert.False(Shown("rateUsWindow"));

            // The app has stayed open 11 hours since the last pause.
            PlayerPrefs.SetString("24hourCoin", Ago(11));
            // One step is enough for the prompt to be checked against the new stamp.
            host.Do("step 1");
            Assert.Equal("Rate this app!", Text("rateUsWindow/TextMesh"));
            host.Do("tap rateUsWindow/Later");

            // 49 hours since Later is past the 48 hours that
            // RatePromptWaits10HoursAfterThePauseAnd48AfterLaterAndNeverStopsIt measures.
            PlayerPrefs.SetString("rateAskDate", Ago(49));
            host.Do("step 1");
            Assert.Equal("Rate this app for 50 coins!", Text("rateUsWindow/TextMesh"));
            // Rate opens the store page and pays 50: 100 + 50 = 150.
            string answer = host.Do("tap rateUsWindow/Rate");
            Assert.Contains("opened url: market://details?id=com.example.blockybro", answer);
            Assert.Equal(150, EtetosScript.aktCoin);
            host.Do("step 5");
            // After Rate, the prompt stays away even though its timestamps have passed.
            Assert.False(Shown("rateUsWindow"));
        }

        [Fact]
        public void Job15_GiftBoxLikeGivesTheCrownOnResume()
        {
            Host host = Pet();
            // A down and an up on the box tap it in the world; the box goes and the like window
            // opens.
            host.Do("down giftbox");
            host.Do("up");
            Assert.False(Shown("giftbox"));
            Assert.Equal("Like us on Facebook for a surprise!", Text("likeForSupriseCameraAnchor/TextMesh"));
            Assert.Contains("opened url: https://www.facebook.com/", host.Do("tap likeUs"));

            // The crown is given on the resume that follows the like link.
            host.Do("pause");
            host.Do("resume");
            Assert.Equal("You got a crown!", Text("getSupriseCameraAnchor/TextMesh"));
            // Getting the crown stores 13 under felvett0 and shows the crown object on the pet.
            Assert.Equal(13, PlayerPrefs.GetInt("felvett0"));
            Assert.True(Shown("ruhasKarakter/crown"));
            host.Do("tap getSupriseCameraAnchor/OK");
            Assert.False(Shown("getSupriseCameraAnchor"));
        }

        [Fact]
        public void Job16_LevelUpCarriesXpPays25UnlocksASlotAndRaisesTheMultiplier()
        {
            // Read inside the seed, while Pet's setup is under way, so the second Play.Start at
            // the end reuses the data path as it stood then.
            string dir = null;
            Host host = Pet(() =>
            {
                dir = Application.persistentDataPath;
                PlayerPrefs.SetInt("level", 3);
                PlayerPrefs.SetInt("tapasztalat", 38);
                // A stamp an hour past makes the rested reward due on this start.
                PlayerPrefs.SetString("localNotificationXP3", Ago(1));
            });
            // The sleep reward of 3 XP: 2 fill level 3 (40), 1 is carried to level 4.
            Assert.Equal("Well done!\nLevel up", Text("WarningWindow/TextMesh"));
            host.Do("tap WarningWindow/OK");
            NoFacebook(host);
            // The level up pays 25: 100 + 25 = 125.
            Assert.Equal("125", Text("coinTextMesh"));
            host.Do("tap fentiAdatokGomb");
            // Level 4 needs 80, and the carried 1 XP is shown against it.
            Assert.Equal("1/80", Text("fentiAdatokCameraAnchor/XP/4"));
            Assert.Equal("Level: 4", Text("fentiAdatokCameraAnchor/16"));
            // Reaching level 4 unlocks the first slot only.
            Assert.Equal(1, PlayerPrefs.GetInt("slotUnlock1"));
            Assert.Equal(0, PlayerPrefs.GetInt("slotUnlock2"));
            // The multiplier stays 1 during this run; the restart at the end reads it as 2.
            Assert.Equal(1, EtetosScript.tapasztalatSzorzo);

            Play.Start(dir);
            Assert.Equal(2, EtetosScript.tapasztalatSzorzo);
        }

        [Fact]
        public void Job17_SpeechBubbleShowsAStatChangeThenFades()
        {
            Host host = Pet();
            Assert.False(Shown("fejeFoleBuborek"));
            // One touch on the head is enough to add a line.
            Touch(host, "Bip001 Head");
            Assert.Equal("happyness -10%", Text("fejeFoleBuborek/line0"));
            // 100 steps are enough for the whole bubble to go.
            host.Do("step 100");
            Assert.False(Shown("fejeFoleBuborek"));
        }

        [Fact]
        public void Job18_TalkBackListensThenPlaysBackThenSoundReturns()
        {
            Host host = Pet();
            EtetosScript e = Script();
            // The microphone silences sound and music, stops the background track, starts the
            // listen animation and hides its own button.
            host.Do("tap mikrofonButton");
            Assert.False(EtetosScript.vanHang || EtetosScript.vanZene);
            Assert.False(e.hatterZene.isPlaying);
            Assert.True(e.animSOK[0].GetBool("ListenBool"));
            Assert.False(Shown("mikrofonButton"));

            // After 250 steps listening turns into talking, with the pet's AudioSource playing.
            host.Do("step 250");
            Assert.True(e.animSOK[0].GetBool("TalkBool"));
            Assert.False(e.animSOK[0].GetBool("ListenBool"));
            Assert.True(e.GetComponent<AudioSource>().isPlaying);

            // 250 more steps end the talk and give back sound, music, the track and the button.
            host.Do("step 250");
            Assert.False(e.animSOK[0].GetBool("TalkBool"));
            Assert.True(EtetosScript.vanHang && EtetosScript.vanZene);
            Assert.True(e.hatterZene.isPlaying);
            Assert.True(Shown("mikrofonButton"));

            // The idle reactions come back once the recording is over.
            string[] idles = { "Idle02Bool", "Idle03Bool", "Idle04Bool", "Idle05Bool", "Idle06Bool", "Idle07Bool", "YawnBool", "CryBool", "PissyBool", "TiredBool" };
            int step = 0;
            // The postfix step++ makes step 401 when all 400 tries pass without an idle flag, so
            // step <= 400 holds only if one was set in time.
            while (step++ < 400 && !idles.Any(b => e.animSOK[0].GetBool(b)))
            {
                host.Do("step");
            }
            Assert.True(step <= 400);
        }

        [Fact]
        public void Job19_ScreenshotGoesToTheShareSheetAndFacebook()
        {
            Host host = Pet();
            // Shares is read before the tap, and the later check is relative to it, so shares left
            // by earlier tests don't count.
            int shares = TopGamesSocial.Shares.Count;
            // During the capture the GUI camera is hidden and the activity indicator is shown.
            host.Do("tap fotoShareButton");
            Assert.False(Shown("GUI Camera"));
            Assert.True(Handheld.ActivityIndicatorShown);

            // One step finishes the capture: GUI back, ad shown, one new share of an image 1280
            // pixels wide.
            host.Do("step 1");
            Assert.True(Shown("GUI Camera"));
            Assert.True(admobPluginhoziOSAndroidScript.Shown);
            Assert.Equal(shares + 1, TopGamesSocial.Shares.Count);
            Assert.Equal(1280, TopGamesSocial.Shares.Last().Image.width);

            host.Do("tap balAlsoGomb");
            host.Do("tap settingsCameraAnchor/facebookPhoto");
            // The latest API call must be a POST to me/photos.
            FBApiCall post = FB.ApiCalls.Last();
            Assert.Equal("me/photos", post.Query);
            Assert.Equal(Facebook.HttpMethod.POST, post.Method);
            Assert.Empty(PlayerLoop.Errors);
        }

        [Fact]
        public void Job20_PauseSavesAndSchedulesRemindersResumeCancelsThemAndPaysTheSleep()
        {
            Host host = Pet(() =>
            {
                // Saved asleep, the pet starts in the bedroom.
                PlayerPrefs.SetInt("aktAllapot", EtetosScript.ALLAPOTALSZIK);
                PlayerPrefs.SetInt("faradtsag", 40);
            });
            Assert.Equal("bedroom", Text("szobaNeveTextMesh"));
            // Counted first so only the reminders this pause adds are checked.
            int before = EtceteraAndroid.Notifications.Count;
            host.Do("pause");
            // The pause stores 5 for the bedroom under ideKellValtaniSzoba.
            Assert.Equal(5, PlayerPrefs.GetInt("ideKellValtaniSzoba"));
            // The pause rewrites 24hourCoin with the time of the pause, checked within 5 seconds.
            Assert.True((DateTime.Now - DateTime.Parse(PlayerPrefs.GetString("24hourCoin"))).TotalSeconds < 5);
            var added = EtceteraAndroid.Notifications.Skip(before).ToList();
            // The rested bonus reminder is set 420 seconds ahead.
            Assert.Contains(added, n => n.Subtitle == "Fully rested bonus! You got 3 XP." && n.SecondsFromNow == 420);
            // One or two reminders besides the one at 86401 seconds, and exactly one of those.
            Assert.InRange(added.Count(n => n.SecondsFromNow != 86401), 1, 2);
            Assert.Single(added, n => n.SecondsFromNow == 86401);
            DateTime rested = DateTime.Parse(PlayerPrefs.GetString("localNotificationXP3"));
            // localNotificationXP3 holds when the rested reward falls due, 415 to 420 seconds from
            // now.
            Assert.InRange((rested - DateTime.Now).TotalSeconds, 415, 420);

            // Back before the reminder's time: no reminder is left and the sleep pays nothing yet.
            host.Do("resume");
            // A resume removes every reminder this pause added.
            Assert.Empty(EtceteraAndroid.Notifications.Skip(before));
            // Before the due time the sleep pays no XP.
            Assert.Equal(0, PlayerPrefs.GetInt("tapasztalat"));

            // Back after it: 3 XP, once.
            PlayerPrefs.SetString("localNotificationXP3", rested.AddSeconds(-421).ToString());
            host.Do("resume");
            // The second resume must not pay again: XP stays 3 and the stamp becomes x.
            host.Do("resume");
            Assert.Equal(3, PlayerPrefs.GetInt("tapasztalat"));
            Assert.Equal("x", PlayerPrefs.GetString("localNotificationXP3"));
        }

        [Fact]
        public void Job21_HolidayDecorationsFollowTheDate()
        {
            // The clock cannot be set: the run's date decides (it was written in December).
            bool season = DateTime.Now.Month == 12 || (DateTime.Now.Month == 1 && DateTime.Now.Day < 19);
            // The season is worked out before the start: December 1 to January 18 counts.
            Pet();
            EtetosScript e = Script();
            Assert.All(e.xmasThings, g => Assert.Equal(season, g.activeSelf));
            Assert.Equal(season ? e.gardenMatWithXMAS : e.gardenMatNoXMAS, e.xmasGardenThingsForMat.GetComponent<Renderer>().materials);
            Assert.Same((season ? e.otherMatWithXMAS : e.otherMatNoXMAS)[0], e.xmasOtherThingsForMat[0].GetComponent<Renderer>().material);
            // The room object at index 0 is expected inactive on a start in the living room.
            Assert.False(e.szobaGameObject[0].activeSelf);
        }

        [Fact]
        public void Job22_MiniGamesLoadFromTheListAndTheCornersAndComeBackToTheRoom()
        {
            // A pet that needs the toilet won't play.
            Host host = Pet(() => PlayerPrefs.SetInt("wc", 100));
            host.Do("tap minigameListaGomb");
            Assert.False(Shown("minigameListaCameraAnchor"));
            // The bubble gives the reason instead of the list opening.
            Assert.Equal("I need toilet", Text("fejeFoleBuborek/line0"));

            // A second pet with no toilet need, made from a new folder.
            host = Pet();
            host.Do("tap minigameListaGomb");
            // The first list entry shows the egg icon and loads TojasGyujto.
            Assert.Equal("icon_egg", Host.Find("minigameListaCameraAnchor/0/Sliced Sprite").Single().GetComponent<tk2dSlicedSprite>().CurrentSprite);
            host.Do("tap minigameListaCameraAnchor/0");
            Assert.Equal("TojasGyujto", PlayerLoop.SceneName);
            host.Do("tap visszaGomb");
            // One step after back is enough for the scene to be Etetos again.
            host.Do("step 1");
            Assert.Equal("Etetos", PlayerLoop.SceneName);
            // Back from a mini-game, the pet is in the room it left.
            Assert.Equal("living room", Text("szobaNeveTextMesh"));

            host.Do("tap szobaListaGomb");
            // Room 4 is the kitchen; the corner button there loads FlappyBoney, and back returns
            // to the kitchen.
            host.Do("tap szobaListaCameraAnchor/4");
            host.Do("tap jobbAlsoGomb");
            Assert.Equal("FlappyBoney", PlayerLoop.SceneName);
            host.Do("tap visszaGomb");
            host.Do("step 1");
            Assert.Equal("kitchen", Text("szobaNeveTextMesh"));
            Assert.Empty(PlayerLoop.Errors);
        }

        [Fact]
        public void Job23_HelpSkinUploaderLinksAndMoreGames()
        {
            Host host = Pet();
            host.Do("tap helpButton");
            Assert.True(Shown("help2"));
            // Help opens with several pages at once.
            Assert.True(Shown("help6") && Shown("help7"));
            // A touch at (640, 600) closes the help.
            host.Do("move 640 600");
            host.Do("up");
            Assert.False(Shown("help2"));

            host.Do("tap balAlsoGomb");
            // The skin uploader opens from the settings and closes with its own button.
            host.Do("tap settingsCameraAnchor/skinUploader");
            Assert.Equal("Skin uploader", Text("skinUploderCameraAnchor/TextMesh"));
            host.Do("tap skinUploderCameraAnchor/close");
            Assert.False(Shown("skinUploderCameraAnchor"));

            host.Do("tap balAlsoGomb");
            // The settings open again for the link buttons, each returning the URL it opened.
            Assert.Contains("opened url: https://www.facebook.com/", host.Do("tap settingsCameraAnchor/facebook"));
            Assert.Contains("opened url: http://www.youtube.com/", host.Do("tap settingsCameraAnchor/youtube"));
            host.Do("tap settingsCameraAnchor/close");
            host.Do("tap moreGamesButton");
            Assert.Equal("moreGamesScene", PlayerLoop.SceneName);
            // Leaving for more games stores 2 for the living room, as Job20 stores 5 for the
            // bedroom.
            Assert.Equal(2, PlayerPrefs.GetInt("ideKellValtaniSzoba"));
        }
        // The rules.

        private static string[] Lines()
        {
            // Every bubble line in slot order, so index 0 is the oldest line.
            return Script().fejeFoleTextMesh.Select(t => t.text).ToArray();
        }

        [Fact]
        public void SpeechBubbleKeepsTheLastFiveLinesAndFadesTheOldestOut()
        {
            // Away 31 minutes: the five stats catch up, a line each; the slap is the sixth.
            Host host = Pet(() =>
            {
                // Each of the five stats gets a stamp 31 minutes back, so all five catch up on the
                // first step.
                foreach (string key in new[] { "ehsegPluszMinusz", "kedvMinusz", "faradtsagPluszMinusz", "koszPlusz", "wcPlusz" })
                {
                    PlayerPrefs.SetString(key, DateTime.Now.AddMinutes(-31).ToString());
                }
            });
            host.Do("step 1");
            // The catch-up lines come in the order of the keys above.
            Assert.Equal(new[] { "hunger +10%", "happyness -15%", "tiredness +2%", "dirtiness +15%", "toilet +10%" }, Lines());
            Touch(host, "Bip001 Head");
            // The sixth line pushes the oldest out and is added at the end.
            Assert.Equal(new[] { "happyness -15%", "tiredness +2%", "dirtiness +15%", "toilet +10%", "happyness -10%" }, Lines());

            host.Do("step 50");
            // 50 steps later the oldest line is fading, its alpha between 0.1 and 0.3, and still
            // in place.
            Assert.InRange(Script().fejeFoleTextMesh[0].color.a, 0.1f, 0.3f);
            Assert.Equal("happyness -15%", Lines()[0]);
            host.Do("step 50");
            // 100 steps in, the oldest line is gone, the rest move up and the last slot is empty.
            Assert.Equal(new[] { "tiredness +2%", "dirtiness +15%", "toilet +10%", "happyness -10%", "" }, Lines());
            Assert.True(Shown("fejeFoleBuborek"));
            // 410 more steps clear the whole bubble.
            host.Do("step 410");
            Assert.False(Shown("fejeFoleBuborek"));
        }

        // The last stamp (a pause or start) against now: a new calendar day pays 20 coins, even
        // under 24 h; the same day pays nothing, even after 22 h. The ad offer is turned down.
        [Theory]
        [InlineData("today 00:00:01", false, 100)]
        [InlineData("yesterday 23:59:59", false, 120)]
        [InlineData("yesterday 23:59:59", true, 120)]
        public void DailyBonusGoesByCalendarDay(string last, bool onResume, int coins)
        {
            // One second after midnight today, or one second before it, so the two cases sit two
            // seconds apart across the day line.
            DateTime stamp = last.StartsWith("today") ? DateTime.Today.AddSeconds(1) : DateTime.Today.AddSeconds(-1);
            Host host = Pet(() =>
            {
                // For a start the stamp is a seed; for a resume it is written after the pause,
                // because the pause itself rewrites 24hourCoin.
                if (!onResume)
                {
                    PlayerPrefs.SetString("24hourCoin", stamp.ToString());
                }
            });
            if (onResume)
            {
                host.Do("pause");
                PlayerPrefs.SetString("24hourCoin", stamp.ToString());
                host.Do("resume");
            }
            // 201 steps give the bonus window the time it took in Job13.
            host.Do("step 201");
            if (coins > 100)
            {
                // Cancel turns down the ad, so the bonus stays 20: 100 + 20 = 120.
                host.Do("tap WarningWindow/Cancel");
            }
            Assert.False(Shown("WarningWindow"));
            Assert.Equal(coins, EtetosScript.aktCoin);
            // Whether paid or not, the stamp is moved to today.
            Assert.Equal(DateTime.Today, DateTime.Parse(PlayerPrefs.GetString("24hourCoin")).Date);
        }

        [Fact]
        public void RatePromptWaits10HoursAfterThePauseAnd48AfterLaterAndNeverStopsIt()
        {
            Host host = Pet();
            // The 11-hour stamp is replaced by the pause that follows, so the resume starts a new
            // 10-hour wait.
            PlayerPrefs.SetString("24hourCoin", Ago(11));
            host.Do("pause");
            host.Do("resume");
            host.Do("step 2");
            Assert.False(Shown("rateUsWindow"));
            // 9.9 hours since the pause is short of the 10-hour wait; 10.1 hours is past it.
            PlayerPrefs.SetString("24hourCoin", Ago(9.9));
            host.Do("step 2");
            Assert.False(Shown("rateUsWindow"));
            PlayerPrefs.SetString("24hourCoin", Ago(10.1));
            host.Do("step 1");
            Assert.Equal("Rate this app!", Text("rateUsWindow/TextMesh"));

            host.Do("tap rateUsWindow/Later");
            // 47.9 hours since Later is short of 48; 48.1 hours brings the paid prompt.
            PlayerPrefs.SetString("rateAskDate", Ago(47.9));
            host.Do("step 2");
            Assert.False(Shown("rateUsWindow"));
            PlayerPrefs.SetString("rateAskDate", Ago(48.1));
            host.Do("step 1");
            Assert.Equal("Rate this app for 50 coins!", Text("rateUsWindow/TextMesh"));

            // After Never, even 100 hours bring no prompt, and no coins are paid.
            host.Do("tap rateUsWindow/Never");
            PlayerPrefs.SetString("rateAskDate", Ago(100));
            host.Do("step 2");
            Assert.False(Shown("rateUsWindow"));
            Assert.Equal(100, EtetosScript.aktCoin);
        }
    }
}
