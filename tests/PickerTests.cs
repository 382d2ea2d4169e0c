// Job 24, the character picker [KarakterValaszto]: slots bought for coins or unlocked, a new
// character of a chosen type, selecting a saved one, deleting one, and the picker's coin shop.
using System.Linq;
using Example;
using Newtonsoft.Json;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class PickerTests
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so this field holds the error count from
        /// before that test's work.
        /// </summary>
        private readonly int errors = PlayerLoop.Errors.Count;

        // A first start (the pet, named Boney, in slot 0) with the given coins and, in the given
        // slot, a level 5 Slendy saved by an earlier game; then the pet scene's picker button.
        private static Host Picker(int coins, int savedSlot = -1)
        {
            Host host = Play.Start();
            // Taps OK on the naming prompt of a first start before going on to the picker.
            host.Do("tap nevMegadasaCameraAnchor/OK");
            // After this call the wallet equals coins, as the asserts in each test assume.
            EtetosScript.aktCoinModosult(coins);
            if (savedSlot >= 0)
            {
                // Uses the false form so only the three set fields carry values. The slot is
                // marked unlocked, and the snapshot is stored as JSON under that slot's key.
                EmberkeAdataiMenteshez mm = new EmberkeAdataiMenteshez(false) { BoneyName = "Slendy", karakterAzon = 1, level = 5 };
                PlayerPrefs.SetInt("slotUnlock" + savedSlot, 1);
                PlayerPrefs.SetString("emberkeJson" + savedSlot, JsonConvert.SerializeObject(mm));
            }
            host.Do("tap karakterValsztoGomb");
            // One step finishes loading the picker scene.
            host.Do("step 1");
            Assert.Equal("KarakterValaszto", PlayerLoop.SceneName);
            return host;
        }

        private static string Text(string path)
        {
            // Single requires the path to match exactly one object and throws otherwise.
            return Host.Find(path).Single().GetComponent<tk2dTextMesh>().text;
        }

        private static bool Shown(string path)
        {
            return Host.Find(path).Any();
        }

        [Fact]
        public void BoughtSlotGetsANewCharacterOfTheChosenType()
        {
            Host host = Picker(1000);
            // Slot 0 holds the current pet. Slot 1 stays locked until level 4 or a payment of 250
            // coins.
            Assert.Equal("selected", Text("slotsCameraAnchor/0/selectTextMesh"));
            Assert.Equal("buy", Text("slotsCameraAnchor/1/selectTextMesh"));
            Assert.Equal("Available at Level 4 \nor\n buy it now for 250 coins", Text("slotsCameraAnchor/1/infoTextMesh"));

            host.Do("tap slotsCameraAnchor/1");
            Assert.Equal("Buy it now for 250 coins", Text("WarningWindow/TextMesh"));
            // OK on the warning completes the purchase: 1000 - 250 = 750, which the coin text also
            // shows.
            host.Do("tap WarningWindow/OK");
            Assert.Equal(750, EtetosScript.aktCoin);
            Assert.Equal("750", Text("TextMesh Coin"));
            Assert.Equal("new", Text("slotsCameraAnchor/1/selectTextMesh"));

            // Tapping a new slot hides the slots and shows the type chooser. Type 0 makes a Zombie
            // in slot 1, which becomes the current character.
            host.Do("tap slotsCameraAnchor/1");
            Assert.False(Shown("slotsCameraAnchor"));
            host.Do("tap tipusValasztoCameraAnchor/0");
            Assert.Equal(1, PlayerPrefs.GetInt("aktualisJsonAzon"));
            Assert.Equal("Zombie", PlayerPrefs.GetString("BoneyName"));
            Assert.Equal("Zombie\nlvl 1", Text("slotsCameraAnchor/1/nameTextMesh"));
            Assert.Equal("selected", Text("slotsCameraAnchor/1/selectTextMesh"));
            Assert.Equal("select", Text("slotsCameraAnchor/0/selectTextMesh"));
            // No new errors occur during the whole picker flow.
            Assert.Equal(errors, PlayerLoop.Errors.Count);
        }

        [Fact]
        public void SelectedCharacterLoadsInThePetScene()
        {
            Host host = Picker(100, 2);
            Assert.Equal("Slendy\nlvl 5", Text("slotsCameraAnchor/2/nameTextMesh"));

            // Selecting slot 2 writes its saved level 5 into the prefs. Returning to Etetos then
            // gives the pet that level and character 1.
            host.Do("tap slotsCameraAnchor/2");
            Assert.Equal("selected", Text("slotsCameraAnchor/2/selectTextMesh"));
            Assert.Equal(5, PlayerPrefs.GetInt("level"));
            host.Do("tap back");
            host.Do("step 1");
            Assert.Equal("Etetos", PlayerLoop.SceneName);
            Assert.Equal(5, EtetosScript.emberke.level);
            Assert.Equal(1, EtetosScript.emberke.getkarakterAzon());
        }

        [Fact]
        public void DeleteEmptiesTheSlotFor250Coins()
        {
            Host host = Picker(300, 1);
            // Only saved characters get a delete button, so slot 0 has none.
            Assert.Equal("delete for 250 coins", Text("1/deleteSlicedSprite/deleteTextMesh"));
            Assert.False(Shown("0/deleteSlicedSprite"));

            host.Do("tap 1/deleteSlicedSprite");
            // Deleting leaves 300 - 250 = 50 coins. The slot then reads new, and its JSON key is
            // gone.
            host.Do("tap WarningWindow/OK");
            Assert.Equal(50, EtetosScript.aktCoin);
            Assert.Equal("new", Text("slotsCameraAnchor/1/selectTextMesh"));
            Assert.False(PlayerPrefs.HasKey("emberkeJson1"));
        }

        // Buying slot 1 and deleting the character in slot 1 cost 250: with enough coins a window
        // asks first and its cancel changes nothing; with too few the coin shop opens instead.
        [Theory]
        [InlineData("slotsCameraAnchor/1", 250, true)]
        [InlineData("slotsCameraAnchor/1", 249, false)]
        [InlineData("1/deleteSlicedSprite", 250, true)]
        [InlineData("1/deleteSlicedSprite", 249, false)]
        public void BuyAndDeleteAskFirstAndNeedTheCoins(string button, int coins, bool enough)
        {
            // The delete cases need a saved character in slot 1, while the buy cases leave the
            // slot locked.
            Host host = Picker(coins, button.Contains("delete") ? 1 : -1);
            string saved = PlayerPrefs.GetString("emberkeJson1");
            host.Do("tap " + button);
            // Exactly one of the warning window and the coin shop shows: the window at 250 coins,
            // the shop at 249.
            Assert.Equal(enough, Shown("WarningWindow"));
            Assert.Equal(!enough, Shown("inappCameraAnchor"));
            if (enough)
            {
                Assert.Equal("cancel", Text("Cancel/TextMesh"));
                host.Do("tap WarningWindow/Cancel");
                Assert.False(Shown("WarningWindow"));
            }
            else
            {
                Assert.Equal("100 coins", Text("inappCameraAnchor/0/10"));
            }
            // Either way nothing changes: not the coins, the slot's JSON or its unlock flag, which
            // reads -1 when unset.
            Assert.Equal(coins, EtetosScript.aktCoin);
            Assert.Equal(saved, PlayerPrefs.GetString("emberkeJson1"));
            Assert.Equal(button.Contains("delete") ? 1 : -1, PlayerPrefs.GetInt("slotUnlock1", -1));
        }

        [Fact]
        public void CoinShopShowsProductsAndReturnsAfterAPurchase()
        {
            Host host = Picker(100);
            host.Do("tap Sprite inapphozmegy");
            Assert.Equal("2000 coins", Text("inappCameraAnchor/5/15"));
            Assert.Equal("$14.99", Text("inappCameraAnchor/5/115"));
            // Tapping a product without a completed purchase closes the shop and adds no coins.
            host.Do("tap inappCameraAnchor/0");
            Assert.False(Shown("inappCameraAnchor"));
            Assert.True(Shown("slotsCameraAnchor"));
            Assert.Equal(100, EtetosScript.aktCoin);

            host.Do("tap Sprite inapphozmegy");
            // With the next purchase completed, product 2 adds 350, taking the wallet from 100 to
            // 450.
            Unibiller.completeNextPurchase();
            host.Do("tap inappCameraAnchor/2");
            Assert.Equal(450, EtetosScript.aktCoin);
            host.Do("tap Sprite inapphozmegy");
            // The X also closes the shop and returns to the slots.
            host.Do("tap nagyXGomb/X");
            Assert.True(Shown("slotsCameraAnchor"));
        }
    }
}
