// Scene "KarakterValaszto", built as its scripts expect it: the character picker. Four slot
// buttons "0"-"3", the type picker (previews "0" Zombie, "1" Slendy, "2" Boney), the coin button
// and the coin shop, all under the GUI camera; KarakterValasztoScript gets every tap.
using System.Linq;
using UnityEngine;

namespace Example
{
    public static partial class Scenes
    {
        // The wearable items of a dressed character model, one row per accessory type, in the
        // order of EtetosScript.kiegTipSpriteName's rows (an item's index is its felvett value).
        public static void KarakterValaszto()
        {
            Kit.Camera("MainCamera", "MainCamera");
            Camera gui = Kit.Camera("guiCamera", "Untagged");
            KarakterValasztoScript k = Kit.Add<KarakterValasztoScript>("KarakterValasztoScript");
            k.guiCamera = gui;
            k.hangok = Kit.Sounds(k.gameObject, 1);

            // The slots: each button holds a dressed character model, the "zombie" and "slendy"
            // objects shown with it, its state texts and a delete button.
            k.slotsCameraAnchor = Kit.Anchor("slotsCameraAnchor", gui.gameObject);
            k.valasztoGombok = new tk2dSlicedSprite[4];
            for (int i = 0; i < 4; i++)
            {
                tk2dSlicedSprite slot = Kit.Button(i.ToString(), k.slotsCameraAnchor.gameObject, k, "karakterGombMegnyomasa");
                slot.transform.localPosition = new Vector3(-4.5f + 3 * i, 0, 0);
                PickerCharacter(slot.gameObject);
                Kit.Obj("zombie", slot.gameObject);
                Kit.Obj("slendy", slot.gameObject);
                Kit.Text("infoTextMesh", slot.gameObject);
                Kit.Text("selectTextMesh", slot.gameObject);
                Kit.Text("nameTextMesh", slot.gameObject);
                tk2dSlicedSprite delete = Kit.Button("deleteSlicedSprite", slot.gameObject, k, "karakterTorlesMegnyomasa");
                Kit.Text("deleteTextMesh", delete.gameObject);
                k.valasztoGombok[i] = slot;
            }

            // The type picker: a preview per character type, named by its type number.
            k.tipusValasztoCameraAnchor = Kit.Anchor("tipusValasztoCameraAnchor", gui.gameObject);
            for (int t = 0; t < 3; t++)
            {
                tk2dSlicedSprite preview = Kit.Button(t.ToString(), k.tipusValasztoCameraAnchor.gameObject, k, "tipusValasztoGombMegnyomasa");
                preview.transform.localPosition = new Vector3(-3 + 3 * t, 0, 0);
                PickerCharacter(preview.gameObject);
                Kit.Text("infoTextMesh", preview.gameObject);
            }
            Kit.Button("cancel", k.tipusValasztoCameraAnchor.gameObject, k, "tipusCancelMegnyomasa");

            // Back to the pet, and the photo share.
            k.okCameraAnchor = Kit.Anchor("okCameraAnchor", gui.gameObject);
            Kit.Button("back", k.okCameraAnchor.gameObject, k, "visszaGombTapp");
            k.facebookCameraAnchor = Kit.Anchor("facebookCameraAnchor", gui.gameObject);
            Kit.Button("share", k.facebookCameraAnchor.gameObject, k, "fotoShareGombLenyomasa");
            FaceBookhozScript fb = Kit.Add<FaceBookhozScript>("FaceBookhozScript");
            fb.guiCamera = gui;
            fb.shareCameraAnchor = Kit.Anchor("shareCameraAnchor", gui.gameObject);
            fb.shareCameraAnchor.gameObject.SetActive(false);
            k.fbsc = fb;

            // The coin button with the coin count, and the coin shop: buy buttons "0"-"5" (the
            // product index) with the product's name in text "10+i" and its price in "110+i".
            k.inappCOINGomb = Kit.Anchor("inappCOINGomb", gui.gameObject);
            tk2dSlicedSprite coin = Kit.Button("Sprite inapphozmegy", k.inappCOINGomb.gameObject, k, "inappotFeldoboGombLekezelese");
            Kit.Text("TextMesh Coin", coin.gameObject);
            k.inappCameraAnchor = Kit.Anchor("inappCameraAnchor", gui.gameObject);
            for (int p = 0; p < 6; p++)
            {
                tk2dSlicedSprite buy = Kit.Button(p.ToString(), k.inappCameraAnchor.gameObject, k, "inappVevoGombokLekezelese");
                buy.transform.localPosition = new Vector3(0, 2.5f - p, 0);
                Kit.Text((10 + p).ToString(), buy.gameObject);
                Kit.Text((110 + p).ToString(), buy.gameObject);
            }
            k.nagyXGomb = Kit.Anchor("nagyXGomb", gui.gameObject);
            Kit.Button("X", k.nagyXGomb.gameObject, k, "nagyXGombMegnyomasa");

            // The type picker, the coin shop and its close button start hidden.
            k.tipusValasztoCameraAnchor.gameObject.SetActive(false);
            k.inappCameraAnchor.gameObject.SetActive(false);
            k.nagyXGomb.gameObject.SetActive(false);
        }

        /// <summary>A character model "ruhasKarakter": the three bodies and every wearable item.</summary>
        private static kiegBeallitoScript PickerCharacter(GameObject parent)
        {
            kiegBeallitoScript model = Kit.Add<kiegBeallitoScript>("ruhasKarakter", parent);
            // The shop's sprite-name table, as EtetosScript holds it.
            Wardrobe(model, new EtetosScript().kiegTipSpriteName, n => PickerSprite(model.gameObject, n));
            return model;
        }

        private static GameObject PickerSprite(GameObject parent, string name)
        {
            tk2dSprite s = Kit.Add<tk2dSprite>(name, parent);
            s.SetSprite(name);
            return s.gameObject;
        }
    }
}
