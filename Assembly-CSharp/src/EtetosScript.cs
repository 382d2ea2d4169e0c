/*
 * Runs the main room scene of a virtual-pet game. A character has needs (hunger, mood, fatigue,
 * dirt and toilet) that grow with wall-clock time. The player walks it between six rooms, feeds
 * and bathes it by dragging, buys wearables and furniture, and launches mini-games; the scene also
 * handles reminders, ads, rating and Facebook prompts. Start loads or creates the character and
 * restores the saved room. FixedUpdate then drives the scene one step at a time through integer
 * step counters (room walk, bedtime, waking, toilet trip, microphone, speech bubble) and a shared
 * boolTimer that clears the animator flags when it runs out. State is persisted through
 * PlayerPrefs keys, and szobaValtas with the current room is the usual way to rebuild the
 * on-screen buttons after a window closes.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using System.Collections;
using Facebook;
using toastPlugin;
using System;

public class EtetosScript : MonoBehaviour
{

    /// <summary>
    /// Holds the worn-accessory display; kiegeszitoketFrissit is called on it after every change to
    /// a "felvett" key so the character shows the new outfit.
    /// </summary>
    public kiegBeallitoScript kegSc;
    /// <summary>
    /// Used by mainShareLenyomasa to start the photo share.
    /// </summary>
    public FaceBookhozScript fbsc;
    public GameObject giftboxGO;
    /// <summary>
    /// One text mesh per line of the speech bubble above the head; FixedUpdate copies
    /// fejeFoleString into these slots index by index, so it needs at least fejefoleStringHossz
    /// entries.
    /// </summary>
    public tk2dTextMesh[] fejeFoleTextMesh;
    public tk2dSlicedSprite fejeFoleBuborekSlicedSprite;
    /// <summary>
    /// Queue of bubble lines, oldest at index 0 and empty strings for free slots. It is static so
    /// any code can post a line through fejeFoleStringBeirasa.
    /// </summary>
    public static string[] fejeFoleString;
    private static int fejefoleStringHossz = 5;
    /// <summary>
    /// Countdown for the oldest bubble line: FixedUpdate decrements it once per step and, on
    /// reaching zero or below, drops that line and restarts from fejeFoleTextVissza.
    /// </summary>
    private static int fejeFoleTextSzamlal;
    private static int fejeFoleTextVissza = 100;
    public Material profilePicMaterial;
    /// <summary>
    /// True from mikrofonIndit until the recording has been played back; it blocks the random idle
    /// animations and the queued stand-up actions.
    /// </summary>
    private bool mikrofonBe;
    public AudioSource[] eat;
    public AudioSource[] bath;
    public AudioSource[] lepesHangok;
    public AudioSource hatterZene;
    /// <summary>
    /// Indexed by the private HANG constants below (yawn, slap, leg poke, belly poke, flush).
    /// </summary>
    public AudioSource[] egyebHangok;
    public Material nappaliMaterail;
    /// <summary>
    /// Two textures for the living-room material; a tap on the lamp collider swaps between index 0
    /// and index 1.
    /// </summary>
    public Texture[] nappaliVilagosSotetTexture;
    public Material[] haloszobaMaterailok;
    public Material[] haloszobaSOTETITESMaterailok;
    public Texture[] haloszobaVilagosSotetTexture;
    /// <summary>
    /// Name of the action waiting for the character to stand up, or empty when nothing is pending.
    /// FixedUpdate watches it and starts the matching step sequence; felAllEsAnim clears it.
    /// </summary>
    private string felAllasUtanLejatszandoAnimBoolja;
    /// <summary>
    /// Global music and effects switches read by every sound call. mikrofonIndit clears both
    /// without saving, and hangZeneVanEBoolokKiolvas reloads them from PlayerPrefs afterwards.
    /// </summary>
    public static bool vanZene = false;
    public static bool vanHang = false;
    public tk2dSlicedSprite moreGamesButton;
    public tk2dSlicedSprite fotoShareButton;
    public tk2dSlicedSprite mikrofonButton;
    public tk2dSlicedSprite skinUploderWindowButton;
    public tk2dSlicedSprite helpButton;
    /// <summary>
    /// True while help overlays are shown; FixedUpdate hides them on the next touch or click when
    /// no warning window exists.
    /// </summary>
    private bool helpFENT;
    /// <summary>
    /// Indices 0 to 5 are the per-room help screens, and indices szobakSzama and szobakSzama + 1
    /// are shared screens, so the array needs at least eight entries.
    /// </summary>
    public GameObject[] helpKepernyok;
    public ParticleSystem furdes;
    /// <summary>
    /// Counts bath steps spent over the body; bath sound and particles restart when it is 0, and it
    /// wraps back to 0 at 100.
    /// </summary>
    private int furdesHangSzamlalo;
    public Camera kamera;
    public tk2dTextMesh szobaNeveTextMesh;
    public tk2dTextMesh coinTextMesh;
    public tk2dTextMesh lvlTextMesh;
    public tk2dCameraAnchor settingsCameraAnchor;
    public tk2dSlicedSprite hangIcon;
    public tk2dSlicedSprite zeneIcon;
    public tk2dCameraAnchor fentiAdatokCameraAnchor;
    public tk2dSlicedSprite fentiAdatokGomb;
    public tk2dCameraAnchor nevMegadasaCameraAnchor;
    public tk2dSlicedSprite nevValtoztatasGomb;
    public tk2dTextMesh nevTextMesh;
    public tk2dCameraAnchor inappCameraAnchor;
    public tk2dSlicedSprite inappCOINGomb;

    public tk2dSlicedSprite jobbSzobaGomb;
    public tk2dSlicedSprite balSzobaGomb;
    public Camera guiCamera;
    public tk2dSlicedSprite jobbAlsoGomb;
    public tk2dSlicedSprite balAlsoGomb;
    public tk2dSlicedSprite shopGomb;
    public tk2dCameraAnchor shopCameraAnchor;
    public tk2dUIScrollableArea kiegScroll;
    public tk2dUIScrollableArea kajaScroll;
    public tk2dSlicedSprite mozgatottKaja;
    public tk2dSlicedSprite nagyXGomb;
    public tk2dCameraAnchor skinUploderCameraAnchor;
    public tk2dCameraAnchor minigameListaCameraAnchor;
    public tk2dCameraAnchor szobaListaCameraAnchor;

    public tk2dSlicedSprite minigameListaGomb;
    public tk2dSlicedSprite szobaListaGomb;
    public tk2dSlicedSprite karakterValsztoGomb;

    public tk2dCameraAnchor likeForSupriseCameraAnchor;
    public tk2dCameraAnchor getSupriseCameraAnchor;
    public tk2dSlicedSprite tapasztalatJelzoAlap;
    public tk2dTiledSprite tapasztalatJelzoCsik;
    /// <summary>
    /// Full width and height of the experience bar; fentiAdatokBeallit scales the fill strip's
    /// width from this length by the experience percentage.
    /// </summary>
    private int tapasztalatJelzoAlapHossz = 720;
    private int tapasztalatJelzoAlapMagassag = 70;
    public tk2dSlicedSprite mozgatottFurdes;
    /// <summary>
    /// Bath steps over the body since the last dirt decrement; once it exceeds furdesSzamlaloValt
    /// (15), one point of dirt is removed and it restarts.
    /// </summary>
    private int furdesSzamlalo;
    private int furdesSzamlaloValt = 15;

    /// <summary>
    /// Every animator and every character object receives the same commands in parallel loops, so
    /// all character variants stay in the same pose and position.
    /// </summary>
    public Animator[] animSOK;
    public GameObject[] karakterGameObjectSOK;
    /// <summary>
    /// Step counter of the animated walk between rooms: 0 means no walk, 1 to 100 are the walk
    /// steps, and at 100 the target room becomes current.
    /// </summary>
    private int szobaValtasSzamlalo;
    /// <summary>
    /// Destination room of the walk in progress.
    /// </summary>
    private int utonVanSzoba;

    /// <summary>
    /// Sprite names per accessory type (row) and slot (column), aligned with the first two indices
    /// of kiegeszitok; empty strings mark slots with no item.
    /// </summary>
    public string[,] kiegTipSpriteName = new string[,]{
     {"earphone","earphone_02","eyeglasses_01","eyeglasses_02","eyeglasses_03","hair_01","hair_02","helmet","helmet_02","helmet_03","helmet_04","helmet_05","helmet_06","crown" ,string.Empty,string.Empty,string.Empty,string.Empty},
     {"tie_01","tie_02","tie_03","tie_04","tie_05",  "tie_06"   ,string.Empty   ,string.Empty   ,string.Empty    ,string.Empty    ,string.Empty    ,string.Empty    ,string.Empty  ,string.Empty,string.Empty    ,string.Empty    ,string.Empty   ,string.Empty},
     {"hoody_01","hoody_02","jacket_01","jacket_02","jacket_03","jacket_04","jacket_05","shirt","shirt_02","shirt_03","shirt_04","shirt_05","shirt_06","shirt_07","shirt_08","shirt_09"   ,string.Empty  ,string.Empty},
     {"bracelet_01"  ,"bracelet_02","bracelet_03","bracelet_04","bracelet_05","bracelet_06",string.Empty      ,string.Empty ,string.Empty     ,string.Empty,string.Empty    ,string.Empty    ,string.Empty  ,string.Empty,string.Empty    ,string.Empty    ,string.Empty   ,string.Empty},
     {"trousers_01","trousers_02","trousers_03","trousers_04","trousers_05","trousers_06","underwear_01","underwear_02" ,string.Empty     ,string.Empty     ,string.Empty    ,string.Empty    ,string.Empty  ,string.Empty,string.Empty    ,string.Empty    ,string.Empty    ,string.Empty   },
     {"boots_01","boots_02","boots_03","boots_04","boots_05","boots_06","boots_07",string.Empty    ,string.Empty    ,string.Empty    ,string.Empty    ,string.Empty    ,string.Empty    ,string.Empty    ,string.Empty    ,string.Empty   ,string.Empty   ,string.Empty   },
     {"armor","armor_02","armor_03","armor_04","armor_05",  "armor_06"  ,  "armor_07"  ,string.Empty    ,string.Empty    ,string.Empty    ,string.Empty    ,string.Empty    ,string.Empty    ,string.Empty    ,string.Empty    ,string.Empty   ,string.Empty   ,string.Empty   },
     {"jacuzzi","robot","rocket","baskettball","cake","shower","plant_01","plant_02","fan","fruits","discoball","lamp","rug","curtain","spider_pet","creeper",string.Empty,string.Empty}
    };

    /// <summary>
    /// Number of rooms; the room constants below run from 0 to szobakSzama - 1, and the left and
    /// right room buttons step through them in that order.
    /// </summary>
    static int szobakSzama = 6;
    /// <summary>
    /// Display names shown in szobaNeveTextMesh and in the room list, indexed by room constant.
    /// </summary>
    string[] szobaNeve = { "garden", "bathroom", "living room", "playing room", "kitchen", "bedroom" };
    /// <summary>
    /// Names sent as analytics views, indexed by room constant.
    /// </summary>
    string[] szobaNeveA = { "Garden", "Bathroom", "LivingRoom", "PlayingRoom", "Kitchen", "Bedroom" };
    /// <summary>
    /// Multiplier applied to the experience given for feeding; it is recomputed from the level on
    /// load and saved under "tapasztalatSzorzo".
    /// </summary>
    public static int tapasztalatSzorzo = 1;

    /// <summary>
    /// Current coins. It is static so other scripts can change it through aktCoinModosult, which
    /// also saves it.
    /// </summary>
    public static int aktCoin;
    static int aktSzobaAzon;

    /// <summary>
    /// The character's needs, level and experience, shared through a static field and replaced
    /// whenever a character is created or loaded.
    /// </summary>
    public static Emberke emberke;

    /// <summary>
    /// Room roots indexed by room constant; tenylegesSzobaValtas keeps just the current one active.
    /// </summary>
    public GameObject[] szobaGameObject;
    /// <summary>
    /// Two doors per room: indices 2*room and 2*room + 1. szobaValtas picks one of each pair by
    /// walking direction.
    /// </summary>
    public GameObject[] ajtoGameObjectek;
    public GameObject furdoszobaAjto;
    public GameObject hazGameObject;

    /// <summary>
    /// Waypoints for the scripted walks: standing spot, bedside, toilet door and inside the toilet.
    /// The FixedUpdate counters interpolate between them linearly.
    /// </summary>
    Vector3 karakterAlapPos = new Vector3(0.0f, 0.0f, 0.0f);
    Vector3 karakterAgyMellettPos = new Vector3(1.5f, 0.0f, 6.0f);
    Vector3 karakterWcrePos = new Vector3(-1.5f, 0.0f, 9.0f);
    Vector3 karakterWcrePos2 = new Vector3(-2.2f, 0.0f, 12.0f);

    /// <summary>
    /// House position with the garden (room 0) centred. Room i is centred when x equals 16.7 - i *
    /// 7.96; for example, the kitchen (4) gives x = -15.14.
    /// </summary>
    Vector3 hazAlapPos = new Vector3(16.7f, -0.1f, 4.35f);
    float oldalraElmozdulasSzobaKozepKozott = 7.96f;
    /// <summary>
    /// Extra height added to the house while the garden is shown.
    /// </summary>
    private float kertSzobaMagassagKulonbseg = 0.4f;
    public GameObject[] butorokGameObject;

    /// <summary>
    /// Food row index taken from the name of the pressed food button, or -1 when no food is being
    /// dragged.
    /// </summary>
    private int hanyadikElem = -1;

    /// <summary>
    /// Animator flags that are switched off together before a new reaction and whenever boolTimer
    /// runs out. TiredBool, ListenBool, TalkBool, RunBool and BathBool are not in this list and are
    /// cleared separately.
    /// </summary>
    string[] animBoolok = new string[] { "Idle02Bool","Idle03Bool" ,"Idle04Bool" ,"Idle05Bool" ,"Idle06Bool" ,"Idle07Bool" ,"YawnBool" ,"NoBool" , "EatBool", "CryBool", "DekazikBool", "JobbLabPiszkalBool", "BalLabPiszkalBool", "LaughBool", "Torture01Bool", "Torture02Bool", "Torture03Bool", "Torture04Bool", "SleepWalkerBool", "BedTimeBool", "WalkBool", "FelkelBool", "InstantBedBool", "DoorOpeningBool", "WalkWcBool", "WalkWcAjtoUtanBool", "PissyBool", "WalkBeWcBool" };
    /// <summary>
    /// Steps left before the flags in animBoolok are cleared. Each reaction sets it, usually to
    /// boolTimerSzamol (100), and the stand-up logic in FixedUpdate also uses the value 50 as a
    /// trigger.
    /// </summary>
    private int boolTimer = -1;
    private int boolTimerSzamol = 100;

    public MoreGamesHelper mgh;
    /// <summary>
    /// Seasonal decoration objects and material sets; Awake picks one set by the current date.
    /// </summary>
    public GameObject xmasGardenThingsForMat;
    public GameObject[] xmasThings;
    public Material[] gardenMatNoXMAS;
    public Material[] gardenMatWithXMAS;
    public GameObject[] xmasOtherThingsForMat;
    public Material[] otherMatNoXMAS;
    public Material[] otherMatWithXMAS;

    /// <summary>
    /// Accessory type (row of kiegeszitok) being browsed in the shop.
    /// </summary>
    private int valasztottKiegTipusAzon;
    /// <summary>
    /// Slot of the last pressed shop item. The purchase confirmation lambdas read this field when
    /// the button is pressed, not when the window opened.
    /// </summary>
    private int hanyadikKiegeszito;
    /// <summary>
    /// Set when a food button is pressed. A drag only starts after the finger moves more than 20
    /// pixels up from elemHuzasahozLenyomTouchPos.
    /// </summary>
    private bool elemHuzasahozKeszul = false;
    private Vector2 elemHuzasahozLenyomTouchPos;
    private Vector3 karakterAktualisPos;
    private Vector3 hazCelPos;
    private Vector3 hazValtaskorIndultPos;
    private Vector3 hazAktualisPos;
    private Vector3 elerniPont;
    /// <summary>
    /// True while food or the sponge is being dragged; the room and bottom buttons ignore presses
    /// while it is set.
    /// </summary>
    private bool elemetHuzza = false;
    private Vector2 touchPos;
    /// <summary>
    /// True while a press that began on the scene is held, so tap sounds play just on its first
    /// step and the lamp toggle fires on release.
    /// </summary>
    private bool vanTouch = false;
    /// <summary>
    /// Steps since the last random idle reaction, compared against randomIdleMikor, which is
    /// re-drawn between 250 and 399 after each reaction.
    /// </summary>
    private int randomIdleSzamlalo;
    private int randomIdleMikor;
    /// <summary>
    /// Scratch values shared by the need catch-up methods; each one overwrites them before use.
    /// </summary>
    private DateTime segedDatum;
    private int segedInt;
    /// <summary>
    /// Current activity: one of the ALLAPOT constants.
    /// </summary>
    private int aktAllapot;
    /// <summary>
    /// Ensures the mood penalty for a head tap is applied once after Start.
    /// </summary>
    private bool pofonVoltMar;
    /// <summary>
    /// Room to return to after another scene, read from the "ideKellValtaniSzoba" key in Start and
    /// reset to -1 once used.
    /// </summary>
    private int ideKellValtaniSzoba = -1;
    private string gameId = "YOUR_UNITY_ADS_GAME_ID";

    /// <summary>
    /// Flags telling nagyXGombMegnyomasa which overlay is open, so the close button can unwind it.
    /// </summary>
    private bool kiegeszitoTipustValasztEppen = false;
    private bool kiegeszitokKozottValogatEppen = false;
    private bool inappozik = false;
    private bool szobatValasztEppen = false;
    private bool minigametValasztEppen = false;

    /// <summary>
    /// Activity values stored in aktAllapot and saved under "aktAllapot"; the same numbers are
    /// passed to elfogadjaEATevekenyseget to ask whether an activity is allowed.
    /// </summary>
    public const int ALLAPOTALAP = 0;
    public const int ALLAPOTALSZIK = 1;
    public const int ALLAPOTESZIK = 2;
    public const int ALLAPOTJATSZIK = 3;
    public const int ALLAPOTFURDIK = 4;
    public const int ALLAPOTWC = 5;
    /// <summary>
    /// Indices into egyebHangok.
    /// </summary>
    private const int asitasHANG = 0;
    private const int pofonHANG = 2;
    private const int labPiszkalHANG = 3;

    private const int HANG = 4;
    private const int hasPiszkalHANG = 5;
    private const int wcLehuzHANG = 6;

    /// <summary>
    /// Room indices. They also set the walking direction: a higher index is to the right.
    /// </summary>
    private const int FURDO = 1;
    private const int KERT = 0;
    private const int NAPPALI = 2;
    private const int GYEREK = 3;
    private const int KONYHA = 4;
    private const int HALO = 5;

    /// <summary>
    /// Accessory row that holds furniture; furniture is placed in the room rather than worn.
    /// </summary>
    private const int valasztottKiegBUTORAzon = 7;
    /// <summary>
    /// Mood below this value makes the character cry.
    /// </summary>
    private const int sirasHatar = 10;

    /// <summary>
    /// True while the needs panel opened by adatokGombLekezel is shown.
    /// </summary>
    private bool adatokatMutat = false;

    //EMBERKE
    private int ehsegPluszPercben = 3;
    /// <summary>
    /// Minutes per one-point step for each need (hunger, mood, fatigue while awake, dirt, toilet).
    /// faradtsagMinuszPercben is the rest rate while asleep: 0.05 minutes, so one point every 3
    /// seconds.
    /// </summary>
    private int kedvMinuszPercben = 2;
    private int faradtsagPluszPercben = 12;
    private int koszPluszPercben = 2;
    private int wcPluszPercben = 3;
    private double faradtsagMinuszPercben = 0.05f;

    //ara,min lvl,nem-fogyaszt/igen-
    private static int[,,] kiegeszitok = {
    {{49,1,0},{49,1,0},{49,1,0},{99,2,0},{99,3,0},{99,4,0},{129,5,0},{139,6,0},{179,7,0},{219,8,0},{229,9,0},{259,10,0},{299,11,0},{0,1,0},{-1,-1,-1},{-1,-1,-1},{-1,-1,-1},{-1,-1,-1}},
    {{ 19,1,0},{ 19,1,0},{ 19,1,0},{ 29,2,0},{ 29,3,0},{ 39,4,0}   ,{-1,-1,-1}    ,{-1,-1,-1}    ,{-1,-1,-1}    ,{-1,-1,-1}    ,{-1,-1,-1}    ,{-1,-1,-1}    ,{-1,-1,-1}   ,{-1,-1,-1},{-1,-1,-1}    ,{-1,-1,-1}    ,{-1,-1,-1}    ,{-1,-1,-1}},
    { {69,1,0}  ,{89,1,0},{119,1,0},{139,2,0},{149,3,0}  ,{179,4,0}  ,{199,5,0}    ,  {199,6,0}   ,{249,7,0}    ,{249,8,0}    ,{319,9,0}    ,{329,10,0}   ,{490,11,0}  ,{590,12,0},  {590,13,0},    {590,14,0}    ,{-1,-1,-1}    ,{-1,-1,-1}},
    { {19,1,0}  ,{39,1,0},{ 39,1,0},{ 39,2,0}, { 59,3,0}, { 59,4,0}  ,{-1,-1,-1}    ,   {-1,-1,-1} ,  {-1,-1,-1}   ,  {-1,-1,-1}   ,   {-1,-1,-1}  ,  {-1,-1,-1}   ,  {-1,-1,-1}  ,{-1,-1,-1}  ,  {-1,-1,-1}  ,    {-1,-1,-1}    ,{-1,-1,-1}    ,{-1,-1,-1}},
    {{119,1,0}  ,{139,1,0},{159,1,0},{159,2,0},{259,3,0},{369,4,0}  ,{490,5,0}    , {590,6,0}    ,{-1,-1,-1}    ,{-1,-1,-1}    ,{-1,-1,-1}    ,{-1,-1,-1}    ,{-1,-1,-1}    ,{-1,-1,-1}  ,{-1,-1,-1}  ,  {-1,-1,-1}    ,{-1,-1,-1}    ,{-1,-1,-1}},
    { {59,1,0}  ,{59,1,0}, { 59,1,0},{ 99,2,0},{159,3,0}   ,{199,4,0}  ,{219,5,0}   ,  {-1,-1,-1}     ,{-1,-1,-1}   ,    {-1,-1,-1}   ,   {-1,-1,-1}  ,    {-1,-1,-1}    ,{-1,-1,-1}  ,{-1,-1,-1}    ,{-1,-1,-1}  ,    {-1,-1,-1}    ,{-1,-1,-1}    ,{-1,-1,-1}},
    {{1999,1,0},{1499,1,0},{1499,1,0},{1499,2,0},{1499,3,0} ,{1499,4,0},{1499,5,0}   ,  {-1,-1,-1}    ,{-1,-1,-1}     ,{-1,-1,-1}    ,{-1,-1,-1}   ,{-1,-1,-1}   ,{-1,-1,-1}    ,{-1,-1,-1}   ,{-1,-1,-1}   ,{-1,-1,-1}   ,{-1,-1,-1}    ,{-1,-1,-1}},
    {{859,1,0} ,{459,1,0}, {199,1,0}, {399,2,0},{459,3,0}, {659,4,0}, {349,5,0}   , {399,6,0}    ,{459,7,0}     ,{199,8,0}     ,{659,9,0}    ,{399,10,0}   ,{459,11,0}   ,{599,12,0}  ,{899,13,0}  ,{999,14,0}  ,{-1,-1,-1}   ,{-1,-1,-1} }
    };

    //ARA, HOZZAADOTT EHSEG,KEDV,WC,FARADTSAG
    private static int[,] kajak = {
    { 2,   -1,    0,   10,     0},
    { 5,    -5,   5,    5,     0},
    { 9,    -10,  5,    5,     0},
    {19,    -20,  0,    10,    1},
    {29,    -35,  0,    25,    2},
    {49,    -50,  10,   20,    5},
    {59,    -55,  15,   15,    5},
    {79,    -75,  5,    10,    1},
    {99,    -100, 10,   20,   10},
    {39,    -20,  20,    0,   -1},
    {49,    -35,  40,    5,   -1},
    {79,    -50,  20,    30,  -60}
    };

    /// <summary>
    /// Fills the third column (owned flag) of kiegeszitok from the keys "k{type}_{slot}", for
    /// example "k0_13", over all 8 types and 18 slots. A missing key reads as 0, so slots marked -1
    /// also end up with 0 in that column. Purchases in kiegeszitoGombLekezel write the same keys.
    /// </summary>
    private void kiegeszitoketMelyiketVetteMegBetoltese()
    {

        for (int i = 0; i < 8; i++)
        {
            for (int j = 0; j < 18; j++)
            {
                kiegeszitok[i, j, 2] = PlayerPrefs.GetInt("k" + i + "_" + j, 0);

            }
        }
    }

    /// <summary>
    /// Opens the skin upload window after hiding the rest of the interface.
    /// </summary>
    public void skinUploderWindowButtonClick()
    {
        mindentLecsupaszit();
        skinUploderCameraAnchor.gameObject.SetActive(true);
    }

    /// <summary>
    /// Closes the skin upload window by rebuilding the current room at once; the false argument
    /// skips the walk animation.
    /// </summary>
    public void skinUploderWindowEltuntet()
    {
        mindentLecsupaszit();
        szobaValtas(aktSzobaAzon, false);
    }

    /// <summary>
    /// Starts a new character with the given id in the living room, with 100 coins, the base state
    /// and an experience multiplier of 1, and saves all three values.
    /// </summary>
    private void emberkeLetrehozasa(int karakterAzonositoja)
    {

        emberke = new Emberke();
        emberke.alapBeallitas(karakterAzonositoja);
        szobaValtas(NAPPALI, false);
        aktCoin = 100;
        coinKiirasFrissit();
        PlayerPrefs.SetInt("aktCoin", aktCoin);

        allapotValtas(ALLAPOTALAP);
        PlayerPrefs.SetInt("aktAllapot", aktAllapot);
        tapasztalatSzorzo = 1;
        PlayerPrefs.SetInt("tapasztalatSzorzo", tapasztalatSzorzo);
    }

    /// <summary>
    /// Restores the saved character. A sleeping character goes straight to the bedroom; any other
    /// saved state is reset to the base state in the living room. The multiplier grows by one every
    /// four levels above 3: level 3 gives 1, level 7 gives 1 + 7/4 = 2, and level 8 gives 3.
    /// </summary>
    private void emberkeBetoltese()
    {

        emberke = new Emberke();
        emberke.lementettBeallitas();
        aktCoin = PlayerPrefs.GetInt("aktCoin", 100);
        aktAllapot = PlayerPrefs.GetInt("aktAllapot", ALLAPOTALAP);
        if (aktAllapot == ALLAPOTALSZIK)
        {

            szobaValtas(HALO, false);
        }
        else
        {
            allapotValtas(ALLAPOTALAP);
            szobaValtas(NAPPALI, false);
        }

        tapasztalatSzorzo = 1;
        if (emberke.level > 3)
        {
            tapasztalatSzorzo = 1 + (emberke.level / 4);
        }
        PlayerPrefs.SetInt("tapasztalatSzorzo", tapasztalatSzorzo);


    }

    /// <summary>
    /// Feeds the food at row hanyadikKaja of kajak, whose columns are price, then changes to
    /// hunger, mood, toilet and fatigue. Row 3, for example, costs 19 coins and applies -20 hunger,
    /// 0 mood, +10 toilet and +1 fatigue, each stamped with the current time. If coins are short,
    /// the in-app purchase window opens instead.
    /// </summary>
    private void emberkeEtetese(int hanyadikKaja)
    {
        // With -1, the next FixedUpdate that shows a bubble drops its oldest line at once, because
        // the countdown is already at or below zero.
        fejeFoleTextSzamlal = -1;
        if (aktCoin < kajak[hanyadikKaja, 0]) {
                inappotFeldoboGombLekezelese();

        }
        else {
            emberke.ehez(kajak[hanyadikKaja, 1], DateTime.Now);
            emberke.jatszik(kajak[hanyadikKaja, 2], DateTime.Now);
            emberke.wczhetnek(kajak[hanyadikKaja, 3], DateTime.Now);
            emberke.farad(kajak[hanyadikKaja, 4], DateTime.Now);
            if (vanHang) {
                eat[UnityEngine.Random.Range(0, eat.Length)].Play();
            }


            // Rows 9 to 11 also give one experience point times the multiplier.
            if (hanyadikKaja > 8) {
                emberke.tapasztalatSzerzes(1 * tapasztalatSzorzo);
                coinKiirasFrissit();
            }
            // Coins are deducted and saved after the effects are applied.
            aktCoinModosult(aktCoin - kajak[hanyadikKaja, 0]);
            coinKiirasFrissit();
            // Queues the eating animation; FixedUpdate plays it once the stand-up logic resolves.
            felAllasUtanLejatszandoAnimBoolja = "EatBool";
        }
    }

    /// <summary>
    /// Sets and saves the coin count in one call. It is static so scripts without a reference to
    /// this object can award coins.
    /// </summary>
    public static void aktCoinModosult(int ujCoin)
    {
        aktCoin = ujCoin;
        PlayerPrefs.SetInt("aktCoin", aktCoin);
    }

    public void coinKiirasFrissit()
    {
        coinTextMesh.text = aktCoin + string.Empty;
    }

    /// <summary>
    /// A stored -1 means the setting was never saved, so both sound and music default to on at
    /// first launch. When sound is on, the "click" resource is attached to every tk2dUISoundItem
    /// under the GUI camera, including inactive ones; when off, it is removed.
    /// </summary>
    private void hangZeneVanEBoolokKiolvas()
    {
        if (PlayerPrefs.GetInt("vanHang", -1) == -1)
        {
            PlayerPrefs.SetInt("vanHang", 1);
        }
        if (PlayerPrefs.GetInt("vanZene", -1) == -1)
        {
            PlayerPrefs.SetInt("vanZene", 1);
        }
        vanHang = PlayerPrefs.GetInt("vanHang", 0) == 1 ? true : false;
        vanZene = PlayerPrefs.GetInt("vanZene", 0) == 1 ? true : false;

        if (vanHang)
        {
            AudioClip clicked = (AudioClip)Resources.Load("click");
            foreach (tk2dUISoundItem l in guiCamera.GetComponentsInChildren<tk2dUISoundItem>(true))
            {
                l.clickButtonSound = clicked;
                // OnEnable and OnDisable are called by hand so each item re-registers with the new
                // clip without being toggled.
                l.OnEnable();

            }
        }
        else
        {
            foreach (tk2dUISoundItem l in guiCamera.GetComponentsInChildren<tk2dUISoundItem>(true))
            {
                l.OnDisable();
                l.clickButtonSound = null;

            }

        }
    }

    /// <summary>
    /// Shows the current room's help plus both shared screens.
    /// </summary>
    public void helpButtonClick()
    {
        helpFENT = true;
        helpKepernyok[aktSzobaAzon].SetActive(true);
        helpKepernyok[szobakSzama].SetActive(true);
        helpKepernyok[szobakSzama + 1].SetActive(true);

    }

    /// <summary>
    /// Automatic help shows the second shared screen in the living room alone; the first shared
    /// screen and the room screen appear in every room.
    /// </summary>
    public void autoHelpFEL()
    {
        helpFENT = true;
        if (aktSzobaAzon == NAPPALI)
        {

            helpKepernyok[szobakSzama + 1].SetActive(true);
        }
        helpKepernyok[szobakSzama].SetActive(true);
        helpKepernyok[aktSzobaAzon].SetActive(true);

    }

    /// <summary>
    /// Hides every help screen, whatever the array length.
    /// </summary>
    public void helpetLE()
    {
        helpFENT = false;
        for (int i = 0; i < helpKepernyok.Length; i++)
        {
            helpKepernyok[i].SetActive(false);

        }
    }

    /// <summary>
    /// Reads 10 samples from a looping 5-second microphone clip, starting 11 samples behind the
    /// write position, and keeps the largest squared sample in levelMax. It returns early while
    /// fewer than 11 samples have been recorded.
    /// </summary>
    private int micPosition;
    private float levelMax = 0;
    private AudioClip ac;
    float[] waveData;
    private void micstart()
    {

        waveData = new float[10];
        ac = Microphone.Start(null, true, 5, 44100);
    }

    private void mic()
    {

        micPosition = Microphone.GetPosition(null) - 11;

        if (micPosition < 0) { return; }
        ac.GetData(waveData, micPosition);
        levelMax = 0;
        for (int i = 0; i < 10; i++)
        {
            float wavePeak = waveData[i] * waveData[i];
            if (levelMax < wavePeak)
            {
                levelMax = wavePeak;
            }
        }
    }
    string BoneyName;
    /// <summary>
    /// Starts a 5-second, non-looping recording into this object's AudioSource and sets a 500-step
    /// counter. FixedUpdate plays the recording back at step 250 and ends at 0. Music and effects
    /// are switched off in memory for the duration.
    /// </summary>
    private void mikrofonIndit()
    {
        mindentLecsupaszit();
        mikrofonSzamlalo = 500;
        mikrofonBe = true;
        vanZene = false;
        hatterZene.Stop();
        vanHang = false;
        GetComponent<AudioSource>().clip = Microphone.Start(null, false, 5, 44100);

        // All reaction flags are cleared so the listening pose is not mixed with another
        // animation.
        for (int i = 0; i < animBoolok.Length; i++)
        {

            for (int j = 0; j < animSOK.Length; j++)
            {

                animSOK[j].SetBool(animBoolok[i], false);
            }
        }
        for (int j = 0; j < animSOK.Length; j++)
        {

            animSOK[j].SetBool("TiredBool", false);
            animSOK[j].SetBool("ListenBool", true);
            boolTimer = 250;
            animSOK[j].SetBool("TalkBool", false);
        }
    }

    private bool showFacebookPopUp = false;
    /// <summary>
    /// Scene entry. It initialises Facebook, hides the gift windows and keeps the screen awake. It
    /// then migrates, restores the speech bubble and sound settings, loads or creates the
    /// character, places owned furniture, and decides whether the gift box or the crown reward is
    /// shown.
    /// </summary>
    void Start () {
       FB.Init(SetInit, null);
        likeForSupriseCameraAnchor.gameObject.SetActive(false);
        getSupriseCameraAnchor.gameObject.SetActive(false);
        Screen.sleepTimeout = SleepTimeout.NeverSleep;


        helpetLE();
        // A saved character whose save-slot id was never written (1000 is the read default) is
        // marked as slot 0 and saved to that slot.
        if (PlayerPrefs.GetInt("vanEmberke",0)==1 &&PlayerPrefs.GetInt("aktualisJsonAzon",1000) == 1000)
        {
            PlayerPrefs.SetInt("slotUnlock0", 1);
            PlayerPrefs.SetInt("aktualisJsonAzon", 0);
            emberkeJsonOdaVIssza.aktualisatElment(PlayerPrefs.GetInt("aktualisJsonAzon",0));
        }
        felallAnimElottBool = false;
        felAllasUtanLejatszandoAnimBoolja = string.Empty;
        nevMegadasaCameraAnchor.gameObject.SetActive(false);
        BoneyName = PlayerPrefs.GetString("BoneyName", string.Empty);
        nevTextMesh.text = BoneyName;
        // All bubble lines start empty; the bubble is hidden until a line is posted.
        fejeFoleString = new string[fejefoleStringHossz];
        for (int i = 0; i < fejefoleStringHossz; i++)
        {
            fejeFoleString[i] = string.Empty;
        }
        fejeFoleBuborekSlicedSprite.gameObject.SetActive(false);

        hangZeneVanEBoolokKiolvas();

        if (vanZene)
        {
            hatterZene.Play();
        }

        Physics.gravity = new Vector3(0, -9.81F, 0.0f);

        inappozik = false;
        szobaValtasSzamlalo = 0;
        pofonVoltMar = false;
        elemetHuzza = false;
        elemHuzasahozKeszul = false;
        randomIdleSzamlalo = 0;
        // Range with int bounds excludes the upper bound, so the first idle reaction comes after
        // 250 to 399 steps.
        randomIdleMikor = UnityEngine.Random.Range(250, 400);

        // A crown reward recorded under "crown" marks the crown (type 0, slot 13) as owned before
        // the owned flags are loaded.
        if (PlayerPrefs.GetInt("crown", 0) == 1)
        {
            PlayerPrefs.SetInt("k0_13", 1);
        }
        kiegeszitoketMelyiketVetteMegBetoltese();
        adatokatMutat = false;
        if (PlayerPrefs.GetInt("vanEmberke", 0) == 1)
        {


            emberkeBetoltese();
            emberke.aktAdatokKiirasa();
            // Returns to the room saved before another scene was loaded, unless the character is
            // asleep; the key is then reset so a later Start ignores it.
            ideKellValtaniSzoba = PlayerPrefs.GetInt("ideKellValtaniSzoba", -1);
            if (ideKellValtaniSzoba != -1)
            {
                if (aktAllapot != ALLAPOTALSZIK)
                {
                    szobaValtas(ideKellValtaniSzoba, false);
                    ideKellValtaniSzoba = -1;
                    PlayerPrefs.SetInt("ideKellValtaniSzoba", -1);
                }

            }
            // A sleeping character is put in bed at once: the instant-bed flag is set on all
            // animators and the characters are placed at the bedside facing forward.
            if (aktAllapot == ALLAPOTALSZIK)
            {

                for (int j = 0; j < animSOK.Length; j++)
                {

                    animSOK[j].SetBool("InstantBedBool", true);
                }
                for (int i = 0; i < karakterGameObjectSOK.Length; i++)
                {

                    karakterGameObjectSOK[i].transform.position = karakterAgyMellettPos;
                    karakterGameObjectSOK[i].transform.rotation = Quaternion.Euler(0, 0, 0);
                }
                boolTimer = 20;
            }
            kegSc.kiegeszitoketFrissit();
            haJarNekiAkorKapAjandekXPt();
        }
        else
        {

            emberkeLetrehozasa(2);
            kegSc.kiegeszitoketFrissit();
            emberke.aktAdatokKiirasa();
            PlayerPrefs.SetInt("slotUnlock0", 1);
            PlayerPrefs.SetInt("aktualisJsonAzon", 0);
            emberkeJsonOdaVIssza.aktualisatElment(PlayerPrefs.GetInt("aktualisJsonAzon", 0));
        }
        // Every furniture slot with a price is shown or hidden according to its owned flag.
        for (int i = 0; i < 18; i++)
        {
            if (kiegeszitok[valasztottKiegBUTORAzon, i, 0] != -1)
            {
                teddLeAButort(valasztottKiegBUTORAzon, i);
            }
        }
        // showSceneInSession is static, so the "became active" view and the Facebook prompt are
        // sent on the first Start of a session and a plain room view on later ones.
        if (!showSceneInSession)
        {
            PelreVelAnalytics.SendView("AppDidBecomeActive " + szobaNeveA[aktSzobaAzon]);
            showFacebookPopUp = true;
        }
        else
        {
            PelreVelAnalytics.SendView(szobaNeveA[aktSzobaAzon]);
        }
        // A pending like reward (set when the player went to like the page) is granted without
        // checking, and the gift box is hidden; otherwise the box shows until the crown reward has
        // been given.
        if (PlayerPrefs.GetInt("likeEllenorzesKell",0)==1)
        {
            giftboxGO.SetActive(false);
            UnityEngine.Debug.Log("AAAAAAA likeellenorzes " + PlayerPrefs.GetInt("likeEllenorzesKell", 0));
            getSupriseNoCheckLikes();
        } else 
        if (PlayerPrefs.GetInt("crown", 0) == 0)
        {
            giftboxGO.SetActive(true);
        }
        else
        {
            giftboxGO.SetActive(false);
        }
        showSceneInSession = true;
    }

    private static bool showSceneInSession = false;


    /// <summary>
    /// Coroutine run after a Facebook login. It requests the user's picture from the Graph API with
    /// the access token, waits for the download, applies the image with point filtering to the
    /// profile-picture material, and cancels the pending login prompt.
    /// </summary>
    IEnumerator OnLoggedIn()
    {
        Debug.Log("Logged in. ID: " + FB.UserId);
        settingsCameraAnchor.transform.Find("Sliced Sprite11/Sprite fbloginout/TextMesh").GetComponent<tk2dTextMesh>().text = "Logout from facebook";

        string url = "https://graph.facebook.com/" + FB.UserId + "/picture";
       url += "?access_token=" + FB.AccessToken;
        WWW www = new WWW(url);

        yield return www;
        profilePic = www.texture;
        profilePic.filterMode = FilterMode.Point;
        Debug.Log(profilePic);
        profilePicMaterial.mainTexture = profilePic;
        showFacebookPopUp = false;
    }

    /// <summary>
    /// Callback from FB.Init. It enables this component and, for a user who is already logged in,
    /// loads the profile picture; otherwise it sets the login label and the anonymous picture.
    /// </summary>
    void SetInit()
    {
        Debug.Log("SetInit");
        enabled = true; // "enabled" is a property inherited from MonoBehaviour
        if (FB.IsLoggedIn)
        {
            Debug.Log("Already logged in");
            StartCoroutine(OnLoggedIn());
        }
        else
        {
            settingsCameraAnchor.transform.Find("Sliced Sprite11/Sprite fbloginout/TextMesh").GetComponent<tk2dTextMesh>().text = "Login with facebook";
            profilePicMaterial.mainTexture = profileAnonim;
        }
    }

    /// <summary>
    /// Toggles the Facebook login. The label changes at once and LoginCallback corrects it if the
    /// login does not complete.
    /// </summary>
    public void loginlogout()
    {
        Debug.Log("log in click");
        if (!FB.IsLoggedIn)
        {
            Debug.Log("login");
            FB.Login("publish_actions,public_profile,user_photos", LoginCallback);
            settingsCameraAnchor.transform.Find("Sliced Sprite11/Sprite fbloginout/TextMesh").GetComponent<tk2dTextMesh>().text = "Logout from facebook";
        }
        else
        {
            Debug.Log("logout");
            FB.Logout();
            settingsCameraAnchor.transform.Find("Sliced Sprite11/Sprite fbloginout/TextMesh").GetComponent<tk2dTextMesh>().text = "Login with facebook";
            profilePicMaterial.mainTexture = profileAnonim;
        }

    }

    /// <summary>
    /// Runs after a login attempt; loads the profile picture on success and restores the login
    /// label otherwise.
    /// </summary>
    void LoginCallback(FBResult result)
    {
        Debug.Log("LoginCallback");
        if (FB.IsLoggedIn)
        {

            settingsCameraAnchor.transform.Find("Sliced Sprite11/Sprite fbloginout/TextMesh").GetComponent<tk2dTextMesh>().text = "Logout from facebook";
            StartCoroutine(OnLoggedIn());
        }
        else
        {

            settingsCameraAnchor.transform.Find("Sliced Sprite11/Sprite fbloginout/TextMesh").GetComponent<tk2dTextMesh>().text = "Login with facebook";

        }

    }
    Texture2D profilePic;
    public Texture2D profileAnonim;
    /// <summary>
    /// Prepares the bedtime walk: it hides the buttons, turns the characters to 35 degrees and
    /// queues SleepWalkerBool. The walk itself starts in FixedUpdate, which sets lefekvesSzamlalo
    /// to 1 once the stand-up logic resolves.
    /// </summary>
    void menjLefekudni()
    {
        balAlsoGomb.gameObject.SetActive(false);
        jobbAlsoGomb.gameObject.SetActive(false);
        shopGomb.gameObject.SetActive(false);
        balSzobaGomb.gameObject.SetActive(false);
        moreGamesButton.gameObject.SetActive(false);
        minigameListaGomb.gameObject.SetActive(false);
        szobaListaGomb.gameObject.SetActive(false);
        karakterValsztoGomb.gameObject.SetActive(false);
        helpButton.gameObject.SetActive(false);
        mikrofonButton.gameObject.SetActive(false);
        skinUploderWindowButton.gameObject.SetActive(false);
        felAllasUtanLejatszandoAnimBoolja = "SleepWalkerBool";
        for (int i = 0; i < karakterGameObjectSOK.Length; i++)
        {

            karakterGameObjectSOK[i].transform.rotation = Quaternion.Euler(0, 35, 0);
        }
    }

    /// <summary>
    /// Step counters for the scripted sequences. 0 means idle; setting one to 1 starts its
    /// sequence, and FixedUpdate advances it once per step until it resets itself.
    /// </summary>
    int lefekvesSzamlalo;
    int felkelesSzamlalo;
    int wcreSzamlalo;
    int vizSzamlalo;
    int mikrofonSzamlalo;

    /// <summary>
    /// Starts the wake-up sequence directly, with no queued action: FelkelBool on all animators,
    /// boolTimer at 100 and the wake counter at 1.
    /// </summary>
    void keljFel()
    {
        skinUploderWindowButton.gameObject.SetActive(false);
        balAlsoGomb.gameObject.SetActive(false);
        for (int j = 0; j < animSOK.Length; j++)
        {

            animSOK[j].SetBool("FelkelBool", true);
        }
        boolTimer = boolTimerSzamol;
        felkelesSzamlalo = 1;
    }

    /// <summary>
    /// Queues the toilet walk and sets the toilet state at once, so taps on the body and the bath
    /// no longer react; the walk counter starts once the stand-up logic resolves.
    /// </summary>
    void menjWcre()
    {
        UnityEngine.Debug.Log("menj Wcre .... ");
        skinUploderWindowButton.gameObject.SetActive(false);
        balAlsoGomb.gameObject.SetActive(false);
        jobbAlsoGomb.gameObject.SetActive(false);
        shopGomb.gameObject.SetActive(false);
        balSzobaGomb.gameObject.SetActive(false);
        jobbSzobaGomb.gameObject.SetActive(false);
        minigameListaGomb.gameObject.SetActive(false);
        szobaListaGomb.gameObject.SetActive(false);
        karakterValsztoGomb.gameObject.SetActive(false);
        felAllasUtanLejatszandoAnimBoolja = "WalkWcBool";
        for (int i = 0; i < karakterGameObjectSOK.Length; i++)
        {

            karakterGameObjectSOK[i].transform.rotation = Quaternion.Euler(0, 345, 0);
        }
        aktAllapot = ALLAPOTWC;

    }

    /// <summary>
    /// Posts a line to the bubble queue, or drops the oldest line when given an empty string.
    /// Starting from the last slot, the line is placed after the newest non-empty entry. If the
    /// queue is full, it shifts left and the new line goes last. If the queue is empty, the line
    /// goes to slot 0. For example, with lines in slots 0 and 1, a new line lands in slot 2. Each
    /// call restarts the fade countdown at 100.
    /// </summary>
    public static void fejeFoleStringBeirasa(string sor)
    {
        if (sor == string.Empty)
        {
            for (int i = 0; i < (fejefoleStringHossz - 1); i++)
            {
                fejeFoleString[i] = fejeFoleString[i + 1];
            }
            fejeFoleString[(fejefoleStringHossz - 1)] = string.Empty;

        }
        else
        {
            bool sorBe = false;
            for (int i = (fejefoleStringHossz - 1); i > -1 && !sorBe; i--)
            {
                if (fejeFoleString[i] != string.Empty)
                {
                    if (i == (fejefoleStringHossz - 1))
                    {
                        for (int j = 0; j < i; j++)
                        {
                            fejeFoleString[j] = fejeFoleString[j + 1];
                        }
                        fejeFoleString[i] = sor;
                    }
                    else
                    {
                        fejeFoleString[i + 1] = sor;
                    }
                    sorBe = true;
                }
                else
                {
                    if (i == 0)
                    {
                        fejeFoleString[i] = sor;
                    }

                }
            }
        }

        fejeFoleTextSzamlal = fejeFoleTextVissza;

    }

    /// <summary>
    /// Clears all reaction, listen and talk flags, then sets the queued action's flag for
    /// boolTimerSzamol steps and clears the queue, so the same action does not start twice.
    /// </summary>
    private void felAllEsAnim()
    {
        for (int i = 0; i < animBoolok.Length; i++)
        {

            for (int j = 0; j < animSOK.Length; j++)
            {

                animSOK[j].SetBool(animBoolok[i], false);
            }
        }
        for (int j = 0; j < animSOK.Length; j++)
        {

            animSOK[j].SetBool("ListenBool", false);
            animSOK[j].SetBool("TalkBool", false);
            animSOK[j].SetBool(felAllasUtanLejatszandoAnimBoolja, true);
            // Assigned inside the loop, but the value is the same for every animator.
            boolTimer = boolTimerSzamol;
        }
        felAllasUtanLejatszandoAnimBoolja = string.Empty;
        felallAnimElottBool = false;
    }
    /// <summary>
    /// Per-frame work here just decides whether the "watch an ad" button shows in the open in-app
    /// window: it needs an ad watched more than 24 hours ago and an ad ready to play.
    /// </summary>
    void Update () {
        if (inappozik)


        {

            // The default date lies in the past, so the ad button can appear before any ad has
            // been watched.
            if (DateTime.Parse(PlayerPrefs.GetString("lastAdTime", "2015-01-01")) < (DateTime.Now.Subtract(TimeSpan.FromHours(24))))
            {
                if (Advertisement.IsReady())

                {
                    inappCameraAnchor.transform.Find("reklam").gameObject.SetActive(true);
                }
                else
                {
                    inappCameraAnchor.transform.Find("reklam").gameObject.SetActive(false);
                }
            }
            else
            {
                inappCameraAnchor.transform.Find("reklam").gameObject.SetActive(false);
            }
        }
      
    }
    int napiVisszateresertCoinInt;
    bool napiVisszateresertCoinBool= false;
    Transform go;
    /// <summary>
    /// Fixed-step game loop. In order, it handles the daily return reward, help dismissal, the
    /// Facebook prompt, microphone playback, queued stand-up actions, rating and name prompts, the
    /// bubble fade, the animation timer, random idles and the water effect. It then runs the room,
    /// bed, wake and toilet sequences, taps, need catch-up, and food and bath dragging. Several
    /// popups check the same tags so two windows do not open at once.
    /// </summary>
    void FixedUpdate()
    {
        // The daily flag is set by haJarNekiAkorKapAjandekXPt. The reward waits over 200 steps and
        // until no other window, crown reward or name entry is open.
        if (napiVisszateresertCoinBool)
        {
            napiVisszateresertCoinInt++;
        }
        if (napiVisszateresertCoinBool 
            && napiVisszateresertCoinInt > 200 
            &&Advertisement.isInitialized && !showCrownSuprise 
            && PlayerPrefs.GetInt("likeEllenorzesKell",0)!=1
            && GameObject.FindGameObjectWithTag("warningwindow") == null 
            && GameObject.FindGameObjectWithTag("rateuswindow") == null 
            && !nevMegadasaCameraAnchor.gameObject.activeSelf
            && GameObject.FindGameObjectWithTag("cancelButtonWARNING") == null )
        {
            UnityEngine.Debug.Log("napiVisszateresertCoin " + Advertisement.IsReady());
            napiVisszateresertCoinInt = 0;
            napiVisszateresertCoinBool =false;
            // The base reward of 20 coins is given before the ad offer; a finished ad adds another
            // 20.
            aktCoinModosult(aktCoin + 20);
            coinKiirasFrissit();
            if (Advertisement.IsReady())
            {
                new WarningWindow("Thank you for coming back.\nIf you watch the advertisement, you will get 2x bonus coins.", () =>
                {
                    ShowOptions options = new ShowOptions();
                    options.resultCallback = result =>
                    {
                        if (result == ShowResult.Finished)
                        {
                            aktCoinModosult(aktCoin + 20);
                            coinKiirasFrissit();
                        }
                    };

                    Advertisement.Show(null, options);
                }, "Watch AD");

            }
            else
            {
                new WarningWindow("Thank you for coming back.\nYour reward is 20 coins!");
            }
        }

        // Any touch or mouse press closes help, but not while a warning window is up.
        if (helpFENT && GameObject.FindGameObjectWithTag("warningwindow") == null)
        {
            if (Input.touchCount > 0 || Input.GetMouseButton(0))
            {
                helpetLE();

            }
        }
        // The login prompt is shown once, when nothing else is on screen and Facebook is
        // initialised; for a logged-in user the flag is just cleared.
        if(showFacebookPopUp && 
            !showCrownSuprise && 
            PlayerPrefs.GetInt("likeEllenorzesKell",0)!=1
            && GameObject.FindGameObjectWithTag("warningwindow") == null 
            && GameObject.FindGameObjectWithTag("rateuswindow") == null 
            && !nevMegadasaCameraAnchor.gameObject.activeSelf
            && GameObject.FindGameObjectWithTag("cancelButtonWARNING") == null
            && FB.IsInitialized)
        {
            UnityEngine.Debug.Log("login for picture ");
            if (!FB.IsLoggedIn)
            {
                new WarningWindow("You can hang your Facebook profile picture on the wall!", () =>
                {
                    loginlogout();
                }, "Login");

            }
            showFacebookPopUp = false;
        }
        // Recording runs from 500 down to 251. At 250 the clip plays with the talk pose, and at 0
        // the microphone stops, the room is rebuilt and the saved sound settings come back.
        if (mikrofonBe)
        {
            if (mikrofonSzamlalo>0)
            {
                mikrofonSzamlalo--;
                if (mikrofonSzamlalo == 250)
                {
                    GetComponent<AudioSource>().Play();
                    for (int i = 0; i < animBoolok.Length; i++)
                    {

                        for (int j = 0; j < animSOK.Length; j++)
                        {

                            animSOK[j].SetBool(animBoolok[i], false);
                        }
                    }
                    for (int j = 0; j < animSOK.Length; j++)
                    {

                        animSOK[j].SetBool("TalkBool", true);
                        boolTimer = 500;
                        animSOK[j].SetBool("ListenBool", false);
                    }
                }
                if (mikrofonSzamlalo == 0)
                {
                    Microphone.End(null);
                    mikrofonBe = false;

                    szobaValtas(aktSzobaAzon);
                    for (int j = 0; j < animSOK.Length; j++)
                    {

                        animSOK[j].SetBool("TalkBool", false);
                        animSOK[j].SetBool("ListenBool", false);
                    }
                    hangZeneVanEBoolokKiolvas();
                    if (vanZene)
                    {
                        hatterZene.Play();
                    }
                }
            }
        }

        // Queued actions wait for the tired pose to end. If the character is tired, boolTimer is
        // set to 200 and the action fires when it counts down to 50, 150 steps later. Otherwise
        // boolTimer is set to 50 on the first pass and the action fires in the same step.
        // felallAnimElottBool keeps the value from being reset on later passes.
        if (felAllasUtanLejatszandoAnimBoolja != string.Empty)
        {
            if (animSOK[0].GetBool("TiredBool"))
            {
                boolTimer = boolTimerSzamol + 100;
            }
            else if(!felallAnimElottBool)
            {
                boolTimer = 50;

            }
            felallAnimElottBool = true;
            for (int j = 0; j < animSOK.Length; j++)
            {

                animSOK[j].SetBool("TiredBool", false);
            }
            // Each branch starts the matching sequence counter before playing the flag, so
            // felAllEsAnim's clearing of the queue ends the wait.
            if (boolTimer == 50)
            {

                if (felAllasUtanLejatszandoAnimBoolja == "WalkWcBool")
                {
                    wcreSzamlalo = 1;
                    felAllEsAnim();
                }
                else if (felAllasUtanLejatszandoAnimBoolja == "RunBool")
                {
                    szobaValtasSzamlalo = 1;
                    felAllEsAnim();
                }
                else if (felAllasUtanLejatszandoAnimBoolja == "SleepWalkerBool")
                {
                    lefekvesSzamlalo = 1;
                    felAllEsAnim();
                }
                else if (felAllasUtanLejatszandoAnimBoolja == "EatBool")
                {
                    felAllEsAnim();
                }
            }
        }

        DateTime szunetDatum;
        DateTime rateusDate;
        // Rating prompts need a saved "24hourCoin" stamp older than 10 hours and no other window,
        // gift or name entry. The first ask happens when no "rateAskDate" is stored; later asks
        // offer 50 coins once 48 hours have passed since that date, unless "neverAgainRate" is
        // set.
        if (!showSuprise &&
            !showCrownSuprise &&
            PlayerPrefs.GetInt("likeEllenorzesKell", 0) != 1 &&
            PlayerPrefs.GetInt("vanEmberke", 0) == 1
            && GameObject.FindGameObjectWithTag("warningwindow") == null
            && !nevMegadasaCameraAnchor.gameObject.activeSelf
            && DateTime.TryParse(PlayerPrefs.GetString("24hourCoin", "x"), out szunetDatum))
        {

            if (szunetDatum.AddHours(10) < DateTime.Now)
            {
                if (GameObject.FindGameObjectWithTag("rateuswindow") == null
                && PlayerPrefs.GetInt("neverAgainRate", 0) == 0
                && !DateTime.TryParse(PlayerPrefs.GetString("rateAskDate", "x"), out rateusDate))
                {
                    new rateUsWindow("Rate this app!", "market://details?id=com.example.blockybro", () => { }, "rateAskDate", () => { }, "neverAgainRate", () => { });
                }
                else
                if (GameObject.FindGameObjectWithTag("rateuswindow") == null
                && PlayerPrefs.GetInt("neverAgainRate", 0) == 0
                && DateTime.TryParse(PlayerPrefs.GetString("rateAskDate", "x"), out rateusDate)
                && rateusDate.AddHours(48) < DateTime.Now)
                {
                    new rateUsWindow("Rate this app for 50 coins!", "market://details?id=com.example.blockybro", () =>
                    {
                        aktCoinModosult(aktCoin + 50);
                        coinKiirasFrissit();
                    }, "rateAskDate", () => { }, "neverAgainRate", () => { });
                }
            }
        }
        // While no name is saved, the name entry is reopened on each step that no other window or
        // the settings panel is open.
        if (BoneyName == string.Empty || PlayerPrefs.GetString("BoneyName", string.Empty) == string.Empty)
        {
            if (GameObject.FindGameObjectWithTag("warningwindow") == null && GameObject.FindGameObjectWithTag("rateuswindow") == null && GameObject.FindGameObjectWithTag("cancelButtonWARNING") == null && !settingsCameraAnchor.gameObject.activeSelf)
            {
                nevetAkarValtoztatni();
            }
        }
        // The one-time notice about voice recording, marked as shown under "visszabeszelhetMUTAT".
        if (!showSuprise && 
            !showCrownSuprise && 
            PlayerPrefs.GetInt("likeEllenorzesKell",0)!=1 &&
            PlayerPrefs.GetInt("visszabeszelhetMUTAT", 0) == 0
            && GameObject.FindGameObjectWithTag("warningwindow") == null
            && GameObject.FindGameObjectWithTag("rateuswindow") == null
            && !nevMegadasaCameraAnchor.gameObject.activeSelf
            && GameObject.FindGameObjectWithTag("cancelButtonWARNING") == null)
        {
            
            new WarningWindow("This application can record Your voice and play back to You with funny effects.");
            PlayerPrefs.SetInt("visszabeszelhetMUTAT", 1);
        }



        if (fejeFoleString[0] != string.Empty)
        {
            fejeFoleBuborekSlicedSprite.gameObject.SetActive(true);
            for (int i = 0; i < fejefoleStringHossz; i++)
            {

                fejeFoleTextMesh[i].text = fejeFoleString[i];
            }

            fejeFoleTextMesh[0].color = new Color(1.0f, 1.0f, 1.0f, fejeFoleTextSzamlal / 255.0f);
            fejeFoleTextSzamlal--;
            if (fejeFoleTextSzamlal <= 0)
            {
                fejeFoleStringBeirasa(string.Empty);
                fejeFoleTextSzamlal = fejeFoleTextVissza;
                fejeFoleTextMesh[0].color = new Color(1.0f, 1.0f, 1.0f, 1);

                if (fejeFoleString[0] == string.Empty)
                {
                    fejeFoleBuborekSlicedSprite.gameObject.SetActive(false);
                }
            }
        }
        else
        {
            fejeFoleBuborekSlicedSprite.gameObject.SetActive(false);
        }

        // When the timer is at zero, every flag in animBoolok is cleared on every step until a new
        // reaction sets the timer again.
        if (boolTimer > 0)
        {
            boolTimer--;
        }
        else
        {
            if (boolTimer <= 0)
            {
                for (int i = 0; i < animBoolok.Length; i++)
                {
                    for (int j = 0; j < animSOK.Length; j++)
                    {
                        animSOK[j].SetBool(animBoolok[i], false);
                    }
                }
            }
        }
        // Random reactions happen after randomIdleMikor steps, and not during sleep or any
        // scripted sequence.
        randomIdleSzamlalo++;

        if (randomIdleSzamlalo > randomIdleMikor)
        {
            if (aktAllapot != ALLAPOTALSZIK && lefekvesSzamlalo == 0 && felkelesSzamlalo == 0 && wcreSzamlalo == 0 && szobaValtasSzamlalo == 0)
            {
                // The roll is 0 to 10, and the conditions are tested in order. Full fatigue always
                // gives the tired pose. Toilet above 90 gives the pissy pose on 7 to 10. Fatigue
                // above 90 gives a yawn on 0 to 2. Mood below sirasHatar gives crying on 0 to 2.
                // Any other case plays one of the idle flags.
                int randomReakcio = UnityEngine.Random.Range(0, 11);
                if (aktAllapot == ALLAPOTALAP && emberke.getFaradtsagInt() == emberke.maxFaradtsag && felAllasUtanLejatszandoAnimBoolja == string.Empty && !mikrofonBe)
                {
                    for (int j = 0; j < animSOK.Length; j++)
                    {

                        animSOK[j].SetBool("TiredBool", true);
                    }
                    boolTimer = boolTimerSzamol;
                }

                else if (aktAllapot == ALLAPOTALAP && emberke.getWcInt() > 90 && randomReakcio > 6 && felAllasUtanLejatszandoAnimBoolja == string.Empty && !mikrofonBe)
                {
                    for (int j = 0; j < animSOK.Length; j++)
                    {

                        animSOK[j].SetBool("PissyBool", true);
                    }
                    boolTimer = boolTimerSzamol;
                }

                else if (aktAllapot == ALLAPOTALAP && emberke.getFaradtsagInt() > 90 && randomReakcio < 3 && randomReakcio < 7 && felAllasUtanLejatszandoAnimBoolja == string.Empty && !mikrofonBe)
                {
                    for (int j = 0; j < animSOK.Length; j++)
                    {

                        animSOK[j].SetBool("YawnBool", true);
                    }
                    boolTimer = boolTimerSzamol;
                    if (vanHang) {
                        egyebHangok[asitasHANG].Play();
                    }
                }

                else if (aktAllapot == ALLAPOTALAP && emberke.getKedvInt() < sirasHatar && randomReakcio < 3 && felAllasUtanLejatszandoAnimBoolja == string.Empty && !mikrofonBe)
                {
                    for (int j = 0; j < animSOK.Length; j++)
                    {

                        animSOK[j].SetBool("CryBool", true);
                    }
                    boolTimer = boolTimerSzamol;
                }

                else if (felAllasUtanLejatszandoAnimBoolja == string.Empty && !mikrofonBe)
                {
                    //Idle02Bool -Idle07Bool
                    int indexel = UnityEngine.Random.Range(2, 8);
                    for (int j = 0; j < animSOK.Length; j++)
                    {

                        animSOK[j].SetBool("Idle0" + indexel + "Bool", true);
                    }
                    boolTimer = boolTimerSzamol;
                }
            }
            randomIdleSzamlalo = 0;
            randomIdleMikor = UnityEngine.Random.Range(250, 400);
        }

        // Water effect: the texture scrolls by the counter divided by 100 on y (1.5 at step 150)
        // and is hidden again at step 300.
        if (vizSzamlalo != 0)
        {
            vizSzamlalo++;
            szobaGameObject[aktSzobaAzon].transform.FindChild("water_anim").GetComponent<Renderer>().material.SetTextureOffset("_MainTex", new Vector2(0, vizSzamlalo / 100.0f));
            if (vizSzamlalo == 300)
            {
                szobaGameObject[aktSzobaAzon].transform.FindChild("water_anim").GetComponent<Renderer>().enabled = false;
                vizSzamlalo = 0;
            }
        }

        // While asleep, FelkelBool is held off when boolTimer is above 100. keljFel sets the timer
        // to exactly 100, so its wake-up flag is not cleared.
        if (lefekvesSzamlalo == 0)
        {
            if (aktAllapot == ALLAPOTALSZIK)
            {
                if (boolTimer > 100)
                {
                    for (int j = 0; j < animSOK.Length; j++)
                    {

                        animSOK[j].SetBool("FelkelBool", false);
                    }
                }
            }
        }


        if (lefekvesSzamlalo != 0 || felkelesSzamlalo != 0 || wcreSzamlalo != 0 || szobaValtasSzamlalo != 0)
        {

            if (szobaValtasSzamlalo != 0)
            {
                szobaValtasSzamlalo++;

                // At the midpoint the characters turn to face the destination: 300 degrees when
                // walking left, 60 when walking right.
                if (szobaValtasSzamlalo == 50)
                {
                    if (utonVanSzoba < aktSzobaAzon)
                    {

                        for (int i = 0; i < karakterGameObjectSOK.Length; i++)
                        {

                            karakterGameObjectSOK[i].transform.rotation = Quaternion.Euler(0, 300, 0);
                        }
                    }
                    else
                    {
                        for (int i = 0; i < karakterGameObjectSOK.Length; i++)
                        {

                            karakterGameObjectSOK[i].transform.rotation = Quaternion.Euler(0, 60, 0);
                        }
                    }
                }
                // For the first 19 steps both doors swing 3 degrees per step, positive when
                // walking left and negative when walking right, with 90 degrees added to the
                // garden doors. At step 10 walking right the angle is -30.
                if (szobaValtasSzamlalo < 20)
                {
                    ajtoHonnan.transform.localRotation = Quaternion.Euler(270, 0 - ((utonVanSzoba < aktSzobaAzon) ? -1 : 1) * szobaValtasSzamlalo * 3 + ((aktSzobaAzon == KERT) ? (90) : 0), 0);
                    ajtoHova.transform.localRotation = Quaternion.Euler(270, 0 - ((utonVanSzoba < aktSzobaAzon) ? -1 : 1) * szobaValtasSzamlalo * 3 + ((utonVanSzoba == KERT) ? (90) : 0), 0);
                }
                // After step 80 the destination door swings back so it lands on 0 modulo 360 at
                // step 100. Walking right, it is 60 + 3*81 = 303 at step 81 and 360 at step 100;
                // walking left, it is -60 - 3*100 = -360 at step 100.
                if (szobaValtasSzamlalo > 80)
                {
                    ajtoHova.transform.localRotation = Quaternion.Euler(270, ((utonVanSzoba < aktSzobaAzon) ? (-60 + szobaValtasSzamlalo * -3) : (60 + szobaValtasSzamlalo * 3)) + ((utonVanSzoba == KERT) ? (90) : 0), 0);
                }

                // The house slides linearly from the start to the target over 100 steps. The
                // garden's extra height applies during the first 40 steps when leaving the garden
                // and after step 60 when entering it. Depth rises by 0.06 per step up to +3 at
                // step 50, then returns to the start at step 100.
                hazAktualisPos = new Vector3(hazValtaskorIndultPos.x + szobaValtasSzamlalo * (hazCelPos.x - hazValtaskorIndultPos.x) / 100.0f,
                hazValtaskorIndultPos.y + szobaValtasSzamlalo * (hazCelPos.y - hazValtaskorIndultPos.y) / 100.0f + ((utonVanSzoba == KERT && szobaValtasSzamlalo > 60 ) || (aktSzobaAzon == KERT && szobaValtasSzamlalo < 40) ? kertSzobaMagassagKulonbseg : 0),
                hazValtaskorIndultPos.z - ((szobaValtasSzamlalo > 50 ? szobaValtasSzamlalo - 100 : szobaValtasSzamlalo) * ((szobaValtasSzamlalo > 50) ? 3.0f : -3.0f) / 50.0f));
                hazGameObject.transform.position = hazAktualisPos;
                if (szobaValtasSzamlalo < 50)
                {
                    // The camera moves in from z -6 to -3.5 over the first half of the walk and
                    // back out over the second half.
                    kamera.transform.position = new Vector3(0, 1.818005f, -6 + 0.05f * szobaValtasSzamlalo);
                }
                else
                {
                    kamera.transform.position = new Vector3(0, 1.818005f, -3.5f - 0.05f * (szobaValtasSzamlalo - 50));
                }
                // At step 100 the destination becomes the current room; true lets
                // tenylegesSzobaValtas show that room's help the first time it is entered.
                if (szobaValtasSzamlalo >= 100)
                {

                    tenylegesSzobaValtas(utonVanSzoba, true);
                    szobaValtasSzamlalo = 0;
                    for (int j = 0; j < animSOK.Length; j++)
                    {
                        animSOK[j].SetBool("RunBool", false);
                    }
                    for (int i = 0; i < karakterGameObjectSOK.Length; i++)
                    {

                        karakterGameObjectSOK[i].transform.rotation = Quaternion.Euler(0, 180, 0);
                    }
                }
                // A footstep sound plays every 13 steps.
                if (vanHang && szobaValtasSzamlalo % 13 == 0)
                {

                    lepesHangok[UnityEngine.Random.Range(0, lepesHangok.Length)].Play();
                }
            }

            // Bedtime walk: bedroom materials take a grey level of counter/255 for steps below
            // 100, and the character walks from the standing spot to the bedside over 200 steps.
            // At 200 it faces forward with the bedtime flag. At 350 it enters the sleep state and
            // the room is rebuilt.
            if (lefekvesSzamlalo != 0)
            {
                lefekvesSzamlalo++;

                if (lefekvesSzamlalo < 100)
                {
                    for (int i = 0; i < haloszobaMaterailok.Length; i++)
                    {
                        haloszobaMaterailok[i].color = new Color((lefekvesSzamlalo) / 255.0f, (lefekvesSzamlalo) / 255.0f, (lefekvesSzamlalo) / 255.0f);

                    }

                    for (int h = 0; h < haloszobaSOTETITESMaterailok.Length; h++)
                    {
                        haloszobaSOTETITESMaterailok[h].color = new Color((lefekvesSzamlalo) / 255.0f, (lefekvesSzamlalo) / 255.0f, (lefekvesSzamlalo) / 255.0f);

                    }

                }

                if (lefekvesSzamlalo < 200)
                {

                    karakterAktualisPos = new Vector3(karakterAlapPos.x + lefekvesSzamlalo * (karakterAgyMellettPos.x - karakterAlapPos.x) / 200.0f,
                        karakterAlapPos.y + lefekvesSzamlalo * (karakterAgyMellettPos.y - karakterAlapPos.y) / 200.0f,
                        karakterAlapPos.z + lefekvesSzamlalo * (karakterAgyMellettPos.z - karakterAlapPos.z) / 200.0f);
                    for (int i = 0; i < karakterGameObjectSOK.Length; i++)
                    {

                        karakterGameObjectSOK[i].transform.position = karakterAktualisPos;
                    }
                }
                if (lefekvesSzamlalo == 200)
                {
                    for (int i = 0; i < karakterGameObjectSOK.Length; i++)
                    {

                        karakterGameObjectSOK[i].transform.rotation = Quaternion.Euler(0, 0, 0);
                    }
                    for (int j = 0; j < animSOK.Length; j++)
                    {

                        animSOK[j].SetBool("BedTimeBool", true);
                    }
                    boolTimer = boolTimerSzamol;
                }
                if (lefekvesSzamlalo >= 350)
                {
                    lefekvesSzamlalo = 0;
                    allapotValtas(ALLAPOTALSZIK);
                    szobaValtas(aktSzobaAzon);
                }
                // Footsteps play every 29 steps while walking.
                if (vanHang && lefekvesSzamlalo % 29 == 0 && lefekvesSzamlalo < 200)
                {

                    lepesHangok[UnityEngine.Random.Range(0, lepesHangok.Length)].Play();
                }
            }

            // Wake-up: the grey level falls from 99/255 as the counter grows until step 100. At
            // 100 the characters turn to 210 degrees and walk back to the standing spot by step
            // 200, where the base state is restored and the room rebuilt.
            if (felkelesSzamlalo != 0)
            {
                felkelesSzamlalo++;

                if (felkelesSzamlalo < 100)
                {
                    for (int i = 0; i < haloszobaMaterailok.Length; i++)
                    {

                        haloszobaMaterailok[i].color = new Color((100 - (felkelesSzamlalo)) / 255.0f, (100 - (felkelesSzamlalo)) / 255.0f, (100 - (felkelesSzamlalo)) / 255.0f);
                    }

                    for (int h = 0; h < haloszobaSOTETITESMaterailok.Length; h++)
                    {
                        haloszobaSOTETITESMaterailok[h].color = new Color((100 - (felkelesSzamlalo)) / 255.0f, (100 - (felkelesSzamlalo)) / 255.0f, (100 - (felkelesSzamlalo)) / 255.0f);

                    }
                }
                if (felkelesSzamlalo == 100)
                {
                    for (int j = 0; j < animSOK.Length; j++)
                    {

                        animSOK[j].SetBool("WalkBool", true);
                    }
                    boolTimer = 100;
                    for (int i = 0; i < karakterGameObjectSOK.Length; i++)
                    {

                        karakterGameObjectSOK[i].transform.rotation = Quaternion.Euler(0, 210, 0);
                    }
                }
                if (felkelesSzamlalo > 100 && felkelesSzamlalo < 200)
                {
                    karakterAktualisPos = new Vector3(karakterAgyMellettPos.x + (felkelesSzamlalo - 100) * (karakterAlapPos.x - karakterAgyMellettPos.x) / 100.0f,
                        karakterAgyMellettPos.y + (felkelesSzamlalo - 100) * (karakterAlapPos.y - karakterAgyMellettPos.y) / 100.0f,
                        karakterAgyMellettPos.z + (felkelesSzamlalo - 100) * (karakterAlapPos.z - karakterAgyMellettPos.z) / 100.0f);
                    for (int i = 0; i < karakterGameObjectSOK.Length; i++)
                    {

                        karakterGameObjectSOK[i].transform.position = karakterAktualisPos;
                    }
                }
                if (felkelesSzamlalo >= 200)
                {
                    felkelesSzamlalo = 0;
                    for (int i = 0; i < karakterGameObjectSOK.Length; i++)
                    {

                        karakterGameObjectSOK[i].transform.rotation = Quaternion.Euler(0, 180, 0);
                    }
                    allapotValtas(ALLAPOTALAP);
                    szobaValtas(aktSzobaAzon);
                }
                if (vanHang && felkelesSzamlalo % 20 == 0 && felkelesSzamlalo > 100)
                {

                    lepesHangok[UnityEngine.Random.Range(0, lepesHangok.Length)].Play();
                }
            }

            // Toilet trip: walk to the door by step 100, then open the door. From 110 to 159 the
            // door opens 2 degrees per step. From 200 to 249 the character walks in while the door
            // closes from 100 to 2 degrees. Flush and turn come at 250. The door reopens from 280,
            // the character walks back from 300, and the door closes from 340. At 400 the toilet
            // need is emptied by its maximum and the base state returns.
            if (wcreSzamlalo != 0)
            {
                wcreSzamlalo++;
                if (wcreSzamlalo < 100)
                {
                    karakterAktualisPos = new Vector3(karakterAlapPos.x + wcreSzamlalo * (karakterWcrePos.x - karakterAlapPos.x) / 100.0f,
                        karakterAlapPos.y + wcreSzamlalo * (karakterWcrePos.y - karakterAlapPos.y) / 100.0f,
                        karakterAlapPos.z + wcreSzamlalo * (karakterWcrePos.z - karakterAlapPos.z) / 100.0f);
                    for (int i = 0; i < karakterGameObjectSOK.Length; i++)
                    {

                        karakterGameObjectSOK[i].transform.position = karakterAktualisPos;
                    }
                }
                if (wcreSzamlalo == 100)
                {
                    for (int j = 0; j < animSOK.Length; j++)
                    {

                        animSOK[j].SetBool("WalkWcBool", false);
                        animSOK[j].SetBool("DoorOpeningBool", true);
                    }
                    boolTimer = 100;
                }
                if (wcreSzamlalo > 110 && wcreSzamlalo < 160)
                {
                    furdoszobaAjto.transform.localRotation = Quaternion.Euler(270, 0 + ((wcreSzamlalo - 110) * 2), 0);
                }
                if (wcreSzamlalo == 250)
                {
                    if (vanHang)
                    {
                        egyebHangok[wcLehuzHANG].Play();
                    }
                }
                if (wcreSzamlalo > 200 && wcreSzamlalo < 250)
                {
                    furdoszobaAjto.transform.localRotation = Quaternion.Euler(270, 100 - ((wcreSzamlalo - 200) * 2), 0);
                }
                if (wcreSzamlalo > 280 && wcreSzamlalo < 340)
                {
                    furdoszobaAjto.transform.localRotation = Quaternion.Euler(270, 0 + ((wcreSzamlalo - 280) * 2), 0);
                }
                if (wcreSzamlalo > 340 && wcreSzamlalo < 390)
                {
                    furdoszobaAjto.transform.localRotation = Quaternion.Euler(270, 100 - ((wcreSzamlalo - 340) * 2), 0);
                }

                if (wcreSzamlalo == 200)
                {
                    for (int j = 0; j < animSOK.Length; j++)
                    {

                        animSOK[j].SetBool("WalkBeWcBool", true);
                    }
                    boolTimer = 60;
                }
                if (wcreSzamlalo >= 200 && wcreSzamlalo < 250)
                {
                    karakterAktualisPos = new Vector3(karakterWcrePos.x + (wcreSzamlalo - 200) * (karakterWcrePos2.x - karakterWcrePos.x) / 50.0f,
                karakterWcrePos.y + (wcreSzamlalo - 200) * (karakterWcrePos2.y - karakterWcrePos.y) / 50.0f,
                karakterWcrePos.z + (wcreSzamlalo - 200) * (karakterWcrePos2.z - karakterWcrePos.z) / 50.0f);
                    for (int i = 0; i < karakterGameObjectSOK.Length; i++)
                    {

                        karakterGameObjectSOK[i].transform.position = karakterAktualisPos;
                    }

                }
                if (wcreSzamlalo == 250)
                {
                    for (int i = 0; i < karakterGameObjectSOK.Length; i++)
                    {

                        karakterGameObjectSOK[i].transform.rotation = Quaternion.Euler(0, 165, 0);
                    }
                    boolTimer = 150;
                }
                if (wcreSzamlalo >= 300 && wcreSzamlalo < 400)
                {

                    karakterAktualisPos = new Vector3(karakterWcrePos2.x + (wcreSzamlalo - 300) * (karakterAlapPos.x - karakterWcrePos2.x) / 100.0f,
                    karakterWcrePos2.y + (wcreSzamlalo - 300) * (karakterAlapPos.y - karakterWcrePos2.y) / 100.0f,
                    karakterWcrePos2.z + (wcreSzamlalo - 300) * (karakterAlapPos.z - karakterWcrePos2.z) / 100.0f);
                    for (int i = 0; i < karakterGameObjectSOK.Length; i++)
                    {

                        karakterGameObjectSOK[i].transform.position = karakterAktualisPos;
                    }
                }
                if (wcreSzamlalo == 400)
                {
                    for (int j = 0; j < animSOK.Length; j++)
                    {

                        animSOK[j].SetBool("WalkWcAjtoUtanBool", true);
                    }
                    boolTimer = 10;
                    for (int i = 0; i < karakterGameObjectSOK.Length; i++)
                    {

                        karakterGameObjectSOK[i].transform.rotation = Quaternion.Euler(0, 180, 0);
                    }
                    aktAllapot = ALLAPOTALAP;
                    wcreSzamlalo = 0;
                    emberke.wczhetnek(-1 * emberke.maxWc, DateTime.Now);
                    szobaValtas(aktSzobaAzon);
                }
                // Footsteps play every 17 steps, but not while standing at the door between steps
                // 100 and 200.
                if (vanHang && wcreSzamlalo % 17 == 0)
                {

                    if (wcreSzamlalo < 100 || wcreSzamlalo > 200)
                    {
                        lepesHangok[UnityEngine.Random.Range(0, lepesHangok.Length)].Play();
                    }
                }
            }
        }

        // Taps reach the scene in the base or sleep state when no window, panel or list is open.
        if (aktAllapot == ALLAPOTALAP || aktAllapot == ALLAPOTALSZIK)
        {

            if (!settingsCameraAnchor.gameObject.activeSelf &&
                !skinUploderCameraAnchor.gameObject.activeSelf &&
                !nevMegadasaCameraAnchor.gameObject.activeSelf &&
                !inappCameraAnchor.gameObject.activeSelf &&
                !shopCameraAnchor.gameObject.activeSelf &&
                !minigameListaCameraAnchor.gameObject.activeSelf &&
                !szobaListaCameraAnchor.gameObject.activeSelf &&
                !fentiAdatokCameraAnchor.gameObject.activeSelf
                && GameObject.FindGameObjectWithTag("warningwindow") == null
                && GameObject.FindGameObjectWithTag("rateuswindow") == null
                )
            {

                if (Input.touchCount > 0 || Input.GetMouseButton(0))
                {

                    // Input.mousePosition is used for touches too; the ray is cast up to 100 units
                    // from the main camera.
                    touchPos = Input.mousePosition;
                    Ray ray = Camera.main.ScreenPointToRay(touchPos);
                    RaycastHit hit;

                    if (Physics.Raycast(ray, out hit, 100))
                    {
                        // Remembered so the lamp toggle can run when the press is released.
                        lastColliderName = hit.collider.name;

                        // A head tap plays one of four torture flags (Range(1, 5) gives 1 to 4),
                        // and its first tap after Start costs 10 mood.
                        if (aktAllapot == ALLAPOTALAP && hit.collider.name == "Bip001 Head")
                        {
                            for (int i = 0; i < animBoolok.Length; i++)
                            {

                                for (int j = 0; j < animSOK.Length; j++)
                                {

                                    animSOK[j].SetBool(animBoolok[i], false);
                                }
                            }
                            int indexel = UnityEngine.Random.Range(1, 5);
                            for (int j = 0; j < animSOK.Length; j++)
                            {

                                animSOK[j].SetBool("Torture0" + indexel + "Bool", true);
                            }



                            boolTimer = boolTimerSzamol;
                            if (!vanTouch)
                            {
                                if (vanHang)
                                {
                                   egyebHangok[pofonHANG].Play();
                                }
                            }
                            if (!pofonVoltMar)
                            {
                                emberke.jatszik(-10, DateTime.Now);
                                pofonVoltMar = true;
                            }
                        }
                        else if (aktAllapot == ALLAPOTALAP && hit.collider.name == "Bip001 R Thigh")
                        {

                            for (int i = 0; i < animBoolok.Length; i++)
                            {

                                for (int j = 0; j < animSOK.Length; j++)
                                {

                                    animSOK[j].SetBool(animBoolok[i], false);
                                }
                            }
                            for (int j = 0; j < animSOK.Length; j++)
                            {

                                animSOK[j].SetBool("BalLabPiszkalBool", true);
                            }

                            boolTimer = boolTimerSzamol;
                            if (!vanTouch)
                            {
                                if (vanHang)
                                {
                                    egyebHangok[labPiszkalHANG].Play();
                                }
                            }
                        }

                        else if (aktAllapot == ALLAPOTALAP && hit.collider.name == "Bip001 L Thigh")
                        {

                            for (int i = 0; i < animBoolok.Length; i++)
                            {

                                for (int j = 0; j < animSOK.Length; j++)
                                {

                                    animSOK[j].SetBool(animBoolok[i], false);
                                }
                            }
                            for (int j = 0; j < animSOK.Length; j++)
                            {

                                animSOK[j].SetBool("JobbLabPiszkalBool", true);
                            }
                            boolTimer = boolTimerSzamol;
                            if (!vanTouch)
                            {
                                if (vanHang)
                                {
                                    egyebHangok[labPiszkalHANG].Play();
                                }
                            }
                        }
                        else if (aktAllapot == ALLAPOTALAP && hit.collider.name == "Bip001 Spine1")
                        {

                            for (int i = 0; i < animBoolok.Length; i++)
                            {

                                for (int j = 0; j < animSOK.Length; j++)
                                {

                                    animSOK[j].SetBool(animBoolok[i], false);
                                }
                            }
                            for (int j = 0; j < animSOK.Length; j++)
                            {

                                animSOK[j].SetBool("LaughBool", true);
                            }
                            // The laugh lasts 30 steps less than the other reactions.
                            boolTimer = boolTimerSzamol - 30;
                            if (!vanTouch)
                            {

                                if (vanHang)
                                {
                                    egyebHangok[hasPiszkalHANG].Play();
                                }
                            }
                        }
                        else if (szobaValtasSzamlalo == 0 && hit.collider.name == "bedroom")
                        {

                            if (felkelesSzamlalo == 0 && lefekvesSzamlalo == 0)
                            {
                                balALSOGombLekezel();
                            }
                        }
                        else if (szobaValtasSzamlalo == 0 && aktAllapot == ALLAPOTALAP && hit.collider.name == "bathroom_door_03")
                        {

                            if (wcreSzamlalo == 0)
                            {
                                jobbALSOGombLekezel();
                            }
                        }
                        else if (aktAllapot == ALLAPOTALAP && hit.collider.name == "giftbox")
                        {
                           go = szobaGameObject[aktSzobaAzon].transform.FindChild("giftbox");
                            if (go != null)
                            {
                                go.gameObject.SetActive(false);
                                showCanGetSupriceWindow();
                                   
                            }
                        }
                        else
                        if (aktAllapot == ALLAPOTALAP && hit.collider.name == "train_anim")
                        {
                            go = szobaGameObject[aktSzobaAzon].transform.FindChild("train_anim");
                            if (go != null)
                            {
                                go.GetComponent<Animation>().Play();
                            }
                        }
                        else
                        if (aktAllapot == ALLAPOTALAP && hit.collider.name == "boxes_anim")
                        {
                            go = szobaGameObject[aktSzobaAzon].transform.FindChild("boxes_anim");
                            if (go != null)
                            {
                                go.GetComponent<Animation>().Play();
                            }
                        }
                        else
                        if (aktAllapot == ALLAPOTALAP && hit.collider.name == "squid_anim")
                        {
                            go = szobaGameObject[aktSzobaAzon].transform.FindChild("squid_anim");
                            if (go != null)
                            {
                                go.GetComponent<Animation>().Play();
                            }
                        }
                        else
                        if (hit.collider.name == "fish_anim")
                        {
                            go = szobaGameObject[aktSzobaAzon].transform.FindChild("fish_anim");
                            if (go != null)
                            {
                                go.GetComponent<Animation>().Play();
                            }
                        }
                        else
                        if (hit.collider.name == "washmachine_anim")
                        {
                            go = szobaGameObject[aktSzobaAzon].transform.FindChild("washmachine_anim");
                            if (go != null)
                            {
                                go.GetComponent<Animation>().Play();
                            }
                        }
                        else
                        if (hit.collider.name == "water_anim")
                        {
                            if (vizSzamlalo == 0)
                            {
                                szobaGameObject[aktSzobaAzon].transform.FindChild("water_anim").GetComponent<Renderer>().enabled = true;
                                vizSzamlalo = 1;
                            }
                        }
                        else if (aktAllapot == ALLAPOTALAP && hit.collider.name == "sheep_lr_anim")
                        {
                            go = szobaGameObject[aktSzobaAzon].transform.FindChild("sheep_lr_anim");
                            if (go != null)
                            {
                                go.GetComponent<Animation>().Play();
                            }
                        }
                        else if (aktAllapot == ALLAPOTALAP && hit.collider.name == "bread_anim_kitchen")
                        {
                            go = szobaGameObject[aktSzobaAzon].transform.FindChild("bread_anim_kitchen");
                            if (go != null)
                            {
                                go.GetComponent<Animation>().Play();
                            }
                        }

                        else if (hit.collider.name == "chari_anim_bedroom")
                        {
                            go = szobaGameObject[aktSzobaAzon].transform.FindChild("chari_anim_bedroom");
                            if (go != null)
                            {
                                go.GetComponent<Animation>().Play();
                            }
                        }

                        else if (aktAllapot == ALLAPOTALAP && hit.collider.name == "ove_anim_kitchen")
                        {
                            go = szobaGameObject[aktSzobaAzon].transform.FindChild("ove_anim_kitchen");
                            if (go != null)
                            {
                                go.GetComponent<Animation>().Play();
                            }
                        }
                        else if (hit.collider.name == "picture_anim_bedroom")
                        {
                            go = szobaGameObject[aktSzobaAzon].transform.FindChild("picture_anim_bedroom");
                            if (go != null)
                            {
                                go.GetComponent<Animation>().Play();
                            }
                        }
                        else 
                        if (szobaValtasSzamlalo == 0 && aktAllapot == ALLAPOTALAP && hit.collider.name == "HutoCube" && aktSzobaAzon == KONYHA)
                        {
                            balALSOGombLekezel();
                            go = szobaGameObject[aktSzobaAzon].transform.FindChild("fridge");
                            if (go != null)
                            {
                                go.GetComponent<Animation>().Play();
                            }
                        }
                        else 
                        if (aktAllapot == ALLAPOTALAP && hit.collider.name == "g_tree_anim")
                        {
                            UnityEngine.Debug.Log(" aktAllapot "+ aktAllapot + "  ALLAPOTALAP "+ ALLAPOTALAP + " " + hit.collider.name);
                            go = szobaGameObject[aktSzobaAzon].transform.FindChild("g_tree_anim");
                            UnityEngine.Debug.Log(" go " + go);
                            UnityEngine.Debug.Log(" anim " + go.GetComponent<Animation>());
                            if (go != null)
                            {
                                go.GetComponent<Animation>().Play();
                            }
                        }
                        else 
                        if (aktAllapot == ALLAPOTALAP && hit.collider.name == "chicken_anim_garden")
                        {
                            go = szobaGameObject[aktSzobaAzon].transform.FindChild("chicken_anim_garden");
                            if (go != null)
                            {
                                go.GetComponent<Animation>().Play();
                            }
                        }
                        else
                        if (hit.collider.name == "robot")
                        {
                            go = szobaGameObject[aktSzobaAzon].transform.FindChild("robot");
                            if (go != null)
                            {
                                go.GetComponent<Animation>().Play();
                            }
                        }
                        else 
                        if (hit.collider.name == "rocket")
                        {
                            go = szobaGameObject[aktSzobaAzon].transform.FindChild("rocket");
                            if (go != null)
                            {
                                go.GetComponent<Animation>().Play();
                            }
                        }
                        else
                        if (hit.collider.name == "spider_pet")
                        {
                            go = szobaGameObject[aktSzobaAzon].transform.FindChild("spider_pet");
                            if (go != null)
                            {
                                go.GetComponent<Animation>().Play();
                            }
                        }
                        else
                        if (hit.collider.name == "creeper_pet")
                        {
                            go = szobaGameObject[aktSzobaAzon].transform.FindChild("creeper_pet");
                            if (go != null)
                            {
                                go.GetComponent<Animation>().Play();
                            }
                        }
                        else
                        if (hit.collider.name == "discoball")
                        {
                            go = szobaGameObject[aktSzobaAzon].transform.FindChild("discoball");
                            if (go != null)
                            {
                                go.GetComponent<Animation>().Play();
                            }
                        }

                    }

                    vanTouch = true;
                }
                else
                {
                    if (vanTouch && aktAllapot == ALLAPOTALAP && lastColliderName == "nappaliLampa_Cube")
                    {
                        if (nappaliMaterail.GetTexture("_MainTex") == nappaliVilagosSotetTexture[1])
                        {
                            nappaliMaterail.SetTexture("_MainTex", nappaliVilagosSotetTexture[0]);
                        }
                        else
                        {
                            nappaliMaterail.SetTexture("_MainTex", nappaliVilagosSotetTexture[1]);
                        }
                    }
                    else
                    if (vanTouch && lastColliderName == "lamp_anim_bedroom") 
                    {
                        for (int i = 0; i < haloszobaMaterailok.Length; i++)
                        {
                            if (haloszobaMaterailok[i].GetTexture("_MainTex") == haloszobaVilagosSotetTexture[1])
                            {
                                haloszobaMaterailok[i].SetTexture("_MainTex", haloszobaVilagosSotetTexture[0]);
                            }
                            else
                            {
                                haloszobaMaterailok[i].SetTexture("_MainTex", haloszobaVilagosSotetTexture[1]);
                            }
                        }
                    }
                    vanTouch = false;
                    lastColliderName = string.Empty;
                }
            }
        }
        
        // Needs are brought up to date on every step; fatigue goes down while asleep and up
        // otherwise.
        ehsegetHaKellPlusszoljuk();
        kedvetHaKellMinuszoljuk();
        if (aktAllapot == ALLAPOTALSZIK)
        {

            faradtsagotHaKellMinuszoljuk();
        }
        else
        {

            faradtsagotHaKellPlusszoljuk();
        }
        koszossagotHaKellPlusszoljuk();
        wctHaKellPlusszoljuk();
        // Food drag in the kitchen while eating.
        if (aktSzobaAzon == KONYHA && aktAllapot == ALLAPOTESZIK)
        {
            if (elemetHuzza || elemHuzasahozKeszul)
            {
                if (Input.touchCount > 0 || Input.GetMouseButton(0))
                {
                    touchPos = Input.mousePosition;
                    if (elemHuzasahozKeszul)
                    {
                        // While the press is armed, the icon follows the finger 1.1 units higher,
                        // and it moves only while the finger is more than 20 pixels above the
                        // point where it went down.
                        if ((touchPos.y - elemHuzasahozLenyomTouchPos.y) > 20)
                        {
                            elemetHuzza = true;

                            Vector3 mousePos = guiCamera.ScreenToWorldPoint(new Vector3(touchPos.x, touchPos.y, 10));
                            mozgatottKaja.gameObject.transform.position = new Vector3(mousePos.x, mousePos.y + 1.1f, mousePos.z);
                        }
                    }
                    else
                    if (elemetHuzza)
                    {
                        mozgatottKaja.gameObject.transform.position = guiCamera.ScreenToWorldPoint(new Vector3(touchPos.x, touchPos.y, 10));
                    }
                }
                else
                {
                    // On release during a drag, the food is fed if the last touch point lies over
                    // one of the four body colliders; the icon is parked off screen in either
                    // case.
                    if (elemetHuzza)
                    {
                        Ray ray = Camera.main.ScreenPointToRay(touchPos);
                        RaycastHit hit;
                        if (Physics.Raycast(ray, out hit, 100))
                        {
                            if (hit.collider.name == "Bip001 Head" ||
                            hit.collider.name == "Bip001 R Thigh" ||
                            hit.collider.name == "Bip001 L Thigh" ||
                            hit.collider.name == "Bip001 Spine1")
                            {
                                UnityEngine.Debug.Log("kaja" + hanyadikElem);
                                emberkeEtetese(hanyadikElem);
                            }
                        }
                        elemetHuzza = false;
                        mozgatottKaja.gameObject.transform.position =
                            new Vector3(-200, -200, 10);
                        elemHuzasahozKeszul = false;

                    }

                    elemetHuzza = false;
                    elemHuzasahozKeszul = false;
                }
            }
        }

        // Bath: the sponge follows the finger. Over the body it plays bath sound and particles
        // every 100 steps and counts steps. After 16 counted steps one point of dirt is removed.
        // Releasing ends the bath and returns to the base state.
        if (aktSzobaAzon == FURDO && elemetHuzza)
        {

            if (Input.touchCount > 0 || Input.GetMouseButton(0))
            {
                touchPos = Input.mousePosition;
                Vector3 furdesPos = guiCamera.ScreenToWorldPoint(new Vector3(touchPos.x, touchPos.y, 10));
                mozgatottFurdes.gameObject.transform.position = new Vector3(furdesPos.x, furdesPos.y + 1.1f, furdesPos.z);
                Ray ray = Camera.main.ScreenPointToRay(touchPos);
                RaycastHit hit;
                if (Physics.Raycast(ray, out hit, 100))
                {
                    if (hit.collider.name == "Bip001 Head" ||
                     hit.collider.name == "Bip001 R Thigh" ||
                     hit.collider.name == "Bip001 L Thigh" ||
                     hit.collider.name == "Bip001 Spine1")
                    {
                        if (furdesHangSzamlalo == 0)
                        {
                            if (vanHang)
                            {
                                bath[UnityEngine.Random.Range(0, bath.Length)].Play();
                            }
                            furdes.transform.position = karakterGameObjectSOK[0].transform.position;
                            furdes.Play();
                        }
                        furdesHangSzamlalo++;
                        if (furdesHangSzamlalo >= 100)
                        {
                            furdesHangSzamlalo = 0;
                        }
                        furdesSzamlalo++;
                        for (int j = 0; j < animSOK.Length; j++)
                        {

                            animSOK[j].SetBool("BathBool", true);
                        }
                    }
                    else
                    {
                        furdes.Stop();
                    }
                }
                if (furdesSzamlalo > furdesSzamlaloValt)
                {

                    furdesHangSzamlalo = 0;
                    furdesSzamlalo = 0;
                    emberke.furdes(-1, DateTime.Now);
                    emberke.aktAdatokKiirasa();
                }
            }
            else
            {
                elemetHuzza = false;
                mozgatottFurdes.gameObject.transform.position =
                    new Vector3(-200, -200, 10);
                aktAllapot = ALLAPOTALAP;
                for (int j = 0; j < animSOK.Length; j++)
                {

                    animSOK[j].SetBool("BathBool", false);
                }
            }
        }



    }

    

    /// <summary>
    /// Saves the entered name, using a default when it is empty. It then closes the entry, rebuilds
    /// the room and shows the room's help the first time.
    /// </summary>
    void nevBeirasaOK()
    {
        

        if (BoneyName == string.Empty)
        {
            BoneyName = "Boney";
        }
        PlayerPrefs.SetString("BoneyName", BoneyName);
        nevTextMesh.text = BoneyName;
        nevMegadasaCameraAnchor.gameObject.SetActive(false);
        szobaValtas(aktSzobaAzon);
        if (PlayerPrefs.GetInt("help" + aktSzobaAzon, -1) == -1)
        {
            autoHelpFEL();
            PlayerPrefs.SetInt("help" + aktSzobaAzon, 1);
        }
    }

    /// <summary>
    /// Tracks the text field on every change; nevBeirasaOK saves it.
    /// </summary>
    void nevBeirasaChange(tk2dUITextInput item)
    {
        BoneyName = item.Text;
    }

    /// <summary>
    /// Opens the name entry, filling in the current name if there is one.
    /// </summary>
    void nevetAkarValtoztatni()
    {
        mindentLecsupaszit();
        nevMegadasaCameraAnchor.gameObject.SetActive(true);
        if (BoneyName != string.Empty)
        {

            nevMegadasaCameraAnchor.GetComponentsInChildren<tk2dUITextInput>(true)[0].Text = BoneyName;
        }
    }

    /// <summary>
    /// Saves the current room so Start returns to it, then loads the more-games scene.
    /// </summary>
    void moreGamestMutat()
    {

        PlayerPrefs.SetInt("ideKellValtaniSzoba",aktSzobaAzon);
        PelreVelAnalytics.SendView("moreGamesScene");
        Application.LoadLevel("moreGamesScene");
    }

    public void ShowFacebook()
    {
        Application.OpenURL("https://www.facebook.com/pages/Games/000000000000000?fref=ts");
    }

    public void ShowYoutube()
    {
        Application.OpenURL("http://www.youtube.com/channel/YOUR_CHANNEL_ID/videos");
    }

    /// <summary>
    /// Going to the background saves the room and a "24hourCoin" stamp, then schedules reminders
    /// (except in the editor). Coming back sends an analytics view, grants a pending like reward,
    /// checks the XP and daily rewards, and cancels the reminders stored under "noti0" to "noti5".
    /// </summary>
    void OnApplicationPause(bool pauseStatus)
    {

        if (pauseStatus)
        { //OnApplicationPause(true)je amikor elhagyjuk
            PelreVelAnalytics.SendView("AppDidEnterBackground");
            PlayerPrefs.SetInt("ideKellValtaniSzoba", aktSzobaAzon);
            PlayerPrefs.SetString("24hourCoin", System.DateTime.Now.ToString());

            if (Application.isEditor)
            {
                return;
            }

            // Counts scheduled need reminders: the sleep or tired reminder counts as one, and each
            // random need reminder needs the count below 2, so at most two need reminders are
            // scheduled.
            int szamolo = 0;
            if (aktAllapot == ALLAPOTALSZIK)
            {
                // The time the wake-up reminder fires is saved here. haJarNekiAkorKapAjandekXPt
                // awards 3 XP once this stamp lies in the past, and then overwrites it with "x" so
                // the reward is given only once.
                PlayerPrefs.SetString("localNotificationXP3", DateTime.Now.AddSeconds((long)((emberke.getFaradtsagInt() + 100) * faradtsagMinuszPercben * 60)).ToString());
                int logNumberSleepingEnd = EtceteraAndroid.scheduleNotification((long)((emberke.getFaradtsagInt() + 100) * faradtsagMinuszPercben * 60), "Blocky Bro", "Fully rested bonus! You got 3 XP.", "Blocky Bro needs you!", string.Empty);
                PlayerPrefs.SetInt("noti0", logNumberSleepingEnd);
                szamolo++;
            }
            else if (emberke.maxFaradtsag != emberke.getFaradtsagInt())
            {

                // Fires when fatigue would reach its maximum: the gap times 12 minutes in seconds,
                // so a gap of 10 gives 10 * 12 * 60 = 7200.
                int logNumberTired = EtceteraAndroid.scheduleNotification((emberke.maxFaradtsag - emberke.getFaradtsagInt()) * faradtsagPluszPercben * 60, "Blocky Bro", "I'm very tired. I want to sleep.", "Blocky Bro needs you!", string.Empty);
                PlayerPrefs.SetInt("noti0", logNumberTired);
                szamolo++;
            }

            // Each of the following needs a coin flip (Range(0, 2) gives 0 or 1). A skipped
            // reminder has its stored id deleted so the resume loop does not cancel a stale one.
            if (emberke.maxKosz != emberke.getKoszossagInt() && UnityEngine.Random.Range(0, 2) == 1 && szamolo < 2)
            {

                int logNumberBath = EtceteraAndroid.scheduleNotification((emberke.maxKosz - emberke.getKoszossagInt()) * koszPluszPercben * 60, "Blocky Bro", "I need a bath.", "Blocky Bro needs you!", string.Empty);
                PlayerPrefs.SetInt("noti1", logNumberBath);
                szamolo++;
            }
            else
            {
                PlayerPrefs.DeleteKey("noti1");
            }

            if (emberke.maxWc != emberke.getWcInt() && UnityEngine.Random.Range(0, 2) == 1 && szamolo < 2)
            {

                int logNumberToilet = EtceteraAndroid.scheduleNotification((emberke.maxWc - emberke.getWcInt()) * wcPluszPercben * 60, "Blocky Bro", "I need to use the toilet. Hurry!", "Blocky Bro needs you!", string.Empty);
                PlayerPrefs.SetInt("noti2", logNumberToilet);
                szamolo++;
            }
            else
            {
                PlayerPrefs.DeleteKey("noti2");
            }

            if (emberke.maxEhseg != emberke.getEhsegInt() && UnityEngine.Random.Range(0, 2) == 1 && szamolo < 2)
            {

                int logNumberEating = EtceteraAndroid.scheduleNotification((emberke.maxEhseg - emberke.getEhsegInt()) * ehsegPluszPercben * 60, "Blocky Bro", "I'm very hungry. Give me some food.", "Blocky Bro needs you!", string.Empty);
                PlayerPrefs.SetInt("noti3", logNumberEating);
                szamolo++;
            }
            else
            {
                PlayerPrefs.DeleteKey("noti3");
            }

            // Fires when mood would reach zero, at the mood rate.
            if (emberke.getKedvInt() != 0 && UnityEngine.Random.Range(0, 2) == 1 && szamolo < 2)
            {

                int logNumberSad = EtceteraAndroid.scheduleNotification(emberke.getKedvInt() * kedvMinuszPercben * 60, "Blocky Bro", "I'm very sad. Play with me.", "Blocky Bro needs you!", string.Empty);
                PlayerPrefs.SetInt("noti4", logNumberSad);
                szamolo++;
            }
            else
            {
                PlayerPrefs.DeleteKey("noti4");
            }

            // A return-with-a-gift reminder is scheduled on every pause, 86401 seconds (one day
            // and one second) ahead.
            int logNumberDay = EtceteraAndroid.scheduleNotification(86401, "Blocky Bro", "Blocky Bro is waiting for you with a little gift!", "Blocky Bro needs you!", string.Empty);
            PlayerPrefs.SetInt("noti5", logNumberDay);
            szamolo++;
        }
        else
        { //OnApplicationPause(false)- abban az elso pillanatban  amikor visszatert az alkalmazasban
            PelreVelAnalytics.SendView("AppDidBecomeActive " + szobaNeveA[aktSzobaAzon]);
            UnityEngine.Debug.Log(" elore " + PlayerPrefs.GetInt("likeEllenorzesKell", -111111));
            if (PlayerPrefs.GetInt("likeEllenorzesKell",0)==1)
            {
                UnityEngine.Debug.Log("AAAAAAA likeellenorzes " + PlayerPrefs.GetInt("likeEllenorzesKell", 0));
                getSupriseNoCheckLikes();
            }
            haJarNekiAkorKapAjandekXPt();
            // On resume, the reminder ids stored under noti0 to noti5 are cancelled.
            for (int i = 0; i < 6; i++)
            {

                if (PlayerPrefs.HasKey("noti" + i))
                {
                    EtceteraAndroid.cancelNotification(PlayerPrefs.GetInt("noti" + i));
                }
            }
        }

    }

    /// <summary>
    /// Chooses the seasonal decorations and materials before Start: December and January 1 to 18
    /// use the festive set. The garden is active during the swap and inactive afterwards. The
    /// garden material array is copied, edited and assigned back in one step.
    /// </summary>
    void Awake()
    {
        szobaGameObject[KERT].SetActive(true);



        Material[] targetMaterials = xmasGardenThingsForMat.GetComponent<Renderer>().materials;
        if (DateTime.Now.Month > 11 || (DateTime.Now.Month < 2 && DateTime.Now.Day < 19))
        {

            for (int i = 0; i < xmasThings.Length; i++)
            {

                xmasThings[i].SetActive(true);
            }

            for (int i = 0; i < xmasGardenThingsForMat.GetComponent<Renderer>().materials.Length; i++)
            {
                targetMaterials[i] = gardenMatWithXMAS[i];
            }

            for (int i = 0; i < xmasOtherThingsForMat.Length; i++)
            {
                xmasOtherThingsForMat[i].GetComponent<Renderer>().material = otherMatWithXMAS[i];
            }
        }
        else
        {

            for (int i = 0; i < xmasThings.Length; i++)
            {

                xmasThings[i].SetActive(false);
            }

            for (int i = 0; i < xmasGardenThingsForMat.GetComponent<Renderer>().materials.Length; i++)
            {
                targetMaterials[i] = gardenMatNoXMAS[i];
            }

            for (int i = 0; i < xmasOtherThingsForMat.Length; i++)
            {
                xmasOtherThingsForMat[i].GetComponent<Renderer>().material = otherMatNoXMAS[i];
            }

        }
        xmasGardenThingsForMat.GetComponent<Renderer>().materials = targetMaterials;


        szobaGameObject[KERT].SetActive(false);
    }
    bool started = false;
    /// <summary>
    /// Starts the toast messages once per component instance.
    /// </summary>
    void toastBegin()
    {
        if (started)
            return;
        started = true;
        toastManager.beginToasts("Boney's Messages");

    }

    /// <summary>
    /// Grants the sleep XP bonus when its saved time has passed. A "24hourCoin" stamp from another
    /// calendar day arms the daily coin reward: a stamp at 23:50 followed by a return at 00:05
    /// counts, while 00:10 followed by 23:59 on the same day does not. A readable stamp is then set
    /// to now.
    /// </summary>
    private void haJarNekiAkorKapAjandekXPt() {
        DateTime xpDatum;
        if (DateTime.TryParse(PlayerPrefs.GetString("localNotificationXP3", "x"), out xpDatum))
        {
            if (xpDatum < DateTime.Now)
            {
                emberke.tapasztalatSzerzes(3);
                coinKiirasFrissit();
                PlayerPrefs.SetString("localNotificationXP3", "x");
            }
        }

        DateTime szunetDatum;
        if (DateTime.TryParse(PlayerPrefs.GetString("24hourCoin", "x"), out szunetDatum))
        {
            if (szunetDatum.Day != DateTime.Now.Day || szunetDatum.Month != DateTime.Now.Month || szunetDatum.Year != DateTime.Now.Year)
            {
                // The coin count is reloaded from PlayerPrefs before the reward is added in
                // FixedUpdate.
                aktCoin = PlayerPrefs.GetInt("aktCoin");
                napiVisszateresertCoinBool = true;
                napiVisszateresertCoinInt = 0;
            }
            PlayerPrefs.SetString("24hourCoin", System.DateTime.Now.ToString());
        }
    }
    private bool felallAnimElottBool;

    /// <summary>
    /// Switches the activity and saves it. Entering or leaving sleep calls farad with 0 and the
    /// current time. Eating opens the food list, with prices from kajak on slots named by numbers
    /// below 100. Sleep and eating hide the shop, list and character buttons.
    /// </summary>
    private void allapotValtas(int allapot)
    {
        if (aktAllapot == ALLAPOTALSZIK || allapot == ALLAPOTALSZIK)
        {
            emberke.farad(0, DateTime.Now);
        }
        if (allapot == ALLAPOTESZIK)
        {
            mindentLecsupaszit();
            kajaScroll.gameObject.SetActive(true);
            nagyXGomb.gameObject.SetActive(true);
            lvlTextMesh.gameObject.SetActive(true);
            inappCOINGomb.gameObject.SetActive(true);
            foreach (tk2dSlicedSprite h in kajaScroll.GetComponentsInChildren<tk2dSlicedSprite>())
            {
                int hanyadikKaja;
                if (int.TryParse(h.name, out hanyadikKaja))
                {
                    if (hanyadikKaja < 100)
                    {
                        h.gameObject.GetComponentInChildren<tk2dTextMesh>().text = kajak[hanyadikKaja, 0] + string.Empty;
                    }
                }
            }
        }
        if (allapot == ALLAPOTALSZIK || allapot == ALLAPOTESZIK)
        {
            shopGomb.gameObject.SetActive(false);

            UnityEngine.Debug.Log(" shop gomb tapp ");
            minigameListaGomb.gameObject.SetActive(false);
            szobaListaGomb.gameObject.SetActive(false);
            karakterValsztoGomb.gameObject.SetActive(false);
        }
        aktAllapot = allapot;
        PlayerPrefs.SetInt("aktAllapot", aktAllapot);
    }

    /// <summary>
    /// Close button. It restores the main buttons, hides them again while sleeping, eating or
    /// showing needs, then closes whichever overlay flag is set. The in-app window reopens what was
    /// under it: the shop, a shop category, or the kitchen food list.
    /// </summary>
    public void nagyXGombMegnyomasa()
    {
        if (aktAllapot == ALLAPOTESZIK && !inappozik)
        {
            allapotValtas(ALLAPOTALAP);
            szobaValtas(aktSzobaAzon);
        }
        minigameListaGomb.gameObject.SetActive(true);
        szobaListaGomb.gameObject.SetActive(true);
        karakterValsztoGomb.gameObject.SetActive(true);
        shopGomb.gameObject.SetActive(true);
        if (aktAllapot == ALLAPOTALSZIK || aktAllapot == ALLAPOTESZIK || adatokatMutat)
        {

            shopGomb.gameObject.SetActive(false); 
            minigameListaGomb.gameObject.SetActive(false);
            szobaListaGomb.gameObject.SetActive(false);
            karakterValsztoGomb.gameObject.SetActive(false);
        }
        if (adatokatMutat)
        {
            szobaValtas(aktSzobaAzon);
            adatokatMutat = false;
            if (lefekvesSzamlalo != 0 || felkelesSzamlalo != 0 || wcreSzamlalo != 0)
            {

                jobbAlsoGomb.gameObject.SetActive(false);
                balAlsoGomb.gameObject.SetActive(false);
                jobbSzobaGomb.gameObject.SetActive(false);
                balSzobaGomb.gameObject.SetActive(false);
                shopGomb.gameObject.SetActive(false);
                moreGamesButton.gameObject.SetActive(false);
                minigameListaGomb.gameObject.SetActive(false);
                szobaListaGomb.gameObject.SetActive(false);
                karakterValsztoGomb.gameObject.SetActive(false);
            }
        }
        
        if (kiegeszitoTipustValasztEppen && !inappozik)
        {
            szobaValtas(aktSzobaAzon);
            kiegeszitoTipustValasztEppen = false;
        }

        if (kiegeszitokKozottValogatEppen && !inappozik)
        {
            szobaValtas(aktSzobaAzon);
            kiegeszitokKozottValogatEppen = false;
            shopGombMegnyomasa();
        }
        if (szobatValasztEppen)
        {
            szobaValtas(aktSzobaAzon);
            szobatValasztEppen = false;
        }
        if (minigametValasztEppen)
        {
            szobaValtas(aktSzobaAzon);
            minigametValasztEppen = false;
        }

        if (inappozik)
        {
            if (kiegeszitoTipustValasztEppen)
            {
                szobaValtas(aktSzobaAzon);
                shopGombMegnyomasa();
            }
            else if (kiegeszitokKozottValogatEppen)
            {
                szobaValtas(aktSzobaAzon);
                shopGombMegnyomasa();
                kiegeszitoTipusValasztasInt(valasztottKiegTipusAzon);
            }
            else if (aktSzobaAzon == KONYHA && aktAllapot == ALLAPOTESZIK)
            {
                szobaValtas(aktSzobaAzon);
                balALSOGombLekezel();
            }
            else
            {
                szobaValtas(aktSzobaAzon);
            }

            inappozik = false;
        }
    }

    /// <summary>
    /// Arms a food drag: the button name is the kajak row, and the child sprite named 100 or more
    /// supplies the icon copied to the dragged sprite.
    /// </summary>
    public void kajaGombMegnyomasa(tk2dUIItem item)
    {
        hanyadikElem = int.Parse(item.name);
        elemHuzasahozKeszul = true;
        elemHuzasahozLenyomTouchPos = Input.mousePosition;
        tk2dSlicedSprite ikon=null;
        foreach (tk2dSlicedSprite k in item.GetComponentsInChildren<tk2dSlicedSprite>())
        {

            int nameForNumber;
            if (int.TryParse(k.name, out nameForNumber))
            {
                if(nameForNumber >=100)
                ikon = k;
            }

        }
        mozgatottKaja.GetComponentInChildren<tk2dSprite>().SetSprite(ikon.spriteId);
    }


    /// <summary>
    /// Opens the shop's type list.
    /// </summary>
    public void shopGombMegnyomasa()
    {

        mindentLecsupaszit();
        nagyXGomb.gameObject.SetActive(true);
        inappCOINGomb.gameObject.SetActive(true);
        shopCameraAnchor.gameObject.SetActive(true);

        kiegeszitoTipustValasztEppen = true;
        kiegeszitokKozottValogatEppen = false;
        PelreVelAnalytics.SendView("Shop");
    }

    /// <summary>
    /// The pressed button's name is the accessory type index.
    /// </summary>
    public void kiegeszitoTipusValasztas(tk2dUIItem item)
    {
        kiegeszitoTipusValasztasInt(int.Parse(item.gameObject.name));
    }
    /// <summary>
    /// Shows the item list for a type and scrolls it back to the start, 0.1 nearer on z.
    /// </summary>
    public void kiegeszitoTipusValasztasInt(int h)
    {
        UnityEngine.Debug.Log(" kieg valasztas " + h);
        valasztottKiegTipusAzon = h;
        kiegeszitoTipustValasztEppen = false;
        kiegeszitokKozottValogatEppen = true;
        shopCameraAnchor.gameObject.SetActive(false);
        kiegScroll.gameObject.SetActive(true);
        kiegScroll.contentContainer.transform.position = new Vector3(kiegScroll.gameObject.transform.position.x, kiegScroll.gameObject.transform.position.y, kiegScroll.gameObject.transform.position.z - .1f);
        kiegeszitokListajaFrissit();
    }

    /// <summary>
    /// Rebuilds the item list for the selected type. Child sprites named below 100 are item slots,
    /// hidden when the slot has no item. Inside a slot, the first text mesh is the price, the first
    /// sprite is the image, a sliced sprite named 1000 or more is the lock, and an unnamed one is
    /// the coin icon.
    /// </summary>
    private void kiegeszitokListajaFrissit()
    {
        int i = 0;
        tk2dTextMesh ar = null;
        tk2dSlicedSprite coin = null;

        tk2dSprite kiegKep = null;
        tk2dSlicedSprite lvl=null;
        foreach (tk2dSlicedSprite k in kiegScroll.GetComponentsInChildren<tk2dSlicedSprite>(true))
        {

            int nameForNumber;
            if (int.TryParse(k.name, out nameForNumber))
            {

                if (nameForNumber < 100)
                {
                    if (kiegeszitok[valasztottKiegTipusAzon, nameForNumber, 1] == -1)
                    {
                        k.gameObject.SetActive(false);
                    }
                    else
                    {
                        k.gameObject.SetActive(true);
                        i++;
                        ar = k.gameObject.GetComponentsInChildren<tk2dTextMesh>(true)[0];
                        
                        kiegKep = k.gameObject.GetComponentsInChildren<tk2dSprite>(true)[0];
                        foreach (tk2dSlicedSprite j in k.GetComponentsInChildren<tk2dSlicedSprite>(true))
                        {

                            int nameForNumber2;
                            if (int.TryParse(j.name, out nameForNumber2))
                            {
                                if (nameForNumber2 >= 1000)
                                {
                                    lvl = j;
                                }
                            }
                            else
                            {
                                coin = j;
                                coin.gameObject.SetActive(false);
                                UnityEngine.Debug.Log(" coin " + coin.name);
                            }
                        }
                       
                        kiegKep.SetSprite(kiegTipSpriteName[valasztottKiegTipusAzon,nameForNumber]);
                        

                        // Locked items show lock, coin and price. Unlocked items that are not
                        // owned show coin and price, except a price of 0 (the crown), which shows
                        // neither. Owned items show neither.
                        if (kiegeszitok[valasztottKiegTipusAzon, nameForNumber, 1] > emberke.level)
                        {
                            lvl.gameObject.SetActive(true);
                            coin.gameObject.SetActive(true);
                            ar.gameObject.SetActive(true);
                            ar.text = kiegeszitok[valasztottKiegTipusAzon, nameForNumber, 0] + string.Empty;
                        }
                        else
                        {
                            lvl.gameObject.SetActive(false);

                            if (kiegeszitok[valasztottKiegTipusAzon, nameForNumber, 2] == 0)
                            {
                                coin.gameObject.SetActive(true);
                                ar.gameObject.SetActive(true);
                                ar.text = kiegeszitok[valasztottKiegTipusAzon, nameForNumber, 0] + string.Empty;
                                if(kiegeszitok[valasztottKiegTipusAzon, nameForNumber, 0]==0)
                                {
                                    ar.text = string.Empty;
                                    coin.gameObject.SetActive(false);
                                }
                            }
                            else
                            {
                                coin.gameObject.SetActive(false);
                                ar.gameObject.SetActive(false);
                            }
                        }
                    }
                }
            }
            else
            {
                // The non-numbered "X" (take off) entry is hidden for furniture, which cannot be
                // removed.
                if (valasztottKiegTipusAzon == valasztottKiegBUTORAzon && k.name == "X")
                {
                    k.gameObject.SetActive(false);
                }
                else
                {
                    k.gameObject.SetActive(true);
                }
            }
        }

        // The scroll length is the number of visible items plus one, times a fixed row length.
        kiegScroll.ContentLength = (i + 1) * 1.5215789f;
    }

    /// <summary>
    /// Saves the worn slot under "felvett{type}". Type 6 clears types 0 to 5, and wearing any other
    /// type clears type 6, so the two cannot be worn together.
    /// </summary>
    private void veddFelAKiegeszitot(int kiegTip, int sorsz)
    {
        PlayerPrefs.SetInt("felvett" + kiegTip, sorsz);
       
        if (kiegTip == 6) {
            for (int i = 0; i < 6; i++) {
                PlayerPrefs.SetInt("felvett" + i, -1);
            }
        }
        else if (PlayerPrefs.GetInt("felvett6", -1) != -1) {
            PlayerPrefs.SetInt("felvett6", -1);
        }
        kegSc.kiegeszitoketFrissit();
    }

    /// <summary>
    /// Clears the worn slot of the type selected in the shop (valasztottKiegTipusAzon) and
    /// refreshes the outfit.
    /// </summary>
    private void veddLeAKiegeszitot(int kiegTip)
    {
        PlayerPrefs.SetInt("felvett" + valasztottKiegTipusAzon, -1);
        kegSc.kiegeszitoketFrissit();
    }

    /// <summary>
    /// Opens the like-for-a-surprise window and blocks the rate and daily prompts while it shows.
    /// </summary>
    public void showCanGetSupriceWindow()
    {
        UnityEngine.Debug.Log("AAAAAA showCanGetSupriceWindow");

        likeForSupriseCameraAnchor.gameObject.SetActive(true);
        PelreVelAnalytics.SendView("SupriseForLikeWindow");
        showSuprise = true;
        giftboxGO.SetActive(false);
    }
    bool showSuprise;
    bool showCrownSuprise;
    GameObject ajtoHonnan;
    GameObject ajtoHova;

    public void missOutButtonClick()
    {
        UnityEngine.Debug.Log("missOutButtonClick");
        showSuprise = false;
        likeForSupriseCameraAnchor.gameObject.SetActive(false);
        PelreVelAnalytics.SendEvent("LikeWindow", "Click", "missOut");
    }
    /// <summary>
    /// Records that a like reward is pending, then opens the page. The next Start or resume grants
    /// the crown through getSupriseNoCheckLikes.
    /// </summary>
    public void likeForSupriseButtonClick()
    {
        UnityEngine.Debug.Log("likeForSupriseButtonClick");
        showSuprise = false;
        likeForSupriseCameraAnchor.gameObject.SetActive(false);
        PlayerPrefs.SetInt("likeEllenorzesKell", 1);
        PlayerPrefs.Save();
         UnityEngine.Debug.Log(PlayerPrefs.GetInt("likeEllenorzesKell", -111111) + "likeEllenorzesKell");
        PelreVelAnalytics.SendEvent("LikeWindow", "Click", "yesLikeUs");
        Application.OpenURL("https://www.facebook.com/pages/Games/000000000000000?fref=ts");
    }
    public void getSupriseHide()
    {
        getSupriseCameraAnchor.gameObject.SetActive(false);
        showCrownSuprise = false;
    }
    /// <summary>
    /// Grants the crown (type 0, slot 13) in memory and in PlayerPrefs. If a like was pending, the
    /// crown is also worn. It then shows the reward window and clears the pending flag.
    /// </summary>
    public void getSupriseNoCheckLikes()
    {
        UnityEngine.Debug.Log("getSupriseNoCheckLikes");
        PlayerPrefs.SetInt("k0_13", 1);
        kiegeszitok[0, 13, 2] = 1;
        PlayerPrefs.SetInt("crown", 1);
        if(PlayerPrefs.GetInt("likeEllenorzesKell",0)==1)
        {
            veddFelAKiegeszitot(0, 13);
        }
        getSupriseCameraAnchor.gameObject.SetActive(true);
        PlayerPrefs.SetInt("likeEllenorzesKell",0);
        showCrownSuprise = true;
    }


    /// <summary>
    /// Handles a shop item press. A non-numeric button removes the worn item; furniture is ignored.
    /// The level is checked first. An owned wearable is put on. A price of 0 opens the surprise
    /// window. Otherwise a confirmation with BUY opens if coins suffice, or the in-app window if
    /// not.
    /// </summary>
    public void kiegeszitoGombLekezel(tk2dUIItem item)
    {
        int nameForNumber;   
        if (int.TryParse(item.gameObject.name, out nameForNumber))
        {
            hanyadikKiegeszito = nameForNumber;
            if (kiegeszitok[valasztottKiegTipusAzon, hanyadikKiegeszito, 1] <= emberke.level)
            {

                if (kiegeszitok[valasztottKiegTipusAzon, int.Parse(item.gameObject.name), 2] > 0)
                {
                    if (valasztottKiegTipusAzon != valasztottKiegBUTORAzon)//ha butor nem veszunk fel!
                    {
                        veddFelAKiegeszitot(valasztottKiegTipusAzon, hanyadikKiegeszito);
                    }
                }
                else
                {

                    if (kiegeszitok[valasztottKiegTipusAzon, nameForNumber, 0] == 0)
                    {
                        UnityEngine.Debug.Log(" KORONA " );
                        showCanGetSupriceWindow();
                        return;
                    }
                    int ara = kiegeszitok[valasztottKiegTipusAzon, hanyadikKiegeszito, 0];
                    if (aktCoin >= ara)
                    {
                        if (valasztottKiegTipusAzon != valasztottKiegBUTORAzon)
                        {
                            // The purchase saves ownership under "k{type}_{slot}", deducts the
                            // price captured in ara, refreshes the list, and wears the item or
                            // places the furniture.
                            new WarningWindow("Buy accessory\n" + kiegeszitok[valasztottKiegTipusAzon, hanyadikKiegeszito, 0] + " coins", () =>
                            {

                                kiegeszitok[valasztottKiegTipusAzon, hanyadikKiegeszito, 2] = 1;
                                PlayerPrefs.SetInt("k" + valasztottKiegTipusAzon + "_" + hanyadikKiegeszito, 1);
                                aktCoinModosult(aktCoin - ara);
                                coinKiirasFrissit();
                                kiegeszitokListajaFrissit();
                                if (valasztottKiegTipusAzon != valasztottKiegBUTORAzon)//ha butor nem veszunk fel!
                                {
                                    veddFelAKiegeszitot(valasztottKiegTipusAzon, hanyadikKiegeszito);
                                }
                                else
                                {

                                    teddLeAButort(valasztottKiegTipusAzon, hanyadikKiegeszito);
                                }
                                UnityEngine.Debug.Log("Button pressed");
                            }, "BUY");
                        }
                        else
                        {
                            new WarningWindow("Buy furniture\n" + kiegeszitok[valasztottKiegTipusAzon, hanyadikKiegeszito, 0] + " coins", () =>
                            {

                                kiegeszitok[valasztottKiegTipusAzon, hanyadikKiegeszito, 2] = 1;
                                PlayerPrefs.SetInt("k" + valasztottKiegTipusAzon + "_" + hanyadikKiegeszito, 1);
                                aktCoinModosult(aktCoin - ara);
                                coinKiirasFrissit();
                                kiegeszitokListajaFrissit();
                                {

                                    teddLeAButort(valasztottKiegTipusAzon, hanyadikKiegeszito);
                                }
                                UnityEngine.Debug.Log("Button pressed");
                            }, "BUY");
                        }


                        // Relabels the cancel button of the window just opened, found by its tag.
                        GameObject cancelGomb = GameObject.FindGameObjectWithTag("cancelButtonWARNING");
                        cancelGomb.GetComponentInChildren<tk2dTextMesh>().text = "cancel";

                    }
                    else
                    {
                        inappotFeldoboGombLekezelese();
                    }
                }
            }
            else
            {

                new WarningWindow("Locked\nLevel " + kiegeszitok[valasztottKiegTipusAzon, hanyadikKiegeszito, 1] + " required");
            }
        }
        else
        {
            if (valasztottKiegTipusAzon != valasztottKiegBUTORAzon)//ha butot nem veszunk fel!
            {

                veddLeAKiegeszitot(valasztottKiegTipusAzon);
            }
        }


    }

    /// <summary>
    /// Shows or hides every renderer of the furniture object for this slot, according to its owned
    /// flag.
    /// </summary>
    private void teddLeAButort(int valasztottKiegTipusAzon, int hanyadikKiegeszito)
    {
        if (kiegeszitok[valasztottKiegTipusAzon, hanyadikKiegeszito, 2] > 0)
        {
            foreach (Renderer re in butorokGameObject[hanyadikKiegeszito].GetComponentsInChildren<Renderer>(true))
            {
                re.enabled = true;
            }
        }
        else
        {
            foreach (Renderer re in butorokGameObject[hanyadikKiegeszito].GetComponentsInChildren<Renderer>(true))
            {
                re.enabled = false;
            }
        }

    }

    /// <summary>
    /// Moves one room right unless dragging, already in the last room, asleep or eating.
    /// </summary>
    public void jobbSzobaGombMegnyomasa()
    {
        if (elemetHuzza)
        {
            return;
        }
        if (aktSzobaAzon < (szobakSzama - 1) && aktAllapot != ALLAPOTALSZIK && aktAllapot != ALLAPOTESZIK)
        {
            PelreVelAnalytics.SendView(szobaNeveA[aktSzobaAzon + 1]);
            szobaValtas(aktSzobaAzon + 1);
        }
    }
    /// <summary>
    /// Moves one room left under the same limits.
    /// </summary>
    public void balSzobaGombMegnyomasa()
    {
        if (elemetHuzza)
        {
            return;
        }
        if (0 < aktSzobaAzon && aktAllapot != ALLAPOTALSZIK && aktAllapot != ALLAPOTESZIK)
        {
            PelreVelAnalytics.SendView(szobaNeveA[aktSzobaAzon - 1]);
            szobaValtas(aktSzobaAzon - 1);
        }
    }
    private string lastColliderName = string.Empty;
    /// <summary>
    /// Changes room. With a different room and kellseta true, it sets up the walk: start and target
    /// house positions, door pair, facing, and queued RunBool, which FixedUpdate turns into the
    /// 100-step walk. Otherwise it rebuilds the room at once; callers pass the current room to
    /// restore the buttons after a window.
    /// </summary>
    public void szobaValtas(int ujSzAzonosito, bool kellseta = true)
    {
        lastColliderName = string.Empty;
        szobaGameObject[FURDO].transform.FindChild("water_anim").GetComponent<Renderer>().enabled = false;
        vizSzamlalo = 0;
        if (ujSzAzonosito != aktSzobaAzon && kellseta)//van szobavaltas
        {
            mindentLecsupaszit();
            utonVanSzoba = ujSzAzonosito; 
            felAllasUtanLejatszandoAnimBoolja = "RunBool";
            // The starting height leaves out the garden lift, because the walk adds it back during
            // the garden part of the move.
            hazValtaskorIndultPos = new Vector3(hazAktualisPos.x, hazAktualisPos.y - ((aktSzobaAzon == KERT) ? kertSzobaMagassagKulonbseg: 0f), hazAktualisPos.z);
            hazCelPos = new Vector3(hazAlapPos.x - ujSzAzonosito * oldalraElmozdulasSzobaKozepKozott, hazAlapPos.y, hazAlapPos.z);

            szobaGameObject[ujSzAzonosito].SetActive(true);
            if (ujSzAzonosito < aktSzobaAzon)
            {
                for (int i = 0; i < karakterGameObjectSOK.Length; i++)
                {

                    karakterGameObjectSOK[i].transform.rotation = Quaternion.Euler(0, 230, 0);
                }
                // Walking left uses door 2*current+1 and the destination's door 2*target; walking
                // right uses 2*current and 2*target+1.
                ajtoHonnan = ajtoGameObjectek[(aktSzobaAzon * 2) + 1];
                ajtoHova = ajtoGameObjectek[(utonVanSzoba * 2)];

            }
            else
            {
                for (int i = 0; i < karakterGameObjectSOK.Length; i++)
                {

                    karakterGameObjectSOK[i].transform.rotation = Quaternion.Euler(0, 130, 0);
                }
                ajtoHonnan = ajtoGameObjectek[(aktSzobaAzon * 2)];
                ajtoHova = ajtoGameObjectek[(utonVanSzoba * 2) + 1];
            }
        }
        else
        {
            tenylegesSzobaValtas(ujSzAzonosito);
            for (int j = 0; j < animSOK.Length; j++)
            {
                animSOK[j].SetBool("RunBool", false);
            }
            szobaGameObject[ujSzAzonosito].SetActive(true);
        }
    }

    /// <summary>
    /// Makes a room current and resets the interface: it ends drags, closes panels and lists,
    /// rewinds room animations and positions the house. It then sets the arrow and bottom buttons
    /// for that room and state. With futott true, the room's help appears the first time it is
    /// entered.
    /// </summary>
    public void tenylegesSzobaValtas(int ujSzAzon, bool futott = false)
    {
        szobaValtasSzamlalo = 0;
        felallAnimElottBool = false;
        mikrofonButton.gameObject.SetActive(false);

        vizSzamlalo = 0;

        elemetHuzza = false;
        elemHuzasahozKeszul = false;
        hanyadikElem = -1;
        settingsCameraAnchor.gameObject.SetActive(false);
        skinUploderCameraAnchor.gameObject.SetActive(false);
        nevTextMesh.gameObject.SetActive(true);
        moreGamesButton.gameObject.SetActive(true);

        skinUploderWindowButton.gameObject.SetActive(false);

        fotoShareButton.gameObject.SetActive(true);

        helpButton.gameObject.SetActive(true);

        inappozik = false;
        inappCOINGomb.gameObject.SetActive(true);

        // An index below 0 returns after the first resets, leaving the rooms and buttons as they
        // were.
        if (ujSzAzon < 0 || szobakSzama < ujSzAzon)
        {
            return;
        }
        if (aktAllapot != ALLAPOTALSZIK)
        {
            mikrofonButton.gameObject.SetActive(true);
        }
        else
        {
            mikrofonButton.gameObject.SetActive(false);
        }
        // Every Animation in every room is rewound to the start of its "Take 001" clip and stopped
        // before the rooms are hidden, so props start from rest when shown again.
        for (int i = 0; i < szobakSzama; i++)
        {
            foreach (Animation anim in szobaGameObject[i].GetComponentsInChildren<Animation>(true))
            {
                anim["Take 001"].time = 0;
                anim.Sample();
                anim.Stop();

            }
            szobaGameObject[i].SetActive(false);
        }
        aktSzobaAzon = ujSzAzon;
        szobaGameObject[aktSzobaAzon].SetActive(true);
        hazAktualisPos = new Vector3(hazAlapPos.x - aktSzobaAzon * oldalraElmozdulasSzobaKozepKozott, hazAlapPos.y + ((aktSzobaAzon == KERT) ? kertSzobaMagassagKulonbseg : 0f), hazAlapPos.z);
        hazGameObject.transform.position = hazAktualisPos;
        if (aktSzobaAzon == (szobakSzama - 1))
        {
            jobbSzobaGomb.gameObject.SetActive(false);
        }
        else
        {
            jobbSzobaGomb.gameObject.SetActive(true);
        }
        if (aktSzobaAzon == 0)
        {
            balSzobaGomb.gameObject.SetActive(false);
        }
        else
        {
            balSzobaGomb.gameObject.SetActive(true);
        }

        kiegeszitoTipustValasztEppen = false;

        kiegScroll.gameObject.SetActive(false);
        szobaNeveTextMesh.gameObject.SetActive(true);
        szobaNeveTextMesh.text = szobaNeve[aktSzobaAzon];

        fentiAdatokCameraAnchor.gameObject.SetActive(false);
        fentiAdatokGomb.gameObject.SetActive(true);
        inappCameraAnchor.gameObject.SetActive(false);
        coinTextMesh.gameObject.SetActive(true);
        coinKiirasFrissit();
        lvlTextMesh.gameObject.SetActive(true);
        lvlTextMesh.text = "Lvl\n" + emberke.level;
        shopGomb.gameObject.SetActive(true);
        minigameListaGomb.gameObject.SetActive(true);
        szobaListaGomb.gameObject.SetActive(true);
        karakterValsztoGomb.gameObject.SetActive(true);

        if (aktAllapot == ALLAPOTALSZIK || aktAllapot == ALLAPOTESZIK)
        {

            shopGomb.gameObject.SetActive(false);
            minigameListaGomb.gameObject.SetActive(false);
            szobaListaGomb.gameObject.SetActive(false);
            karakterValsztoGomb.gameObject.SetActive(false);
        }
        shopCameraAnchor.gameObject.SetActive(false);

        minigameListaCameraAnchor.gameObject.SetActive(false);
        szobaListaCameraAnchor.gameObject.SetActive(false);
        szobatValasztEppen = false;
        minigametValasztEppen = false;
        jobbAlsoGomb.gameObject.SetActive(true);
        balAlsoGomb.gameObject.SetActive(true);
        moreGamesButton.gameObject.SetActive(true);
        // The icon of each bottom button is the last child sliced sprite other than the button
        // itself.
        tk2dSlicedSprite bal = null;
        foreach (tk2dSlicedSprite k in balAlsoGomb.gameObject.GetComponentsInChildren<tk2dSlicedSprite>())
        {
            if (k != balAlsoGomb)
            {
                bal = k;
            }
        }
        tk2dSlicedSprite jobb = null;
        foreach (tk2dSlicedSprite k in jobbAlsoGomb.gameObject.GetComponentsInChildren<tk2dSlicedSprite>())
        {
            if (k != jobbAlsoGomb)
            {
                jobb = k;
            }
        }
        // Per-room bottom buttons: bath and toilet; egg game (garden, no right button); settings
        // and credits; football and jumping game; food and flappy game; bed and planet game, or
        // just wake-up while asleep.
        if (aktSzobaAzon == FURDO)
        {
            jobb.SetSprite("icon_wc");
            jobb.dimensions = new Vector2(130f, 180f);
            jobb.transform.localPosition = new Vector3(-0.5f, 0.2f, 0f);
            bal.SetSprite("icon_bath");
            bal.dimensions = new Vector2(280f, 170f);
            bal.transform.localPosition = new Vector3(0.1f, 0.3f, 0f);
        }
        else if (aktSzobaAzon == KERT)
        {
            jobbAlsoGomb.gameObject.SetActive(false);
            bal.SetSprite("icon_egg");
            bal.dimensions = new Vector2(144f, 216f);
            bal.transform.localPosition = new Vector3(0.45f, 0.26f, 0f);
        }
        else if (aktSzobaAzon == NAPPALI)
        {
            balAlsoGomb.gameObject.SetActive(true);
            bal.SetSprite("icon_settings");
            bal.dimensions = new Vector2(160f, 160f);
            bal.transform.localPosition = new Vector3(0.356f, 0.269f, 0f);
            jobbAlsoGomb.gameObject.SetActive(true);
            jobb.SetSprite("credits");
            jobb.dimensions = new Vector2(256f, 256f);
            jobb.transform.localPosition = new Vector3(-0.13f, 0.01f, 0f);
        }
        else if (aktSzobaAzon == GYEREK)
        {
            jobbAlsoGomb.gameObject.SetActive(true);
            jobb.SetSprite("icon_doodle");
            jobb.dimensions = new Vector2(140f, 230f);
            jobb.transform.localPosition = new Vector3(-0.4412f, 0.1092f, 0f);

            bal.SetSprite("icon_deka");
            bal.dimensions = new Vector2(216f, 204f);
            bal.transform.localPosition = new Vector3(0.25f, 0.19f, 0f);
        }
        else if (aktSzobaAzon == KONYHA)
        {
            bal.SetSprite("icon_fork");
            bal.dimensions = new Vector2(240f, 250f);
            bal.transform.localPosition = new Vector3(0.2f, 0.05f, 0f);
            jobb.SetSprite("icon_flappy");
            jobb.dimensions = new Vector2(336f, 180f);
            jobb.transform.localPosition = new Vector3(-0.05f, 0.277f, 0f);
        }
        else if (aktSzobaAzon == HALO)
        {
            if (aktAllapot != ALLAPOTALSZIK)
            {
                jobbSzobaGomb.gameObject.SetActive(false);
                balSzobaGomb.gameObject.SetActive(true);
                balAlsoGomb.gameObject.SetActive(true);
                moreGamesButton.gameObject.SetActive(true);

                bal.SetSprite("icon_moon");
                bal.dimensions = new Vector2(250f, 240f);
                bal.transform.localPosition = new Vector3(0.18f, 0.082f, 0f);
                jobbAlsoGomb.gameObject.SetActive(true);
                jobb.SetSprite("icon_planet");
                jobb.dimensions = new Vector2(300f, 228f);
                jobb.transform.localPosition = new Vector3(-0.015f, 0.0622f, 0f);
            }
            else
            {
                jobbSzobaGomb.gameObject.SetActive(false);
                balSzobaGomb.gameObject.SetActive(false);
                jobbAlsoGomb.gameObject.SetActive(false);
                moreGamesButton.gameObject.SetActive(false);
                balAlsoGomb.gameObject.SetActive(true);
                bal.SetSprite("icon_wakeup");
                bal.dimensions = new Vector2(250f, 240f);
                bal.transform.localPosition = new Vector3(0.18f, 0.082f, 0f);

            }


        }

        kajaScroll.gameObject.SetActive(false);
        nagyXGomb.gameObject.SetActive(false);

        if (futott && PlayerPrefs.GetInt("help" + aktSzobaAzon, -1) == -1)
        {
            autoHelpFEL();
            PlayerPrefs.SetInt("help" + aktSzobaAzon, 1);
        }

    }

    /// <summary>
    /// Opens settings with the current name and the music and sound icons, and hides the left
    /// bottom button.
    /// </summary>
    private void settingsFeldob()
    {
        settingsCameraAnchor.gameObject.SetActive(true);

        if (BoneyName != string.Empty)
        {

            settingsCameraAnchor.GetComponentsInChildren<tk2dUITextInput>(true)[0].Text = BoneyName;
        }
        if (vanZene)
        {
            zeneIcon.SetSprite("icon_musicon");
        }
        else
        {
            zeneIcon.SetSprite("icon_musicoff");
        }
        zeneIcon.dimensions = new Vector2(149f, 192f);
        zeneIcon.transform.localPosition = new Vector3(0f, 0f, 0f);

        balAlsoGomb.gameObject.SetActive(false);

        if (vanHang)
        {
            hangIcon.SetSprite("icon_soundon");
        }
        else
        {
            hangIcon.SetSprite("icon_soundoff");
        }
        hangIcon.dimensions = new Vector2(133f, 147f);
        hangIcon.transform.localPosition = new Vector3(0f, 0f, 0f);
    }

    /// <summary>
    /// Closing settings saves the name, then rebuilds the room.
    /// </summary>
    private void settingsEltuntet()
    {
        nevBeirasaOK();
        settingsCameraAnchor.gameObject.SetActive(false);
        szobaValtas(aktSzobaAzon);
    }

    /// <summary>
    /// Toggles effects, saves the setting, attaches or removes the click sound on every GUI sound
    /// item, and updates the icon.
    /// </summary>
    private void hangChange()
    {
        if (vanHang)
        {
            PlayerPrefs.SetInt("vanHang", 0);
            vanHang = false;
            foreach (tk2dUISoundItem l in guiCamera.GetComponentsInChildren<tk2dUISoundItem>(true))
            {
                l.OnDisable();
                l.clickButtonSound = null;

            }

        }
        else
        {
            PlayerPrefs.SetInt("vanHang", 1);
            vanHang = true;
            AudioClip clicked = (AudioClip)Resources.Load("click");
            foreach (tk2dUISoundItem l in guiCamera.GetComponentsInChildren<tk2dUISoundItem>(true))
            {
                l.clickButtonSound = clicked;
                l.OnEnable();

            }
        }

        if (vanHang)
        {
            hangIcon.SetSprite("icon_soundon");
        }
        else
        {
            hangIcon.SetSprite("icon_soundoff");
        }
    }

    /// <summary>
    /// Toggles music, saves the setting, starts or stops the background track, and updates the
    /// icon.
    /// </summary>
    private void zeneChange()
    {
        if (vanZene)
        {
            PlayerPrefs.SetInt("vanZene", 0);
            vanZene = false;
            hatterZene.Stop();
        }
        else
        {
            PlayerPrefs.SetInt("vanZene", 1);
            vanZene = true;
            hatterZene.Play();
        }

        if (vanZene)
        {
            zeneIcon.SetSprite("icon_musicon");
        }
        else
        {
            zeneIcon.SetSprite("icon_musicoff");
        }
    }

    /// <summary>
    /// Opens the coin shop unless a bedtime, wake or toilet sequence is running. Text meshes named
    /// 10 to 15 take the names of the first six purchasable items, and 110 to 115 their localised
    /// prices, with fixed fallbacks when no price is known.
    /// </summary>
    private void inappotFeldoboGombLekezelese()
    {
        PelreVelAnalytics.SendView("InAppPurchase");
        if (lefekvesSzamlalo == 0 && felkelesSzamlalo == 0 && wcreSzamlalo == 0)
        {
            inappozik = true;
            mindentLecsupaszit();
            inappCameraAnchor.gameObject.SetActive(true);

            foreach (tk2dTextMesh ttm in inappCameraAnchor.GetComponentsInChildren<tk2dTextMesh>())
            {
                int nameForNumber;
                if (int.TryParse(ttm.name, out nameForNumber))
                {
                    switch (nameForNumber)
                    {
                        case 10:
                            ttm.text = Unibiller.AllPurchasableItems[0].name;
                            break;
                        case 11:
                            ttm.text = Unibiller.AllPurchasableItems[1].name;
                            break;
                        case 12:
                            ttm.text = Unibiller.AllPurchasableItems[2].name;
                            break;
                        case 13:
                            ttm.text = Unibiller.AllPurchasableItems[3].name;
                            break;
                        case 14:
                            ttm.text = Unibiller.AllPurchasableItems[4].name;
                            break;
                        case 15:
                            ttm.text = Unibiller.AllPurchasableItems[5].name;
                            break;

                        //110...
                        case 110:
                            ttm.text = Unibiller.AllPurchasableItems[0].localizedPriceString != null ? Unibiller.AllPurchasableItems[0].localizedPriceString : "$1.99";
                            break;
                        case 111:
                            ttm.text = Unibiller.AllPurchasableItems[1].localizedPriceString != null ? Unibiller.AllPurchasableItems[1].localizedPriceString : "$2.99";
                            break;
                        case 112:
                            ttm.text = Unibiller.AllPurchasableItems[2].localizedPriceString != null ? Unibiller.AllPurchasableItems[2].localizedPriceString : "$3.99";
                            break;
                        case 113:
                            ttm.text = Unibiller.AllPurchasableItems[3].localizedPriceString != null ? Unibiller.AllPurchasableItems[3].localizedPriceString : "$4.99";
                            break;
                        case 114:
                            ttm.text = Unibiller.AllPurchasableItems[4].localizedPriceString != null ? Unibiller.AllPurchasableItems[4].localizedPriceString : "$9.99";
                            break;
                        case 115:
                            ttm.text = Unibiller.AllPurchasableItems[5].localizedPriceString != null ? Unibiller.AllPurchasableItems[5].localizedPriceString : "$14.99";
                            break;
                    }
                }

            }
            inappCOINGomb.gameObject.SetActive(false);
            nagyXGomb.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Stamps the ad time before showing, so the button stays hidden for 24 hours even if the ad is
    /// skipped; 50 coins are added just for a finished ad.
    /// </summary>
    private void reklamGombClick()
    {
        PlayerPrefs.SetString("lastAdTime", System.DateTime.Now.ToString());
        ShowOptions options = new ShowOptions();
        options.resultCallback = result => {

            if (result == ShowResult.Finished)
            {
                aktCoinModosult( aktCoin + 50);
                coinKiirasFrissit();
            }
        };

        Advertisement.Show(null, options);
    }

    private void inappVevoGombokLekezelese(tk2dUIItem item)
    {
        UnibillhezScript.InitiatePurchase(item);
    }

    /// <summary>
    /// Any purchase result closes the coin shop through the close button logic.
    /// </summary>
    public void inappotVett(bool sikerult)
    {
        nagyXGombMegnyomasa();
    }

    /// <summary>
    /// Fills the needs panel: text meshes named 0 to 5 get mood, hunger, fatigue, dirt, experience
    /// and toilet, and 16 gets the level. The experience strip width is the percentage over 100
    /// times 720, so 25% gives 180.
    /// </summary>
    private void fentiAdatokBeallit()
    {
        foreach (tk2dTextMesh ttm in fentiAdatokCameraAnchor.GetComponentsInChildren<tk2dTextMesh>())
        {
            int nameForNumber;
            if (int.TryParse(ttm.name, out nameForNumber))
            {
                switch (nameForNumber)
                {
                    case 0:
                        ttm.text = emberke.getKedv();
                        break;
                    case 1:
                        ttm.text = emberke.getEhseg();
                        break;
                    case 2:
                        ttm.text = emberke.getFaradtsag();
                        break;
                    case 3:
                        ttm.text = emberke.getKoszossag();
                        break;
                    case 4:
                        ttm.text = emberke.getTapasztalat();
                        break;
                    case 5:
                        ttm.text = emberke.getWc();
                        break;
                    case 16:
                        ttm.text = "Level: " + emberke.level;
                        break;
                }
            }
        }
        tapasztalatJelzoAlap.dimensions = new Vector2(tapasztalatJelzoAlapHossz, tapasztalatJelzoAlapMagassag);
        tapasztalatJelzoCsik.dimensions = new Vector2(emberke.getTapasztalatSzazalek() / 100.0f * tapasztalatJelzoAlapHossz, tapasztalatJelzoAlapMagassag);
    }

    /// <summary>
    /// Hides every button, label, list and panel of the interface; each caller then enables what
    /// its screen needs.
    /// </summary>
    private void mindentLecsupaszit()
    {
        helpButton.gameObject.SetActive(false);

        balSzobaGomb.gameObject.SetActive(false);
        jobbSzobaGomb.gameObject.SetActive(false);

        balAlsoGomb.gameObject.SetActive(false);
        jobbAlsoGomb.gameObject.SetActive(false);
        shopGomb.gameObject.SetActive(false);

        inappCOINGomb.gameObject.SetActive(false);
        lvlTextMesh.gameObject.SetActive(false);
        szobaNeveTextMesh.gameObject.SetActive(false);
        nagyXGomb.gameObject.SetActive(false);

        fentiAdatokGomb.gameObject.SetActive(false);
        kajaScroll.gameObject.SetActive(false);
        shopCameraAnchor.gameObject.SetActive(false);
        kiegScroll.gameObject.SetActive(false);
        fentiAdatokCameraAnchor.gameObject.SetActive(false);
        nevTextMesh.gameObject.SetActive(false);
        moreGamesButton.gameObject.SetActive(false);
        settingsCameraAnchor.gameObject.SetActive(false);
        fotoShareButton.gameObject.SetActive(false);
        skinUploderWindowButton.gameObject.SetActive(false);
        mikrofonButton.gameObject.SetActive(false);
        skinUploderCameraAnchor.gameObject.SetActive(false);
        minigameListaCameraAnchor.gameObject.SetActive(false);
        szobaListaCameraAnchor.gameObject.SetActive(false);
        minigameListaGomb.gameObject.SetActive(false);
        szobaListaGomb.gameObject.SetActive(false);
        karakterValsztoGomb.gameObject.SetActive(false);
    }

    /// <summary>
    /// Opens the needs panel unless dragging.
    /// </summary>
    public void adatokGombLekezel()
    {
        if (elemetHuzza)
        {
            return;
        }
        adatokatMutat = true;
        mindentLecsupaszit();

        fentiAdatokCameraAnchor.gameObject.SetActive(true);
        fentiAdatokBeallit();
        nagyXGomb.gameObject.SetActive(true);
    }

    public void mainShareLenyomasa()
    {
        fbsc.fotoShareMost();
    }


    /// <summary>
    /// Bath button: starts the sponge drag from the button if the character accepts a bath;
    /// otherwise it plays the refusal pose for 50 steps.
    /// </summary>
    public void balALSOGombLENYOMASA(tk2dUIItem i)
    {
        if (aktSzobaAzon == FURDO)
        {
            if (emberke.elfogadjaEATevekenyseget(ALLAPOTFURDIK))
            {
                furdesSzamlalo = 0;
                elemetHuzza = true;
                mozgatottFurdes.gameObject.transform.position =
                            i.gameObject.transform.position;
                aktAllapot = ALLAPOTFURDIK;
            }
            else
            {

                for (int i2 = 0; i2 < animBoolok.Length; i2++)
                {
                    for (int j = 0; j < animSOK.Length; j++)
                    {

                        animSOK[j].SetBool(animBoolok[i2], false);
                    }
                }
                for (int j = 0; j < animSOK.Length; j++)
                {
                    animSOK[j].SetBool("NoBool", true);
                }
                boolTimer = boolTimerSzamol - 50;
            }
        }
    }

    /// <summary>
    /// Left bottom button, by room: egg game, settings, football game, food list, or bed and wake.
    /// The bathroom's button is handled by balALSOGombLENYOMASA. Each game first saves the room so
    /// Start returns to it, and a refused activity plays the refusal pose.
    /// </summary>
    public void balALSOGombLekezel()
    {
        UnityEngine.Debug.Log(" bal also lekezel ");
        if (elemetHuzza)
        {
            return;
        }
        if (aktSzobaAzon == FURDO)
        {
        }
        else if (aktSzobaAzon == KERT)
        {
            if (emberke.elfogadjaEATevekenyseget(ALLAPOTJATSZIK))
            {
                PlayerPrefs.SetInt("ideKellValtaniSzoba", aktSzobaAzon);
                PelreVelAnalytics.SendView("MiniGameEggs");
                Application.LoadLevel("TojasGyujto");
            }
            else
            {

                for (int i = 0; i < animBoolok.Length; i++)
                {
                    for (int j = 0; j < animSOK.Length; j++)
                    {

                        animSOK[j].SetBool(animBoolok[i], false);
                    }
                }
                for (int j = 0; j < animSOK.Length; j++)
                {
                    animSOK[j].SetBool("NoBool", true);
                }
                boolTimer = boolTimerSzamol - 50;
            }
        }
        else if (aktSzobaAzon == NAPPALI)
        {
            mindentLecsupaszit();
            settingsFeldob();
        }
        else if (aktSzobaAzon == GYEREK)
        {
            if (emberke.elfogadjaEATevekenyseget(ALLAPOTJATSZIK))
            {
                PlayerPrefs.SetInt("ideKellValtaniSzoba", aktSzobaAzon);
                PelreVelAnalytics.SendView("MiniGameFootball");
                Application.LoadLevel("Dekazos");
            }
            else
            {

                for (int i = 0; i < animBoolok.Length; i++)
                {
                    for (int j = 0; j < animSOK.Length; j++)
                    {

                        animSOK[j].SetBool(animBoolok[i], false);
                    }
                }
                for (int j = 0; j < animSOK.Length; j++)
                {
                    animSOK[j].SetBool("NoBool", true);
                }
                boolTimer = boolTimerSzamol - 50;
            }
        }
        else if (aktSzobaAzon == KONYHA)
        {
            // Opens the food list scrolled back to its start.
            allapotValtas(ALLAPOTESZIK);
            
            lvlTextMesh.gameObject.SetActive(false);
            kajaScroll.gameObject.SetActive(true);
            kajaScroll.contentContainer.transform.position = new Vector3(kajaScroll.gameObject.transform.position.x, kajaScroll.gameObject.transform.position.y, kajaScroll.gameObject.transform.position.z - .1f);
        }
        else if (aktSzobaAzon == HALO)
        {
            if (aktAllapot != ALLAPOTALSZIK)
            {
                if (emberke.elfogadjaEATevekenyseget(ALLAPOTALSZIK))
                {
                    menjLefekudni();
                }
                else
                {
                    for (int i = 0; i < animBoolok.Length; i++)
                    {
                        for (int j = 0; j < animSOK.Length; j++)
                        {

                            animSOK[j].SetBool(animBoolok[i], false);
                        }
                    }
                    for (int j = 0; j < animSOK.Length; j++)
                    {
                        animSOK[j].SetBool("NoBool", true);
                    }
                    boolTimer = boolTimerSzamol - 50;
                }
            }
            else
            {
                UnityEngine.Debug.Log(" keljFel ");
                keljFel();
            }
        }
    }

    /// <summary>
    /// Right bottom button, by room: toilet, nothing in the garden, the about window, and the
    /// jumping, flappy and planet games.
    /// </summary>
    public void jobbALSOGombLekezel()
    {
        if (elemetHuzza)
        {
            return;
        }
        if (aktSzobaAzon == FURDO)
        {
            if (emberke.elfogadjaEATevekenyseget(ALLAPOTWC))
            {
                menjWcre();
            }
            else
            {

                for (int i = 0; i < animBoolok.Length; i++)
                {
                    for (int j = 0; j < animSOK.Length; j++)
                    {

                        animSOK[j].SetBool(animBoolok[i], false);
                    }
                }
                for (int j = 0; j < animSOK.Length; j++)
                {
                    animSOK[j].SetBool("NoBool", true);
                }
                boolTimer = boolTimerSzamol - 50;
            }
        }
        else if (aktSzobaAzon == KERT)
        {
            //semmi

        }
        else if (aktSzobaAzon == NAPPALI)
        {
            string verzio = "2.85";
            new WarningWindow("Blocky Bro " + verzio + "\n\nStudio Support\ninfo@studio.example");


        }
        else if (aktSzobaAzon == GYEREK)
        {
            if (emberke.elfogadjaEATevekenyseget(ALLAPOTJATSZIK))
            {
                PlayerPrefs.SetInt("ideKellValtaniSzoba", aktSzobaAzon);
                PelreVelAnalytics.SendView("MiniGameDoodle");
                Application.LoadLevel("DoodleJump");
            }
            else
            {

                for (int i = 0; i < animBoolok.Length; i++)
                {
                    for (int j = 0; j < animSOK.Length; j++)
                    {

                        animSOK[j].SetBool(animBoolok[i], false);
                    }
                }
                for (int j = 0; j < animSOK.Length; j++)
                {
                    animSOK[j].SetBool("NoBool", true);
                }
                boolTimer = boolTimerSzamol - 50;
            }
        }
        else if (aktSzobaAzon == KONYHA)
        {
            if (emberke.elfogadjaEATevekenyseget(ALLAPOTJATSZIK))
            {
                PlayerPrefs.SetInt("ideKellValtaniSzoba", aktSzobaAzon);
                PelreVelAnalytics.SendView("MiniGameFlappy");
                Application.LoadLevel("FlappyBoney");
            }
            else
            {

                for (int i = 0; i < animBoolok.Length; i++)
                {
                    for (int j = 0; j < animSOK.Length; j++)
                    {

                        animSOK[j].SetBool(animBoolok[i], false);
                    }
                }
                for (int j = 0; j < animSOK.Length; j++)
                {
                    animSOK[j].SetBool("NoBool", true);
                }
                boolTimer = boolTimerSzamol - 50;
            }
        }
        else if (aktSzobaAzon == HALO)
        {
            if (emberke.elfogadjaEATevekenyseget(ALLAPOTJATSZIK))
            {
                PlayerPrefs.SetInt("ideKellValtaniSzoba", aktSzobaAzon);
                PelreVelAnalytics.SendView("MiniGameLanding");
                Application.LoadLevel("BolygoraLeszallos");
            }
            else
            {
                for (int i = 0; i < animBoolok.Length; i++)
                {
                    for (int j = 0; j < animSOK.Length; j++)
                    {

                        animSOK[j].SetBool(animBoolok[i], false);
                    }
                }
                for (int j = 0; j < animSOK.Length; j++)
                {
                    animSOK[j].SetBool("NoBool", true);
                }
                boolTimer = boolTimerSzamol - 50;
            }
        }
    }

    /// <summary>
    /// Adds dirt for each whole step that has passed. With a stamp at 10:00, a 2-minute rate and a
    /// current time of 10:07, steps end at 10:02, 10:04 and 10:06, so the count is 3. The time
    /// passed along is the last step reached (10:06), not the current time.
    /// </summary>
    private void koszossagotHaKellPlusszoljuk()
    {

        segedDatum = emberke.koszPluszDateTime.AddMinutes(koszPluszPercben);
        segedInt = 0;
        while (segedDatum < DateTime.Now)
        {
            segedInt++;
            segedDatum = segedDatum.AddMinutes(koszPluszPercben);
        }

        if (0 < segedInt)
        {
            segedDatum = segedDatum.AddMinutes(-koszPluszPercben);
            emberke.furdes(segedInt, segedDatum);
            fentiAdatokBeallit();
            emberke.aktAdatokKiirasa();
        }
    }

    /// <summary>
    /// Same catch-up for the toilet need; above 90 in the base state it also plays the pissy pose.
    /// </summary>
    private void wctHaKellPlusszoljuk()
    {

        segedDatum = emberke.wcPluszDateTime.AddMinutes(wcPluszPercben);
        segedInt = 0;
        while (segedDatum < DateTime.Now)
        {
            segedInt++;
            segedDatum = segedDatum.AddMinutes(wcPluszPercben);
        }

        if (0 < segedInt)
        {
            segedDatum = segedDatum.AddMinutes(-wcPluszPercben);
            emberke.wczhetnek(segedInt, segedDatum);
            fentiAdatokBeallit();
            emberke.aktAdatokKiirasa();

            if (aktAllapot == ALLAPOTALAP && emberke.getWcInt() > 90)
            {
                for (int j = 0; j < animSOK.Length; j++)
                {

                    animSOK[j].SetBool("PissyBool", true);
                }
                boolTimer = boolTimerSzamol - 30;
            }
        }
    }

    /// <summary>
    /// Same catch-up for hunger, with 3-minute steps.
    /// </summary>
    private void ehsegetHaKellPlusszoljuk()
    {
        segedDatum = emberke.ehsegPluszMinuszDateTime.AddMinutes(ehsegPluszPercben);
        segedInt = 0;
        while (segedDatum < DateTime.Now)
        {
            segedInt++;
            segedDatum = segedDatum.AddMinutes(ehsegPluszPercben);
        }

        if (0 < segedInt)
        {
            segedDatum = segedDatum.AddMinutes(-ehsegPluszPercben);
            emberke.ehez(segedInt, segedDatum);
            fentiAdatokBeallit();
            emberke.aktAdatokKiirasa();
        }
    }

    /// <summary>
    /// Same catch-up lowering mood; below sirasHatar in the base state the character cries.
    /// </summary>
    private void kedvetHaKellMinuszoljuk()
    {
        segedDatum = emberke.kedvMinuszDateTime.AddMinutes(kedvMinuszPercben);
        segedInt = 0;
        while (segedDatum < DateTime.Now)
        {
            segedInt++;
            segedDatum = segedDatum.AddMinutes(kedvMinuszPercben);
        }

        if (0 < segedInt)
        {
            segedDatum = segedDatum.AddMinutes(-kedvMinuszPercben);
            emberke.jatszik(segedInt * -1, segedDatum);
            fentiAdatokBeallit();

            if (aktAllapot == ALLAPOTALAP && emberke.getKedvInt() < sirasHatar)
            {
                for (int j = 0; j < animSOK.Length; j++)
                {

                    animSOK[j].SetBool("CryBool", true);
                }
                boolTimer = boolTimerSzamol;
            }
            emberke.aktAdatokKiirasa();
        }
    }


    /// <summary>
    /// Same catch-up raising fatigue while awake, 12 minutes per point; above 90 in the base state
    /// the character yawns.
    /// </summary>
    private void faradtsagotHaKellPlusszoljuk()
    {
        segedDatum = emberke.faradtsagPluszMinuszDateTime.AddMinutes(faradtsagPluszPercben);
        segedInt = 0;
        while (segedDatum < DateTime.Now)
        {
            segedInt++;
            segedDatum = segedDatum.AddMinutes(faradtsagPluszPercben);
        }

        if (0 < segedInt)
        {
            segedDatum = segedDatum.AddMinutes(-faradtsagPluszPercben);
            emberke.farad(segedInt, segedDatum);
            fentiAdatokBeallit();
            emberke.aktAdatokKiirasa();

            if (aktAllapot == ALLAPOTALAP && emberke.getFaradtsagInt() > 90)
            {
                for (int j = 0; j < animSOK.Length; j++)
                {

                    animSOK[j].SetBool("YawnBool", true);
                }
                boolTimer = boolTimerSzamol;
                if (vanHang)
                {

                    egyebHangok[asitasHANG].Play();
                }
            }
        }
    }

    /// <summary>
    /// While asleep, fatigue falls one point per 3-second step. It shares
    /// faradtsagPluszMinuszDateTime with the awake method above.
    /// </summary>
    private void faradtsagotHaKellMinuszoljuk()
    {
        segedDatum = emberke.faradtsagPluszMinuszDateTime.AddMinutes(faradtsagMinuszPercben);
        segedInt = 0;
        while (segedDatum < DateTime.Now)
        {
            segedInt++;
            segedDatum = segedDatum.AddMinutes(faradtsagMinuszPercben);
        }

        if (0 < segedInt)
        {
            segedDatum = segedDatum.AddMinutes(-faradtsagMinuszPercben);
            emberke.farad(segedInt * -1, segedDatum);
            fentiAdatokBeallit();
            emberke.aktAdatokKiirasa();
        }
    }

    /// <summary>
    /// Saves the current character to its slot and the current room, then opens character
    /// selection.
    /// </summary>
    private void karakterValasztoGomb()
    {
        emberkeJsonOdaVIssza.aktualisatElment(PlayerPrefs.GetInt("aktualisJsonAzon", 0));
        PlayerPrefs.SetInt("ideKellValtaniSzoba", aktSzobaAzon);
        PelreVelAnalytics.SendView("Character");
        Application.LoadLevel("KarakterValaszto");
    }

    /// <summary>
    /// Opens the room list; each child sprite's name is expected to be a room index and labels its
    /// "TextMesh" child.
    /// </summary>
    private void szobaListaFel()
    {
        mindentLecsupaszit();
        nagyXGomb.gameObject.SetActive(true);
        szobaListaCameraAnchor.gameObject.SetActive(true);
        foreach (tk2dSlicedSprite k in szobaListaCameraAnchor.GetComponentsInChildren<tk2dSlicedSprite>())
        {
            int nameForNumber;

            nameForNumber = int.Parse(k.name);
            k.transform.Find("TextMesh").GetComponent<tk2dTextMesh>().text = szobaNeve[nameForNumber];
        }
        szobatValasztEppen = true;
    }

    /// <summary>
    /// Jumps to the chosen room without the walk, and shows its help the first time.
    /// </summary>
    private void szobatValasztott(tk2dUIItem item)
    {
        int kivalasztottAzon = int.Parse(item.name);
        PelreVelAnalytics.SendView(szobaNeveA[kivalasztottAzon]);
        szobaValtas(kivalasztottAzon, false);
        if (PlayerPrefs.GetInt("help" + aktSzobaAzon, -1) == -1)
        {
            autoHelpFEL();
            PlayerPrefs.SetInt("help" + aktSzobaAzon, 1);
        }

    }

    /// <summary>
    /// Opens the mini-game list if the character accepts playing, setting each numbered entry's
    /// icon. Otherwise it plays the refusal pose.
    /// </summary>
    private void minigameListaFel()
    {
        if (emberke.elfogadjaEATevekenyseget(ALLAPOTJATSZIK))
        {
            mindentLecsupaszit();
            nagyXGomb.gameObject.SetActive(true);
            minigameListaCameraAnchor.gameObject.SetActive(true);
            foreach (tk2dSlicedSprite k in minigameListaCameraAnchor.GetComponentsInChildren<tk2dSlicedSprite>())
            {
                int nameForNumber2;

                if (int.TryParse(k.name, out nameForNumber2))
                {
                    tk2dSlicedSprite ikon = k.transform.Find("Sliced Sprite").GetComponent<tk2dSlicedSprite>();
                    switch (nameForNumber2)
                    {
                        case 0:

                            ikon.SetSprite("icon_egg");
                            ikon.dimensions = new Vector2(144f, 216f);
                            ikon.transform.localPosition = new Vector3(-0.3490791f, -0.6052423f, 0f);
                            break;
                        case 2:

                            ikon.SetSprite("icon_deka");
                            ikon.dimensions = new Vector2(216f, 204f);
                            ikon.transform.localPosition = new Vector3(-0.5190575f, -0.5322f, 0f);
                            break;
                        case 1:
                            ikon.SetSprite("icon_flappy");
                            ikon.dimensions = new Vector2(336f, 180f);
                            ikon.transform.localPosition = new Vector3(-0.8459848f, -0.353f, 0f);
                            break;
                        case 3:

                            ikon.SetSprite("icon_planet");
                            ikon.dimensions = new Vector2(300f, 228f);
                            ikon.transform.localPosition = new Vector3(-0.7215682f, -0.63f, 0f);
                            break;
                        case 4:

                            ikon.SetSprite("icon_doodle");
                            ikon.dimensions = new Vector2(140, 230);
                            ikon.transform.localPosition = new Vector3(-0.3412f, -0.6088f, 0f);
                            break;
                        case 5:
                            ikon.SetSprite("Icon");
                            ikon.dimensions = new Vector2(180f, 180f);
                            ikon.transform.localPosition = new Vector3(-0.4412f, -0.49080002f, 0f);
                            break;
                    }
                }

            }
            minigametValasztEppen = true;
        }
        else
        {
            for (int i = 0; i < animBoolok.Length; i++)
            {
                for (int j = 0; j < animSOK.Length; j++)
                {

                    animSOK[j].SetBool(animBoolok[i], false);
                }
            }
            for (int j = 0; j < animSOK.Length; j++)
            {
                animSOK[j].SetBool("NoBool", true);
            }


            boolTimer = boolTimerSzamol - 50;
        }
    }


    /// <summary>
    /// Saves the room, sends the view and loads the scene for the chosen entry: 0 eggs, 1 flappy, 2
    /// football, 3 planet landing, 4 jumping, 5 heads game.
    /// </summary>
    private void minigametValasztott(tk2dUIItem item)
    {
        int mgAzon = int.Parse(item.name);
        switch (mgAzon)
        {
            case 0:
                PlayerPrefs.SetInt("ideKellValtaniSzoba", aktSzobaAzon);
                PelreVelAnalytics.SendView("MiniGameEggs");
                Application.LoadLevel("TojasGyujto");
                break;
            case 2:
                PlayerPrefs.SetInt("ideKellValtaniSzoba", aktSzobaAzon);
                PelreVelAnalytics.SendView("MiniGameFootball");
                Application.LoadLevel("Dekazos");
                break;
            case 1:
                PlayerPrefs.SetInt("ideKellValtaniSzoba", aktSzobaAzon);
                PelreVelAnalytics.SendView("MiniGameFlappy");
                Application.LoadLevel("FlappyBoney");
                break;
            case 3:
                PlayerPrefs.SetInt("ideKellValtaniSzoba", aktSzobaAzon);
                PelreVelAnalytics.SendView("MiniGameLanding");
                Application.LoadLevel("BolygoraLeszallos");
                break;
            case 4:
                PlayerPrefs.SetInt("ideKellValtaniSzoba", aktSzobaAzon);
                PelreVelAnalytics.SendView("MiniGameDoodle");
                Application.LoadLevel("DoodleJump");
                break;
            case 5:
                PlayerPrefs.SetInt("ideKellValtaniSzoba", aktSzobaAzon);
                PelreVelAnalytics.SendView("MiniGameHeads");
                Application.LoadLevel("Teruletfoglalo");
                break;
        }

    }

}
