// Scene "BolygoraLeszallos", built as its scripts expect it.
using UnityEngine;

namespace Example
{
    public static partial class Scenes
    {
        public static void BolygoraLeszallos()
        {
            Kit.Camera("Main Camera", "MainCamera");

            // The craft carries the game script: its collider meets the ground and the pads.
            GameObject urhajo = Kit.Obj("urhajo");
            urhajo.AddComponent<Rigidbody>();
            urhajo.AddComponent<BoxCollider>();
            BolygoraLeszallosScript script = urhajo.AddComponent<BolygoraLeszallosScript>();
            script.urhajo = urhajo;
            script.hangok = Kit.Sounds(Kit.Obj("hangok"), 4);
            script.robbanas = Kit.Add<ParticleSystem>("robbanas");

            // The ground, a long strip the script slides by 0, 9 or 18 units so that three of its
            // pads are on screen; each pad's name is the number its landing pays.
            GameObject talaj = Kit.Obj("talaj", null, -67.5f, -2, 0);
            script.talaj = talaj;
            BoxCollider felszin = Kit.Box("felszin", talaj, 75, -3, 0);
            felszin.size = new Vector3(60, 1, 10);
            int[] padX = { 61, 66, 71, 76, 81, 86, 91 };
            for (int i = 0; i < padX.Length; i++)
            {
                BoxCollider pad = Kit.Box((i + 1).ToString(), talaj, padX[i], -2.5f, 0);
                pad.size = new Vector3(3f - 0.25f * i, 0.5f, 10);
            }

            Camera gui;
            script.startSprite = MiniGameGui(script, out gui, out script.startText, out script.fbsc);
            script.guiCamera = gui;
            script.literVagyNyertText = Kit.Text("literText", gui.gameObject);
        }
    }
}
