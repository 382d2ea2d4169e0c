// Jobs 28 (Flappy) and 29 (Landing), played through the host from the main scene.
using System.Linq;
using Example;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class MiniGameTests2
    {
        /// <summary>Starts the game (a new pet), then loads a mini-game and lets its Start run.</summary>
        private static Host Open(string scene)
        {
            // No error count is taken here. The tests that check errors take their own count after
            // Open.
            Host host = Play.Start();
            PlayerLoop.Load(scene);
            host.Do("step");
            return host;
        }

        private static string Text(string name)
        {
            return Host.Find(name).First().GetComponent<tk2dTextMesh>().text;
        }

        private static void Pass(Host host, int times)
        {
            for (int i = 0; i < times; i++)
            {
                // Each pass enters and then leaves the atjaro trigger.
                host.Do("hit karakter atjaro");
                host.Do("part karakter atjaro");
            }
        }

        [Fact]
        public void Flappy_TapFlapsPipesRecyclePassesPayCrashEnds()
        {
            Host host = Open("FlappyBoney");
            int errors = PlayerLoop.Errors.Count;
            host.Do("tap startGomb");
            Transform pet = Host.Find("karakter").First().transform;
            // Records the height before the flap. Three steps after a press and release, the pet
            // must be more than 0.5 higher.
            float y = pet.position.y;
            host.Do("down karakter");
            host.Do("up");
            host.Do("step 3");
            Assert.True(pet.position.y > y + 0.5f);

            // The first pair starts at the right edge + 5; once past the left edge - 5.5 it goes
            // 14 beyond the tenth pair.
            Transform first = Host.Find("csoFENT(Clone)").First().transform;
            Transform tenth = Host.Find("csoFENT(Clone)").Last().transform;
            // 380 steps let the first pair pass the left edge and move behind the tenth. The
            // positions are compared to one decimal.
            host.Do("step 380");
            Assert.Equal(tenth.position.x + 14, first.position.x, 1);

            int coins = EtetosScript.aktCoin;
            // Ten passes pay 2 coins, while the next test shows that nine passes pay nothing.
            Pass(host, 10);
            Assert.Equal("10", Text("athaladtDbText"));
            Assert.Equal(coins + 2, EtetosScript.aktCoin);

            // Touching a lower pipe clone ends the round with 1 XP and the 2 coins.
            host.Do("hit karakter csoLENT(Clone)");
            Assert.Equal("Game Over\nYou got 1 XP\nand 2 coins.", Text("startText"));
            Assert.Empty(PlayerLoop.Errors.Skip(errors));
            host.Do("tap visszaGomb");
            Assert.Equal("Etetos", PlayerLoop.SceneName);
        }

        [Fact]
        public void Flappy_NinePassesPayNothing()
        {
            Host host = Open("FlappyBoney");
            host.Do("tap startGomb");
            // Experience is read from the saved key, to show that nine passes leave it unchanged.
            int coins = EtetosScript.aktCoin, had = PlayerPrefs.GetInt("tapasztalat");
            Pass(host, 9);
            Assert.Equal(coins, EtetosScript.aktCoin);
            Assert.Equal(had, PlayerPrefs.GetInt("tapasztalat"));
            // Hitting the ground, fold, ends the round.
            host.Do("hit karakter fold");
            Assert.Equal("Game Over\nYou got 0 XP\nand 0 coins.", Text("startText"));
        }

        [Fact]
        public void Landing_ThrustTurnBurnFuelSoftLandingOnPadPays()
        {
            Host host = Open("BolygoraLeszallos");
            int errors = PlayerLoop.Errors.Count;
            host.Do("tap startGomb");
            // The tank starts full at 500 l, and 9 steps of thrust burn 6 l, leaving 494.
            Assert.Equal("FUEL:\n500l", Text("literText"));
            host.Do("down urhajo");
            host.Do("step 9");
            host.Do("up");
            Assert.Equal("FUEL:\n494l", Text("literText"));
            host.Do("key left");
            // Ten steps of turning each way burn 12 l more, down to 482, with no thrust applied.
            host.Do("step 10");
            host.Do("key right");
            host.Do("step 10");
            host.Do("key none");
            Assert.Equal("FUEL:\n482l", Text("literText"));

            int coins = EtetosScript.aktCoin;
            host.Do("step 20");
            // Touching pad 2 after 20 free steps pays 2 XP and 4 coins. The two extra steps let
            // the result show.
            host.Do("hit urhajo 2");
            host.Do("step 2");
            Assert.Equal("You won.\nYou got 2 XP \nand 4 coins.", Text("startText"));
            Assert.Equal(coins + 4, EtetosScript.aktCoin);
            Assert.Empty(PlayerLoop.Errors.Skip(errors));
            host.Do("tap visszaGomb");
            Assert.Equal("Etetos", PlayerLoop.SceneName);
        }

        // The ground's centre lies to the right of the craft: it drifts left, away from it, then
        // turns (back upright, or on to 50 degrees) and brakes for some steps before touching down on
        // the bare ground, which pays 0.
        [Theory]
        [InlineData("right", 40, 30, "You won.\nYou got 0 XP \nand 0 coins.")]
        [InlineData("left", 10, 30, "You lost.")]
        [InlineData("right", 40, 0, "You lost.")]
        public void Landing_DriftingTouchdownEndsSoftUprightWinsTippedOrHardExplodes(string turn, int turnSteps, int brake, string result)
        {
            Host host = Open("BolygoraLeszallos");
            host.Do("tap startGomb");
            // The ground's centre is right of x = 0, which the drift described above depends on.
            Assert.True(Host.Find("felszin").First().transform.position.x > 0);
            host.Do("key left");
            host.Do("step 40");
            host.Do("key none");
            host.Do("down urhajo");
            host.Do("step 40");
            host.Do("up");
            host.Do("key " + turn);
            host.Do("step " + turnSteps);
            host.Do("key none");
            host.Do("down urhajo");
            host.Do("step " + brake);
            host.Do("up");
            // In every case the craft is still moving left faster than 5 at touchdown. The result
            // therefore comes from the turn and the braking, not from stopping.
            Assert.True(Host.Find("urhajo").First().GetComponent<Rigidbody>().velocity.x < -5);
            host.Do("hit urhajo felszin");
            host.Do("step 2");
            Assert.Equal(result, Text("startText"));
            // The explosion particles play only on a loss.
            Assert.Equal(result == "You lost.", Host.Find("robbanas").First().GetComponent<ParticleSystem>().isPlaying);
        }
    }
}
