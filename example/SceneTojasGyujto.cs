// Scene "TojasGyujto", built as its scripts expect it: eggs fall from the top, the pet catches
// them; the egg ground below holds TojasGyujtoScript, so an egg touching it is a missed egg.
//   tap startGomb, move 100 300 (left half) / move 1200 300 (right half), up,
//   hit tojas(Clone) ruhasKarakter (caught; part them before the next), hit tojas(Clone) eggGround (missed)
using UnityEngine;

namespace Example
{
    public static partial class Scenes
    {
        public static void TojasGyujto()
        {
            Kit.Camera("Main Camera", "MainCamera");
            GameObject ground = Kit.Obj("eggGround", null, 0, -5, -1);
            ground.AddComponent<BoxCollider>().size = new Vector3(20, 1, 4);
            TojasGyujtoScript s = ground.AddComponent<TojasGyujtoScript>();
            s.hangok = Kit.Sounds(Kit.Obj("hangok", ground), 3);
            s.lepesHangok = Kit.Sounds(Kit.Obj("lepesHangok", ground), 3);
            s.tojasTexture = new Texture[] { new Texture2D(1, 1), new Texture2D(1, 1), new Texture2D(1, 1) };

            // The pet: its collider catches the eggs.
            GameObject pet = Kit.Obj("ruhasKarakter");
            pet.AddComponent<BoxCollider>().size = new Vector3(1.5f, 1.5f, 2);
            TojasGyujtoKarakterScript catcher = pet.AddComponent<TojasGyujtoKarakterScript>();
            catcher.s = s;
            catcher.tojastElkapHang = Kit.Add<AudioSource>("tojastElkapHang", pet);
            s.karakter = pet;
            s.animSOK = new[] { Kit.Add<Animator>("model", pet) };

            // The egg prefab: gravity off until the script drops it.
            GameObject egg = Kit.Obj("tojas");
            egg.AddComponent<Rigidbody>().useGravity = false;
            egg.AddComponent<BoxCollider>().size = new Vector3(0.1f, 0.12f, 0.1f);
            egg.AddComponent<MeshRenderer>();
            s.tojas = PlayerLoop.MakePrefab(egg);

            Camera gui;
            s.startSprite = MiniGameGui(s, out gui, out s.startText, out s.fbsc);
            s.guiCamera = gui;
            s.dbVagyNyertText = Kit.Text("dbVagyNyertText", gui.gameObject);
        }

        /// <summary>
        /// The mini-games' GUI camera: the start panel (start button, result text, share button), the
        /// back button, and the share script; the buttons go to the game script's message methods.
        /// </summary>
        private static tk2dSlicedSprite MiniGameGui(MonoBehaviour game, out Camera gui, out tk2dTextMesh startText, out FaceBookhozScript fbsc)
        {
            gui = Kit.Camera("guiCamera", "Untagged", -20);
            tk2dSlicedSprite panel = Kit.Add<tk2dSlicedSprite>("startSprite", gui.gameObject);
            Kit.Button("startGomb", panel.gameObject, game, "startGombTapp");
            startText = Kit.Text("startText", panel.gameObject);
            Kit.Button("fotoShareGomb", panel.gameObject, game, "fotoShareGombLenyomasa");
            Kit.Button("visszaGomb", gui.gameObject, game, "visszaGombTapp");
            fbsc = Kit.Add<FaceBookhozScript>("FaceBookhoz");
            fbsc.guiCamera = gui;
            fbsc.shareCameraAnchor = Kit.Anchor("shareCameraAnchor", gui.gameObject);
            fbsc.shareCameraAnchor.gameObject.SetActive(false);
            return panel;
        }
    }
}
