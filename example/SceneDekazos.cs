// Scene "Dekazos", built as its scripts expect it: the pet keeps a ball up; DekazosScript sits on
// the football ground, so the ball touching it ends the round.
//   tap startGomb, down labda (a tap while the ball falls through the kick zone), up,
//   hit labda footballGround (part them before the next round)
using UnityEngine;

namespace Example
{
    public static partial class Scenes
    {
        public static void Dekazos()
        {
            Kit.Camera("Main Camera", "MainCamera");
            GameObject ground = Kit.Obj("footballGround", null, 0, -5, 0);
            ground.AddComponent<BoxCollider>().size = new Vector3(20, 1, 4);
            DekazosScript s = ground.AddComponent<DekazosScript>();
            s.hangok = Kit.Sounds(Kit.Obj("hangok", ground), 3);
            s.dekaHangok = Kit.Sounds(Kit.Obj("dekaHangok", ground), 3);

            GameObject ball = Kit.Obj("labda");
            ball.AddComponent<Rigidbody>();
            ball.AddComponent<BoxCollider>();
            s.labda = ball;
            GameObject pet = Kit.Obj("ruhasKarakter");
            s.karakter = pet;
            s.animSOK = new[] { Kit.Add<Animator>("model", pet) };

            Camera gui;
            s.startSprite = MiniGameGui(s, out gui, out s.startText, out s.fbsc);
            s.guiCamera = gui;
            s.dbText = Kit.Text("dbText", gui.gameObject);
            s.medaligText = Kit.Text("medaligText", gui.gameObject);
        }
    }
}
