// Scene "DoodleJump", built as its scripts expect it: the pet jumps up platforms ("0" plain, "1"
// falls once used, "2" strong) and collects coins; DoodleScript sits on the bottom trigger, a child
// of the main camera, so falling below the screen ends the round.
//   tap startGomb, key left|right|none or tilt X, hit ruhasKarakter 0|1|2|coin (part them before
//   the next touch of the same one), hit ruhasKarakter bottomTrigger
using UnityEngine;

namespace Example
{
    public static partial class Scenes
    {
        public static void DoodleJump()
        {
            Camera cam = Kit.Camera("Main Camera", "MainCamera");
            GameObject bottom = Kit.Obj("bottomTrigger", cam.gameObject);
            BoxCollider bottomBox = bottom.AddComponent<BoxCollider>();
            bottomBox.size = new Vector3(20, 0.4f, 10);
            bottomBox.isTrigger = true;
            DoodleScript s = bottom.AddComponent<DoodleScript>();
            s.hangok = Kit.Sounds(Kit.Obj("hangok", bottom), 2);
            s.textureSet = new Texture[] { new Texture2D(1, 1), new Texture2D(1, 1), new Texture2D(1, 1) };
            // The backdrop that stays on screen, and the two scrolling background tiles.
            s.helybenmaradoHatter = new GameObject[3];
            for (int i = 0; i < 3; i++)
            {
                s.helybenmaradoHatter[i] = Kit.Add<MeshRenderer>("hatter" + i, cam.gameObject).gameObject;
                s.helybenmaradoHatter[i].transform.localPosition = new Vector3(0, 0, 20);
            }
            s.hatterPrefab = new GameObject[2];
            for (int i = 0; i < 2; i++)
            {
                GameObject tile = Kit.Obj("hatterTile" + i);
                Kit.Add<MeshRenderer>("fal", tile);
                s.hatterPrefab[i] = PlayerLoop.MakePrefab(tile);
            }

            // The pet: a body that starts still; the start button drops it.
            GameObject pet = Kit.Obj("ruhasKarakter");
            Rigidbody body = pet.AddComponent<Rigidbody>();
            body.isKinematic = true;
            body.useGravity = false;
            pet.AddComponent<BoxCollider>();
            pet.AddComponent<DoodleKarakterScript>();
            DoodleKarakterScriptCoin coins = pet.AddComponent<DoodleKarakterScriptCoin>();
            coins.d = s;
            coins.coinElkapHang = Kit.Add<AudioSource>("coinElkapHang", pet);
            s.karakter = pet;
            s.animSOK = new[] { Kit.Add<Animator>("model", pet) };

            // Prefabs: platforms named by kind, and the coin, each a kinematic trigger.
            s.platform = new GameObject[3];
            for (int i = 0; i < 3; i++)
            {
                s.platform[i] = PlayerLoop.MakePrefab(DoodleTrigger(i.ToString(), new Vector3(1.5f, 0.2f, 1)));
            }
            s.coin = PlayerLoop.MakePrefab(DoodleTrigger("coin", new Vector3(0.5f, 0.5f, 0.5f)));

            Camera gui;
            s.startSprite = MiniGameGui(s, out gui, out s.startText, out s.fbsc);
            s.guiCamera = gui;
            s.coinDbText = Kit.Text("coinDbText", gui.gameObject);
            s.meterText = Kit.Text("meterText", gui.gameObject);
        }

        private static GameObject DoodleTrigger(string name, Vector3 size)
        {
            GameObject go = Kit.Obj(name);
            go.AddComponent<Rigidbody>().isKinematic = true;
            BoxCollider box = go.AddComponent<BoxCollider>();
            box.size = size;
            box.isTrigger = true;
            go.AddComponent<MeshRenderer>();
            return go;
        }
    }
}
