// Scene "Etetos", the pet's house, built as its scripts expect it: EtetosScript on its own object
// with every public field filled, the house whose six rooms slide past the camera, the dressed pet
// with its touchable bones, and the GUI under the GUI camera with the buttons wired to the
// script's message methods.
using UnityEngine;

namespace Example
{
    public static partial class Scenes
    {
        // The script's own room names (szobaNeveA), in room order.
        private static readonly string[] EtetosRooms = { "Garden", "Bathroom", "LivingRoom", "PlayingRoom", "Kitchen", "Bedroom" };

        // Props the touch code plays by name: room, name, position in the room.
        private static readonly object[,] EtetosProps =
        {
            { 0, "g_tree_anim", -3f, 2.5f }, { 0, "chicken_anim_garden", 3f, 0.5f },
            { 1, "washmachine_anim", 3f, 0.8f },
            { 2, "sheep_lr_anim", 3f, 0.5f }, { 2, "fish_anim", 3f, 2.5f },
            { 3, "train_anim", -3f, 0.5f }, { 3, "boxes_anim", 3f, 0.5f }, { 3, "squid_anim", -3f, 2.5f },
            { 4, "bread_anim_kitchen", 2.5f, 1.2f }, { 4, "ove_anim_kitchen", 3.5f, 2.5f },
            { 5, "chari_anim_bedroom", -2.5f, 0.6f }, { 5, "picture_anim_bedroom", 0f, 3.5f }, { 5, "lamp_anim_bedroom", -3f, 2.5f },
        };

        // Furniture, in the order of the shop's furniture row: name, room, position, touchable.
        private static readonly object[,] EtetosFurniture =
        {
            { "jacuzzi", 1, 2f, 2.5f, false }, { "robot", 3, 2.5f, 2.5f, true }, { "rocket", 3, 3.6f, 3.3f, true },
            { "baskettball", 3, -1.8f, 3.3f, false }, { "cake", 4, 1.5f, 2.8f, false }, { "shower", 1, -1.5f, 3.2f, false },
            { "plant_01", 2, -3.8f, 0.6f, false }, { "plant_02", 2, 3.9f, 1.4f, false }, { "fan", 5, 3f, 3.5f, false },
            { "fruits", 4, -1.5f, 2.8f, false }, { "discoball", 2, -1.2f, 3.6f, true }, { "lamp", 5, -3.8f, 1.2f, false },
            { "rug", 2, 0f, -0.4f, false }, { "curtain", 5, -1.5f, 3.2f, false }, { "spider_pet", 3, -1.5f, 0.3f, true },
            { "creeper_pet", 3, 1.5f, 0.3f, true },
        };

        public static void Etetos()
        {
            GameObject root = Kit.Obj("Etetos");
            root.AddComponent<AudioSource>();   // the talk-back recording plays from here
            EtetosScript e = root.AddComponent<EtetosScript>();
            e.eat = Kit.Sounds(Kit.Obj("eat", root), 3);
            e.bath = Kit.Sounds(Kit.Obj("bath", root), 2);
            e.lepesHangok = Kit.Sounds(Kit.Obj("steps", root), 3);
            e.egyebHangok = Kit.Sounds(Kit.Obj("other", root), 7);
            e.hatterZene = Kit.Add<AudioSource>("music", root);

            Camera cam = Kit.Camera("Main Camera", "MainCamera");
            cam.transform.position = new Vector3(0, 1.818005f, -6);
            cam.orthographicSize = 2.5f;
            e.kamera = cam;
            Camera gui = Kit.Camera("GUI Camera", "Untagged");
            gui.transform.position = new Vector3(100, 0, -10);
            e.guiCamera = gui;

            EtetosHouse(e);
            EtetosPet(e);
            e.furdes = Kit.Add<ParticleSystem>("bubbles");
            EtetosGui(e, gui.gameObject);

            FaceBookhozScript fb = Kit.Add<FaceBookhozScript>("FaceBook");
            fb.guiCamera = gui;
            fb.shareCameraAnchor = e.guiCamera.transform.Find("shareCameraAnchor").GetComponent<tk2dCameraAnchor>();
            e.fbsc = fb;
            Kit.Button("facebookPhoto", e.settingsCameraAnchor.gameObject, fb, "facebookScreenShotToPhotos");
            Kit.Button("close", fb.shareCameraAnchor.gameObject, fb, "shareCameraAnchorHide");
        }

        /// <summary>The house with the six rooms, their doors, props, furniture, lamps and holiday things.</summary>
        private static void EtetosHouse(EtetosScript e)
        {
            GameObject haz = Kit.Obj("haz", null, 16.7f, -0.1f, 4.35f);
            e.hazGameObject = haz;
            e.szobaGameObject = new GameObject[6];
            e.ajtoGameObjectek = new GameObject[12];
            for (int i = 0; i < 6; i++)
            {
                // Room i sits 7.96 further along x, so the room the script slides in is at x = 0.
                GameObject room = Kit.Obj(EtetosRooms[i], haz, -16.7f + i * 7.96f, 0.1f, -4.35f);
                e.szobaGameObject[i] = room;
                e.ajtoGameObjectek[i * 2] = Kit.Obj("rightDoor", room, 3.9f, 1f, 1f);
                e.ajtoGameObjectek[i * 2 + 1] = Kit.Obj("leftDoor", room, -3.9f, 1f, 1f);
            }
            for (int i = 0; i < EtetosProps.GetLength(0); i++)
            {
                EtetosProp(e.szobaGameObject[(int)EtetosProps[i, 0]], (string)EtetosProps[i, 1], (float)EtetosProps[i, 2], (float)EtetosProps[i, 3], true, true);
            }
            e.butorokGameObject = new GameObject[EtetosFurniture.GetLength(0)];
            for (int i = 0; i < e.butorokGameObject.Length; i++)
            {
                bool touch = (bool)EtetosFurniture[i, 4];
                e.butorokGameObject[i] = EtetosProp(e.szobaGameObject[(int)EtetosFurniture[i, 1]], (string)EtetosFurniture[i, 0], (float)EtetosFurniture[i, 2], (float)EtetosFurniture[i, 3], touch, touch);
            }

            // Bathroom: the water that runs when touched, and the toilet door.
            GameObject water = EtetosProp(e.szobaGameObject[1], "water_anim", -2.5f, 1.5f, false, true);
            water.GetComponent<Renderer>().material = Kit.Mat("water");
            water.GetComponent<Renderer>().enabled = false;
            e.furdoszobaAjto = EtetosProp(e.szobaGameObject[1], "bathroom_door_03", -3.6f, 1.5f, false, true);

            // Living room: the lamp, the gift box, the profile picture frame and the light wire.
            Texture2D[] lr = { new Texture2D(512, 512) { name = "livingroom_light" }, new Texture2D(512, 512) { name = "livingroom_dark" } };
            e.nappaliVilagosSotetTexture = lr;
            e.nappaliMaterail = Kit.Mat("livingroom");
            e.nappaliMaterail.mainTexture = lr[0];
            EtetosProp(e.szobaGameObject[2], "walls", 0, 2, false, false).GetComponent<Renderer>().material = e.nappaliMaterail;
            EtetosProp(e.szobaGameObject[2], "nappaliLampa_Cube", -3f, 2.5f, false, true);
            e.giftboxGO = EtetosProp(e.szobaGameObject[2], "giftbox", -2f, 0.4f, false, true);
            e.profilePicMaterial = Kit.Mat("profilePicture");
            e.profileAnonim = new Texture2D(128, 128) { name = "profile_anonymous" };
            EtetosProp(e.szobaGameObject[2], "profilePic", 1.5f, 3.2f, false, false).GetComponent<Renderer>().material = e.profilePicMaterial;
            GameObject wire = Kit.Obj("lightwire", e.szobaGameObject[2], 0, 3.9f, 2f);
            wire.AddComponent<LightwireScript>();
            for (int i = 0; i < 8; i++)
            {
                Kit.Obj("light" + i, wire, -1.75f + i * 0.5f).AddComponent<MeshRenderer>();
            }

            // Kitchen: the fridge, opened by touching its door cube.
            GameObject fridge = EtetosProp(e.szobaGameObject[4], "fridge", -3f, 1.5f, true, false);
            Kit.Box("HutoCube", fridge, 0, 0, 0, 0.8f);

            // Bedroom: the bed, and the materials that the lamp and the sleep darken.
            Kit.Box("bedroom", e.szobaGameObject[5], 2.8f, 0.5f, 6.5f, 0.8f);
            e.haloszobaVilagosSotetTexture = new Texture[] { new Texture2D(512, 512) { name = "bedroom_light" }, new Texture2D(512, 512) { name = "bedroom_dark" } };
            e.haloszobaMaterailok = new[] { Kit.Mat("bedroom_walls"), Kit.Mat("bedroom_bed") };
            e.haloszobaSOTETITESMaterailok = new[] { Kit.Mat("bedroom_window") };
            foreach (Material m in e.haloszobaMaterailok)
            {
                m.mainTexture = e.haloszobaVilagosSotetTexture[0];
            }
            Renderer walls = EtetosProp(e.szobaGameObject[5], "walls", 0, 2, false, false).GetComponent<Renderer>();
            walls.materials = new[] { e.haloszobaMaterailok[0], e.haloszobaMaterailok[1], e.haloszobaSOTETITESMaterailok[0] };

            // Holiday things: a tree and a garland shown in season, the garden and the roof reskinned.
            e.xmasThings = new[] { Kit.Hidden("xmas_tree", e.szobaGameObject[0]), Kit.Hidden("xmas_garland", e.szobaGameObject[2]) };
            e.xmasGardenThingsForMat = EtetosProp(e.szobaGameObject[0], "garden_things", 0, 0, false, false);
            e.gardenMatNoXMAS = new[] { Kit.Mat("grass"), Kit.Mat("fence") };
            e.gardenMatWithXMAS = new[] { Kit.Mat("grass_snow"), Kit.Mat("fence_snow") };
            e.xmasGardenThingsForMat.GetComponent<Renderer>().materials = e.gardenMatNoXMAS;
            GameObject roof = Kit.Obj("roof", haz, 0, 5f, 0);
            roof.AddComponent<MeshRenderer>();
            e.xmasOtherThingsForMat = new[] { roof };
            e.otherMatNoXMAS = new[] { Kit.Mat("roof") };
            e.otherMatWithXMAS = new[] { Kit.Mat("roof_snow") };
        }

        /// <summary>A room object with a renderer, and a touch box and an animation when asked.</summary>
        private static GameObject EtetosProp(GameObject room, string name, float x, float y, bool anim, bool box)
        {
            GameObject go = Kit.Obj(name, room, x, y, 1.5f);
            go.AddComponent<MeshRenderer>();
            if (box)
            {
                go.AddComponent<BoxCollider>().size = new Vector3(0.8f, 0.8f, 0.8f);
            }
            if (anim)
            {
                go.AddComponent<Animation>();
            }
            return go;
        }

        /// <summary>
        /// The pet "ruhasKarakter": one skeleton whose bones take the touches, the three bodies and
        /// every accessory, each a skinned mesh that kiegBeallitoScript shows or hides.
        /// </summary>
        private static void EtetosPet(EtetosScript e)
        {
            GameObject pet = Kit.Obj("ruhasKarakter");
            e.karakterGameObjectSOK = new[] { pet };
            e.animSOK = new[] { pet.AddComponent<Animator>() };
            kiegBeallitoScript k = pet.AddComponent<kiegBeallitoScript>();
            e.kegSc = k;

            GameObject bip = Kit.Obj("Bip001", pet);
            BoxCollider spine = Kit.Box("Bip001 Spine1", bip, 0, 0.95f, 0, 0.4f);
            Kit.Box("Bip001 Head", spine.gameObject, 0, 0.55f, 0, 0.5f);
            Kit.Box("Bip001 R Thigh", bip, -0.15f, 0.5f, 0, 0.25f);
            Kit.Box("Bip001 L Thigh", bip, 0.15f, 0.5f, 0, 0.25f);

            Wardrobe(k, e.kiegTipSpriteName, n => EtetosSkin(n, pet));
            NewBehaviourScript rig = k.karakterek[2].AddComponent<NewBehaviourScript>();
            rig.s1 = k.karakterek[2].GetComponent<SkinnedMeshRenderer>();
            rig.t = bip.transform;
        }

        private static GameObject EtetosSkin(string name, GameObject pet)
        {
            GameObject go = Kit.Obj(name, pet);
            go.AddComponent<SkinnedMeshRenderer>();
            return go;
        }

        /// <summary>Everything under the GUI camera: top texts, room buttons, lists and windows.</summary>
        private static void EtetosGui(EtetosScript e, GameObject gui)
        {
            System.Func<string, GameObject, string, tk2dSlicedSprite> b = (name, parent, click) => Kit.Button(name, parent, e, click);

            // The top bar and the buttons round the edges.
            e.coinTextMesh = Kit.Text("coinTextMesh", gui);
            e.lvlTextMesh = Kit.Text("lvlTextMesh", gui);
            e.szobaNeveTextMesh = Kit.Text("szobaNeveTextMesh", gui);
            e.nevTextMesh = Kit.Text("nevTextMesh", gui);
            e.fentiAdatokGomb = b("fentiAdatokGomb", gui, "adatokGombLekezel");
            e.inappCOINGomb = b("inappCOINGomb", gui, "inappotFeldoboGombLekezelese");
            e.shopGomb = b("shopGomb", gui, "shopGombMegnyomasa");
            e.balSzobaGomb = b("balSzobaGomb", gui, "balSzobaGombMegnyomasa");
            e.jobbSzobaGomb = b("jobbSzobaGomb", gui, "jobbSzobaGombMegnyomasa");
            e.balAlsoGomb = Kit.Button("balAlsoGomb", gui, e, "balALSOGombLekezel", "balALSOGombLENYOMASA");
            Kit.Add<tk2dSlicedSprite>("icon", e.balAlsoGomb.gameObject);
            e.jobbAlsoGomb = b("jobbAlsoGomb", gui, "jobbALSOGombLekezel");
            Kit.Add<tk2dSlicedSprite>("icon", e.jobbAlsoGomb.gameObject);
            e.nagyXGomb = b("nagyXGomb", gui, "nagyXGombMegnyomasa");
            e.minigameListaGomb = b("minigameListaGomb", gui, "minigameListaFel");
            e.szobaListaGomb = b("szobaListaGomb", gui, "szobaListaFel");
            e.karakterValsztoGomb = b("karakterValsztoGomb", gui, "karakterValasztoGomb");
            e.moreGamesButton = b("moreGamesButton", gui, "moreGamestMutat");
            e.mgh = e.moreGamesButton.gameObject.AddComponent<MoreGamesHelper>();
            e.fotoShareButton = b("fotoShareButton", gui, "mainShareLenyomasa");
            e.mikrofonButton = b("mikrofonButton", gui, "mikrofonIndit");
            e.skinUploderWindowButton = b("skinUploderWindowButton", gui, "skinUploderWindowButtonClick");
            e.helpButton = b("helpButton", gui, "helpButtonClick");

            // The speech bubble over the pet's head, five lines.
            e.fejeFoleBuborekSlicedSprite = Kit.Add<tk2dSlicedSprite>("fejeFoleBuborek", gui);
            e.fejeFoleTextMesh = new tk2dTextMesh[5];
            for (int i = 0; i < 5; i++)
            {
                e.fejeFoleTextMesh[i] = Kit.Text("line" + i, e.fejeFoleBuborekSlicedSprite.gameObject);
            }

            // The dragged food and sponge, parked out of view.
            e.mozgatottKaja = Kit.Add<tk2dSlicedSprite>("mozgatottKaja", gui);
            Kit.Add<tk2dSprite>("icon", e.mozgatottKaja.gameObject);
            e.mozgatottKaja.transform.position = new Vector3(-200, -200, 10);
            e.mozgatottFurdes = Kit.Add<tk2dSlicedSprite>("mozgatottFurdes", gui);
            e.mozgatottFurdes.SetSprite("sponge");
            e.mozgatottFurdes.transform.position = new Vector3(-200, -200, 10);

            // Food list: item i (pressed to drag) with its price and its icon named 100 + i.
            e.kajaScroll = EtetosScroll("kajaScroll", gui);
            e.kajaScroll.transform.localPosition = new Vector3(0, -4, 0);
            for (int i = 0; i < 12; i++)
            {
                tk2dSlicedSprite item = Kit.Button(i.ToString(), e.kajaScroll.contentContainer, e, null, "kajaGombMegnyomasa");
                item.transform.localPosition = new Vector3(i * 1.5f, 0, 0);
                Kit.Text("price", item.gameObject);
                Kit.Add<tk2dSlicedSprite>((100 + i).ToString(), item.gameObject).SetSprite("food_" + i);
            }

            // Accessory list: item j with its price (the coin icon on it), its picture, its level
            // lock (named 1000); "X" takes the worn one off.
            e.kiegScroll = EtetosScroll("kiegScroll", gui);
            for (int j = 0; j < 18; j++)
            {
                tk2dSlicedSprite item = b(j.ToString(), e.kiegScroll.contentContainer, "kiegeszitoGombLekezel");
                item.transform.localPosition = new Vector3(0, -1.5215789f * j, 0);
                tk2dTextMesh price = Kit.Text("price", item.gameObject);
                Kit.Add<tk2dSlicedSprite>("coin", price.gameObject).SetSprite("coin");
                Kit.Add<tk2dSprite>("icon", item.gameObject);
                tk2dSlicedSprite locked = Kit.Add<tk2dSlicedSprite>("1000", item.gameObject);
                locked.SetSprite("lock");
                Kit.Text("TextMesh", locked.gameObject, "locked");
            }
            Kit.Text("TextMesh", b("X", e.kiegScroll.contentContainer, "kiegeszitoGombLekezel").gameObject, "take off");

            // Shop: the accessory types.
            GameObject shop = EtetosAnchor("shopCameraAnchor", gui);
            e.shopCameraAnchor = shop.GetComponent<tk2dCameraAnchor>();
            string[] types = { "Head", "Ties", "Tops", "Bracelets", "Trousers", "Boots", "Armor", "Furniture" };
            for (int i = 0; i < types.Length; i++)
            {
                Kit.Text("TextMesh", b(i.ToString(), shop, "kiegeszitoTipusValasztas").gameObject, types[i]);
            }

            // Coin shop: buy buttons 0-5 with the product name (10+i) and price (110+i), the ad button.
            GameObject inapp = EtetosAnchor("inappCameraAnchor", gui);
            e.inappCameraAnchor = inapp.GetComponent<tk2dCameraAnchor>();
            for (int i = 0; i < 6; i++)
            {
                tk2dSlicedSprite buy = b(i.ToString(), inapp, "inappVevoGombokLekezelese");
                Kit.Text((10 + i).ToString(), buy.gameObject);
                Kit.Text((110 + i).ToString(), buy.gameObject);
            }
            Kit.Text("TextMesh", b("reklam", inapp, "reklamGombClick").gameObject, "Watch an ad for 50 coins");

            // Stats panel: values 0-5 beside their labels, the level (16) and the XP bar.
            GameObject stats = EtetosAnchor("fentiAdatokCameraAnchor", gui);
            e.fentiAdatokCameraAnchor = stats.GetComponent<tk2dCameraAnchor>();
            string[] stat = { "Happiness", "Hunger", "Tiredness", "Dirtiness", "XP", "Toilet" };
            for (int i = 0; i < stat.Length; i++)
            {
                GameObject row = Kit.Obj(stat[i], stats, 0, 2 - i * 0.8f);
                Kit.Text("label", row, stat[i]);
                Kit.Text(i.ToString(), row);
            }
            Kit.Text("16", stats);
            e.tapasztalatJelzoAlap = Kit.Add<tk2dSlicedSprite>("xpBar", stats);
            e.tapasztalatJelzoCsik = Kit.Add<tk2dTiledSprite>("xpFill", e.tapasztalatJelzoAlap.gameObject);

            // Settings: sound, music, name, Facebook login (its label found by path), links.
            GameObject settings = EtetosAnchor("settingsCameraAnchor", gui);
            e.settingsCameraAnchor = settings.GetComponent<tk2dCameraAnchor>();
            GameObject fbSprite = Kit.Obj("Sprite fbloginout", Kit.Add<tk2dSlicedSprite>("Sliced Sprite11", settings).gameObject);
            fbSprite.AddComponent<tk2dSprite>();
            Kit.Text("TextMesh", fbSprite);
            b("fbloginout", fbSprite, "loginlogout");
            e.hangIcon = Kit.Add<tk2dSlicedSprite>("icon", b("sound", settings, "hangChange").gameObject);
            e.zeneIcon = Kit.Add<tk2dSlicedSprite>("icon", b("music", settings, "zeneChange").gameObject);
            EtetosNameInput(e, settings);
            e.nevValtoztatasGomb = b("nevValtoztatasGomb", settings, "nevetAkarValtoztatni");
            b("facebook", settings, "ShowFacebook");
            b("youtube", settings, "ShowYoutube");
            b("skinUploader", settings, "skinUploderWindowButtonClick");
            b("close", settings, "settingsEltuntet");

            // The name window.
            GameObject naming = EtetosAnchor("nevMegadasaCameraAnchor", gui);
            e.nevMegadasaCameraAnchor = naming.GetComponent<tk2dCameraAnchor>();
            Kit.Text("title", naming, "Name:");
            EtetosNameInput(e, naming);
            b("OK", naming, "nevBeirasaOK");

            // Room list: entries 0-5, each with its "TextMesh"; mini-game list: 0-5 with an icon the script sets.
            GameObject rooms = EtetosAnchor("szobaListaCameraAnchor", gui);
            e.szobaListaCameraAnchor = rooms.GetComponent<tk2dCameraAnchor>();
            GameObject games = EtetosAnchor("minigameListaCameraAnchor", gui);
            e.minigameListaCameraAnchor = games.GetComponent<tk2dCameraAnchor>();
            for (int i = 0; i < 6; i++)
            {
                Kit.Text("TextMesh", b(i.ToString(), rooms, "szobatValasztott").gameObject);
                tk2dSlicedSprite g = b(i.ToString(), games, "minigametValasztott");
                Kit.Add<tk2dSlicedSprite>("Sliced Sprite", g.gameObject);
            }

            // The skin uploader, the like offer and the crown gift windows.
            GameObject skin = EtetosAnchor("skinUploderCameraAnchor", gui);
            e.skinUploderCameraAnchor = skin.GetComponent<tk2dCameraAnchor>();
            Kit.Text("TextMesh", skin, "Skin uploader");
            b("close", skin, "skinUploderWindowEltuntet");
            GameObject like = EtetosAnchor("likeForSupriseCameraAnchor", gui);
            e.likeForSupriseCameraAnchor = like.GetComponent<tk2dCameraAnchor>();
            Kit.Text("TextMesh", like, "Like us on Facebook for a surprise!");
            b("likeUs", like, "likeForSupriseButtonClick");
            b("missOut", like, "missOutButtonClick");
            GameObject gift = EtetosAnchor("getSupriseCameraAnchor", gui);
            e.getSupriseCameraAnchor = gift.GetComponent<tk2dCameraAnchor>();
            Kit.Text("TextMesh", gift, "You got a crown!");
            b("OK", gift, "getSupriseHide");

            // The share window (FaceBookhozScript hides it) and the help screens: one per room, two shared.
            EtetosAnchor("shareCameraAnchor", gui);
            // The help pictures are art that is not here: each is a blank placeholder with its number.
            e.helpKepernyok = new GameObject[8];
            for (int i = 0; i < e.helpKepernyok.Length; i++)
            {
                e.helpKepernyok[i] = Kit.Hidden("help" + i, gui);
                Kit.Text("TextMesh", e.helpKepernyok[i], "help picture " + i);
            }
        }

        private static GameObject EtetosAnchor(string name, GameObject gui)
        {
            GameObject go = Kit.Hidden(name, gui);
            go.AddComponent<tk2dCameraAnchor>();
            return go;
        }

        private static tk2dUIScrollableArea EtetosScroll(string name, GameObject gui)
        {
            tk2dUIScrollableArea s = Kit.Add<tk2dUIScrollableArea>(name, gui);
            s.contentContainer = Kit.Obj("content", s.gameObject);
            s.gameObject.SetActive(false);
            return s;
        }

        private static void EtetosNameInput(EtetosScript e, GameObject parent)
        {
            tk2dUITextInput input = Kit.Add<tk2dUITextInput>("nameInput", parent);
            input.sendMessageTarget = e.gameObject;
            input.SendMessageOnTextChangeMethodName = "nevBeirasaChange";
        }
    }
}
