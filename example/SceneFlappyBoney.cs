// Scene "FlappyBoney", built as its scripts expect it.
using UnityEngine;

namespace Example
{
    public static partial class Scenes
    {
        public static void FlappyBoney()
        {
            Kit.Camera("Main Camera", "MainCamera");

            // The flying pet carries the game script: its collider meets the pipes (a crash) and
            // the gaps between them (a pass).
            GameObject karakter = Kit.Obj("karakter", null, -1, 0, 0);
            karakter.AddComponent<Rigidbody>();
            karakter.AddComponent<BoxCollider>();
            FlappyBoneyScript script = karakter.AddComponent<FlappyBoneyScript>();
            script.karakter = karakter;
            script.hangok = Kit.Sounds(Kit.Obj("hangok"), 3);

            // Prefabs: the scrolling background and the two halves of a pipe pair; they move by
            // their own rigidbodies, without gravity. The pass trigger fills the 3-unit gap under
            // the top pipe.
            script.hatterPrefab = FlappyPrefab("hatter", 0);
            script.csoFENTPrefab = FlappyPrefab("csoFENT", 5);
            Kit.Box("atjaro", script.csoFENTPrefab, 0, -1.5f, 0, 3f, true);
            script.csoLENTPrefab = FlappyPrefab("csoLENT", -5);

            // The ground along the screen bottom: falling onto it is a crash too.
            BoxCollider fold = Kit.Box("fold", null, 0, -5.5f, 0);
            fold.size = new Vector3(40, 1, 10);

            Camera gui;
            script.startSprite = MiniGameGui(script, out gui, out script.startText, out script.fbsc);
            script.guiCamera = gui;
            script.athaladtDbText = Kit.Text("athaladtDbText", gui.gameObject);
        }

        /// <summary>A prefab moved by a gravity-free rigidbody, its collider box reaching from the pivot by reach.</summary>
        private static GameObject FlappyPrefab(string name, float reach)
        {
            GameObject go = Kit.Obj(name);
            Rigidbody rb = go.AddComponent<Rigidbody>();
            rb.useGravity = false;
            rb.isKinematic = true;
            if (reach != 0)
            {
                BoxCollider box = go.AddComponent<BoxCollider>();
                box.center = new Vector3(0, reach, 0);
                box.size = new Vector3(1.5f, Mathf.Abs(reach) * 2, 1);
            }
            return PlayerLoop.MakePrefab(go);
        }
    }
}
