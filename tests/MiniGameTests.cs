// Jobs 25 (egg catching), 26 (doodle jump) and 27 (keepy-up), played through the host from the
// main scene.
using System;
using System.Linq;
using Example;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class MiniGameTests
    {
        /// <summary>
        /// Holds the error count that Open reads after the scene's first step. The tests pass it to
        /// Skip(errors), so they check only the errors logged after that point.
        /// </summary>
        private static int errors;

        /// <summary>Starts the game (the main scene makes the pet), then loads a mini-game and lets its Start run.</summary>
        private static Host Open(string scene)
        {
            Host host = Play.Start();
            PlayerLoop.Load(scene);
            // The single step lets the loaded scene's Start run before any tap. The error count is
            // read only after it, so errors from loading are not charged to the test.
            host.Do("step");
            errors = PlayerLoop.Errors.Count;
            return host;
        }

        private static string Text(string name)
        {
            // Takes the first object found by name, so when there are several matches, such as
            // clones, the first one wins. If nothing matches, First throws.
            return Host.Find(name).First().GetComponent<tk2dTextMesh>().text;
        }

        private static Transform Obj(string name)
        {
            return Host.Find(name).First().transform;
        }

        private static Emberke Pet
        {
            get { return EtetosScript.emberke; }
        }

        [Fact]
        public void Eggs_TenCaughtWinMoodXpAndDoubleCoins()
        {
            Host host = Open("TojasGyujto");
            Pet.jatszik(-50, DateTime.Now); // room for the +25
            // These values are read before the round, so the asserts below compare changes and not
            // absolute stats.
            int coins = EtetosScript.aktCoin, mood = Pet.getKedvInt(), tired = Pet.getFaradtsagInt(), hunger = Pet.getEhsegInt();
            host.Do("tap startGomb");
            // Lets the round run before the first faked catch, so that tojas(Clone) can be found.
            host.Do("step 150");
            for (int i = 0; i < 10; i++)
            {
                // Each catch is a contact start followed by its end. Ten catches fill the 10/10
                // target that the asserts check.
                host.Do("hit tojas(Clone) ruhasKarakter");
                host.Do("part tojas(Clone) ruhasKarakter");
            }
            Assert.Equal("10/10", Text("dbVagyNyertText"));
            Assert.Equal("You won.\nYou got 1 XP \nand 2 coins.", Text("startText"));
            Assert.Equal(coins + 2, EtetosScript.aktCoin);
            // Relative to the values before the round, mood rises by 25, tiredness by 3 and hunger
            // by 1.
            Assert.Equal(mood + 25, Pet.getKedvInt());
            Assert.Equal(tired + 3, Pet.getFaradtsagInt());
            Assert.Equal(hunger + 1, Pet.getEhsegInt());
            Assert.Empty(PlayerLoop.Errors.Skip(errors));
            host.Do("tap visszaGomb");
            // The back button returns to the pet scene Etetos.
            Assert.Equal("Etetos", PlayerLoop.SceneName);
        }

        [Fact]
        public void Eggs_TouchHalvesMoveToTheEdges_MissLoses_TargetIsTenPerLevel()
        {
            Host host = Open("TojasGyujto");
            // Set before the start tap so that the round's target reads it: level 2 gives 0/20,
            // ten eggs per level.
            PlayerPrefs.SetInt("level", 2);
            int mood = Pet.getKedvInt(), tired = Pet.getFaradtsagInt();
            host.Do("tap startGomb");
            Assert.Equal("0/20", Text("dbVagyNyertText"));
            Transform pet = Obj("ruhasKarakter");
            // A touch at x 100 lies on the left half of the screen and one at 1200 on the right
            // half. Holding the touch steers the pet toward that side.
            host.Do("move 100 300");
            host.Do("step 5");
            // After 5 steps the pet has only started moving left. After 100 more it rests at the
            // edge, -0.8 × 16 / 9 × 5, about -7.11, checked to two decimals.
            Assert.True(pet.position.x < -0.1f);
            host.Do("step 100");
            Assert.Equal(-0.8f * 16f / 9f * 5f, pet.position.x, 2);
            host.Do("move 1200 300");
            host.Do("step 200");
            // The right edge is the mirror value, about 7.11.
            Assert.Equal(0.8f * 16f / 9f * 5f, pet.position.x, 2);
            host.Do("up");

            host.Do("step 150");
            // One catch, then an egg reaching eggGround ends the round as lost, and the count
            // stays at 1/20.
            host.Do("hit tojas(Clone) ruhasKarakter");
            host.Do("hit tojas(Clone) eggGround");
            Assert.Equal("You lost.", Text("startText"));
            Assert.Equal("1/20", Text("dbVagyNyertText"));
            // A loss costs 5 mood and still adds 3 tiredness.
            Assert.Equal(mood - 5, Pet.getKedvInt());
            Assert.Equal(tired + 3, Pet.getFaradtsagInt());
            // No egg clones remain after the loss.
            Assert.Empty(Host.Find("tojas(Clone)"));
        }

        /// <summary>Bounces on plain platforms, each touch while falling, until the camera is that high.</summary>
        private static void Climb(Host host, float metres)
        {
            // The physics body is read once, and its vertical velocity decides when a bounce is
            // faked.
            Rigidbody body = Obj("ruhasKarakter").GetComponent<Rigidbody>();
            // The loop ends when the camera's height reaches metres, so the climb is measured by
            // the camera and not by the pet.
            while (Camera.main.transform.position.y < metres)
            {
                host.Do("step");
                // A contact with plain platform kind 0 is faked only while the pet falls. Each hit
                // and part pair makes one touch.
                if (body.velocity.y < 0)
                {
                    host.Do("hit ruhasKarakter 0");
                    host.Do("part ruhasKarakter 0");
                }
            }
        }

        [Fact]
        public void Doodle_ClimbTakeCoinFallMetresGiveXp()
        {
            Host host = Open("DoodleJump");
            Pet.jatszik(-50, DateTime.Now);
            int coins = EtetosScript.aktCoin, mood = Pet.getKedvInt();
            host.Do("tap startGomb");
            Transform pet = Obj("ruhasKarakter");
            host.Do("key right");
            host.Do("step 5");
            // Five steps of the right key move the pet to 0.9, about 0.18 per step.
            Assert.Equal(0.9f, pet.position.x, 3);
            host.Do("key none");
            host.Do("tilt -0.225");
            host.Do("step 5");
            // A tilt of -0.225 then moves the pet back 0.45 in five steps, half the key's
            // distance.
            Assert.Equal(0.45f, pet.position.x, 3);
            host.Do("tilt 0");
            Climb(host, 50);
            // The coin is taken once the camera reaches 50, and both the round counter and the
            // wallet rise by 1.
            host.Do("hit ruhasKarakter coin");
            Assert.Equal("1", Text("coinDbText"));
            Assert.Equal(coins + 1, EtetosScript.aktCoin);
            Climb(host, 101);
            // At 101 the meter reads 100 m, and the pet's mood has risen during the climb.
            Assert.Equal("100 m", Text("meterText"));
            Assert.True(Pet.getKedvInt() > mood);
            host.Do("hit ruhasKarakter bottomTrigger");
            // Falling into bottomTrigger ends the round, which pays 1 XP and the 1 coin taken.
            Assert.Equal("Game Over\nYou got 1 XP\nand 1 coins.", Text("startText"));

            // A second round in the same scene ends by its own fall.
            host.Do("tap startGomb");
            // Five steps into the new round, before any climb. The result of 0 XP and 0 coins
            // shows the counters start over.
            host.Do("step 5");
            host.Do("hit ruhasKarakter bottomTrigger");
            Assert.Equal("Game Over\nYou got 0 XP\nand 0 coins.", Text("startText"));
            Assert.Empty(PlayerLoop.Errors.Skip(errors));
            host.Do("tap visszaGomb");
            Assert.Equal("Etetos", PlayerLoop.SceneName);
        }

        // A bounce is 400 (strong: 700) on the 1 kg pet for one 0.02 s step, less gravity; a touch
        // while rising leaves the speed to gravity. Kinds "1" and "2" appear higher up.
        [Theory]
        [InlineData("0", 7.8f, false)]
        [InlineData("1", 7.8f, true)]
        [InlineData("2", 13.8f, false)]
        public void Doodle_PlatformKindsBounceOnlyAFallingPet(string kind, float speed, bool falls)
        {
            Host host = Open("DoodleJump");
            host.Do("tap startGomb");
            // Climbs to 110 so that the higher platform kinds 1 and 2 exist to be hit.
            Climb(host, 110);
            Rigidbody body = Obj("ruhasKarakter").GetComponent<Rigidbody>();
            // Waits for the first falling step, since only a falling pet bounces.
            while (body.velocity.y >= 0)
            {
                host.Do("step");
            }
            // The platform's body is taken before the touch. For kind 1 it stops being kinematic
            // after the bounce, so the platform falls.
            Rigidbody platform = Host.ColliderOf(kind).attachedRigidbody;
            host.Do("hit ruhasKarakter " + kind);
            // Following the comment above: 400 × 0.02 = 8, less one step of gravity of about 0.2,
            // gives 7.8. Likewise 700 × 0.02 = 14 gives 13.8.
            Assert.Equal(speed, body.velocity.y, 1);
            Assert.Equal(falls, !platform.isKinematic);
            host.Do("part ruhasKarakter " + kind);
            host.Do("hit ruhasKarakter " + kind);
            // The second touch comes while the pet rises, so there is no bounce. The speed only
            // loses about 0.4, two more steps of roughly 0.2 of gravity.
            Assert.Equal(speed - 0.4f, body.velocity.y, 1);
        }

        /// <summary>Steps until the ball falls through the kick zone.</summary>
        private static void Fall(Host host)
        {
            Transform ball = Obj("labda");
            // Keeps stepping while the ball rises or is above 1.5. It stops on the first step
            // where the ball falls at or below 1.5.
            while (ball.GetComponent<Rigidbody>().velocity.y >= 0 || ball.position.y > 1.5f)
            {
                host.Do("step");
            }
        }

        /// <summary>A tap in the kick zone, and the steps until the kick lands.</summary>
        private static void Kick(Host host)
        {
            Fall(host);
            // Presses on the ball and releases, then runs 9 steps so the kick registers before the
            // next assert or fall.
            host.Do("down labda");
            host.Do("up");
            host.Do("step 9");
        }

        [Fact]
        public void KeepyUp_FiveKicksBronzeThenBallDown()
        {
            Host host = Open("Dekazos");
            int coins = EtetosScript.aktCoin;
            host.Do("tap startGomb");
            for (int i = 0; i < 5; i++)
            {
                Kick(host);
            }
            // After five kicks the counter reads 5. Silver comes at 12, which leaves 12 - 5 = 7
            // more, and the bronze pays 2 coins.
            Assert.Equal("5", Text("dbText"));
            Assert.Equal("7 more to silver medal", Text("medaligText"));
            Assert.Equal(coins + 2, EtetosScript.aktCoin);
            // The ball touching footballGround ends the round, and the bronze appears in the
            // summary.
            host.Do("hit labda footballGround");
            Assert.Equal("Game Over\nYou got a bronze \nmedal and \n1 XP and\n 2 coins.", Text("startText"));
            Assert.Empty(PlayerLoop.Errors.Skip(errors));
            host.Do("tap visszaGomb");
            Assert.Equal("Etetos", PlayerLoop.SceneName);
        }

        [Fact]
        public void KeepyUp_MedalsPayOnceEachAt5_12_35()
        {
            Host host = Open("Dekazos");
            float xp = Pet.getTapasztalatSzazalek();
            host.Do("tap startGomb");
            var paid = new System.Collections.Generic.List<int>();
            // Kicks one at a time and records each kick number on which the wallet changed. Every
            // change must be exactly 2.
            for (int kicks = 1; kicks <= 36; kicks++)
            {
                int coins = EtetosScript.aktCoin;
                Kick(host);
                if (EtetosScript.aktCoin != coins)
                {
                    paid.Add(kicks);
                    Assert.Equal(coins + 2, EtetosScript.aktCoin);
                }
            }
            // Only kicks 5, 12 and 35 pay, one per medal; no other kick of the 36 pays.
            Assert.Equal(new[] { 5, 12, 35 }, paid);
            // The experience percentage rises by 30 across the three medals.
            Assert.Equal(xp + 30, Pet.getTapasztalatSzazalek(), 1);
            Assert.Equal("You got gold medal!", Text("medaligText"));
        }

        [Fact]
        public void KeepyUp_OnlyATapWhileFallingInTheZoneKicks()
        {
            Host host = Open("Dekazos");
            host.Do("tap startGomb");
            // This tap comes before the ball has fallen into the zone, so 12 steps later there is
            // still no kick.
            host.Do("down labda");
            host.Do("up");
            host.Do("step 12");
            Assert.Equal("0", Text("dbText"));

            // Falling in the zone: one kick, however long the finger stays down.
            Fall(host);
            host.Do("down labda");
            host.Do("step 10");
            // A press held through a fall kicks only once. The next fall, with the finger still
            // down, adds nothing.
            Assert.Equal("1", Text("dbText"));
            Fall(host);
            host.Do("step 12");
            Assert.Equal("1", Text("dbText"));
            host.Do("up");

            // Rising through the zone just after a kick: no kick.
            Kick(host);
            Assert.Equal("2", Text("dbText"));
            // Right after a kick the ball rises through the zone, and a tap there does not kick.
            host.Do("down labda");
            host.Do("up");
            host.Do("step 12");
            Assert.Equal("2", Text("dbText"));
        }
    }
}
