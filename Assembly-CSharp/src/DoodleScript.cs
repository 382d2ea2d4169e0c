/*
 * Runs a vertical climbing minigame. Start sizes the play area, creates two stacked backgrounds, a
 * pool of 10 coins and 20 platforms, then waits until startGombTapp calls kezdes. While vege is
 * false, FixedUpdate raises the camera after the character, swaps the background tiles, and
 * recycles the lowest platform and coin to a spot above the highest one. It also moves the
 * character sideways from tilt or arrow keys. A hit from the object named ruhasKarakter ends the
 * run in vegeLett, which turns metres into XP on the shared EtetosScript.emberke.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
public class DoodleScript : MonoBehaviour {

	public FaceBookhozScript fbsc;
    public tk2dTextMesh startText;
    public AudioSource[] hangok;
    public GameObject[] hatterek;
    public GameObject[] helybenmaradoHatter;
    public GameObject[] hatterPrefab;
	/// <summary>
	/// Vertical length of one background tile. The second tile starts this far above the first, and
	/// tiles that fall behind are moved up by this amount.
	/// </summary>
	private float hatterHosszFloat = 13.5f;
    public Animator[] animSOK;
    public bool vege = true;
    private float sebesseg = -3.75f;
    /// <summary>
    /// Passed to farad when a run ends. Half of it, using integer division (3 / 2 = 1), goes to
    /// ehez.
    /// </summary>
    private int faradtsagNovelInt =3;
    private int levelSzorzo = 10;
    /// <summary>
    /// Horizontal limits for the character and for spawn x. jobbEsBalSzeleBeallitasa overwrites
    /// these defaults from the screen.
    /// </summary>
    private float balSzele = -3f;
    private float jobbSzele = 3f;
    public GameObject karakter;
    private Vector3 karakterPos;
    private Vector3 karakterPosAlap;
    /// <summary>
    /// Multiplies every platform gap. It is set to 2 when the screen is taller than it is wide.
    /// </summary>
    private float platformTavSzorzo = 1f;
    private bool firstStart = true;
    /// <summary>
    /// mozdulGyorsitas goes up by one for each step of unblocked movement and resets to 1 at an
    /// edge or when input stops. accelMove is the x step taken in the current FixedUpdate.
    /// </summary>
    private float mozdulGyorsitas, accelMove;
    public int elkapottCoin;
    public bool nyert;
    public tk2dSlicedSprite startSprite;
    public tk2dTextMesh coinDbText, meterText;
    private Vector3 camKezdoPos, alulKozep;
    public Camera guiCamera;
    public Texture[] textureSet;
    private int worldId;
    private Vector3 platformFirstPos;
    private int type;
    /// <summary>
    /// Counts FixedUpdate steps. Once it exceeds idoEgyseg (100), one jatszik(1) call is made and
    /// the counter restarts.
    /// </summary>
    private int idoSzamlalo;
    private int idoEgyseg = 100;
    //platforms
    public GameObject[] platform;
    /// <summary>
    /// Ring buffer of 20 platforms. nextPlatform points at the oldest, and therefore lowest, one.
    /// </summary>
    private GameObject[] platforms;
    private int nextPlatform;
    /// <summary>
    /// y of the most recently spawned platform. Each new platform is placed above it.
    /// </summary>
    private float lastPlatformPosY;
    public GameObject coin;
    /// <summary>
    /// Coins are created once in Start and after that are only moved, never destroyed.
    /// </summary>
    private GameObject[] coins;
    private int nextCoin;
    private float lastCoinPosY;
    private float iPx;
    private Vector3 aktCamPos;
    private int megtettMeter;
    /// <summary>
    /// Scratch values shared by both randomize methods, overwritten on every call.
    /// </summary>
    private float randTav, randTavReturn;

    public void fotoShareGombLenyomasa()
    {
        fbsc.fotoShareMost();
    }
    /// <summary>
    /// Resets the camera, backgrounds, character and counters for a new run. It then hands the
    /// character back to physics with zero velocity.
    /// </summary>
    void kezdes()
    {
        Debug.Log(" kezdes!!! ");
        camKezdoPos = new Vector3(0, 0, -10);
        Camera.main.transform.position = camKezdoPos;
        idoSzamlalo = 0;

        hatterek[0].transform.position = alulKozep;
        hatterek[1].transform.position = new Vector3(alulKozep.x, alulKozep.y + hatterHosszFloat, alulKozep.z);

        karakterPos = karakterPosAlap;
        karakter.transform.position = karakterPosAlap;

        mozdulGyorsitas = 1;
        elkapottCoin = 0;
        vege = false;



        // Start has already built the level once, so the first run skips the rebuild. Every later
        // restart builds a new set of 20 platforms and a new world texture.
        if (firstStart == false)
        {
            first20Platform();
        }
        firstStart = false;
        // Re-enables the collider that vegeLett disabled, so the next run can collide again.
        karakter.GetComponent<Collider>().enabled = true;
        karakter.GetComponent<Rigidbody>().useGravity = true;
        karakter.GetComponent<Rigidbody>().isKinematic = false;
        karakter.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
    }
    /// <summary>
    /// Derives the play area from the main camera. Start calls this first because alulKozep,
    /// karakterPosAlap and platformFirstPos are all used afterwards.
    /// </summary>
    void jobbEsBalSzeleBeallitasa()
    {
        if (Screen.height > Screen.width)
        {
           platformTavSzorzo  = 2f;
        }

        // World point of the top-left screen corner at depth 10. Only its x is used, as the left
        // screen edge.
        Vector3 screenToWorld = Camera.main.ScreenToWorldPoint(new Vector3(0, Screen.height, 10));
        // Pulls the edge 20% toward x 0. For example, -5 becomes -4, and the right edge mirrors it
        // as +4.
        balSzele = screenToWorld.x - screenToWorld.x * 0.2f;
        jobbSzele = -1 * balSzele;
        
        alulKozep= Camera.main.ScreenToWorldPoint(new Vector3(Screen.width/2, 0, 10));
        // Puts this object 0.2 below the bottom centre of the screen. Background wrapping in
        // FixedUpdate measures against this y.
        transform.position = new Vector3(alulKozep.x, alulKozep.y - 0.2f, alulKozep.z);
        // Backgrounds are placed 5 units deeper in z than the bottom-centre point.
        alulKozep = new Vector3(alulKozep.x, alulKozep.y , alulKozep.z+5);
        
        karakterPosAlap = new Vector3(0, Camera.main.transform.position.y, -1 );
        // The first platform goes one unit under the character's start and 4 units further back in
        // z.
        platformFirstPos = new Vector3(karakterPosAlap.x, karakterPosAlap.y - 1f, karakterPosAlap.z + 4);
        karakterPos = karakterPosAlap;
        Debug.Log(" balSzele " + balSzele+ "    jobbSzele  "+jobbSzele);
    }
    /// <summary>
    /// Rebuilds all 20 platforms with a freshly chosen world texture, retextures every background,
    /// and lays out the 10 coins again. Both ring indices return to 0 so that FixedUpdate recycles
    /// from the bottom.
    /// </summary>
    void first20Platform()
    {
        nextPlatform = 0;
        nextCoin = 0;
        // Integer Range excludes its upper bound, so this gives 0, 1 or 2. textureSet therefore
        // needs at least three textures.
        worldId = UnityEngine.Random.Range(0, 3);

        type = 0;
        Destroy(platforms[0]);
        // Slot 0 is always type 0 at platformFirstPos, directly below the character's start.
        platforms[0] = Instantiate(platform[type], platformFirstPos, Quaternion.Euler(270, 270, 0)) as GameObject;
        platforms[0].name = "" + type;
        platforms[0].transform.position = platformFirstPos;
        lastPlatformPosY = platforms[0].transform.position.y;
        platforms[0].GetComponent<Renderer>().material.SetTexture("_MainTex", textureSet[worldId]);
        for (int i=1; i<20; i++)
        {
            // Each platform stacks above the previous one. With camKezdoPos.y 0, gaps stay at
            // exactly 1 (or 2 in portrait) until 30 units up.
            type = randomizePlatformType(lastPlatformPosY, camKezdoPos.y);
            Destroy(platforms[i]);
            platforms[i] = Instantiate(platform[type], new Vector3(UnityEngine.Random.Range(balSzele, jobbSzele), lastPlatformPosY + randomizePlatformDistance(lastPlatformPosY, camKezdoPos.y)*platformTavSzorzo, platformFirstPos.z), Quaternion.Euler(270, 270, 0)) as GameObject;
            lastPlatformPosY = platforms[i].transform.position.y;
            platforms[i].name = "" + type;
            platforms[i].GetComponent<Renderer>().material.SetTexture("_MainTex", textureSet[worldId]);
        }
        foreach (Renderer r in hatterek[0].GetComponentsInChildren<Renderer>())
        {
            r.material.SetTexture("_MainTex", textureSet[worldId]);
        }
        foreach (Renderer r in hatterek[1].GetComponentsInChildren<Renderer>())
        {
            r.material.SetTexture("_MainTex", textureSet[worldId]);
        }
        // Assumes helybenmaradoHatter holds at least three objects.
        for (int i = 0; i <3; i++)
        {
            helybenmaradoHatter[i].GetComponent<Renderer>().material.SetTexture("_MainTex", textureSet[worldId]);
        }
        //coins
        coins[0].transform.position = new Vector3( platformFirstPos.x, platformFirstPos.y+5, -2 );
        // The first coin sits 5 above the first platform. Each later coin is 25 to 34 higher than
        // the one before, because integer Range excludes 35.
        lastCoinPosY = coins[0].transform.position.y;
        for (int j=1; j<10; j++)
        {
            coins[j].transform.position = new Vector3(UnityEngine.Random.Range(balSzele, jobbSzele), UnityEngine.Random.Range(25, 35) + lastCoinPosY, -2);
            lastCoinPosY = coins[j].transform.position.y;
        }
    }
    /// <summary>
    /// Sets up the scene once and leaves the game idle behind the start sprite.
    /// </summary>
    void Start () {
        firstStart = true;
        worldId = UnityEngine.Random.Range(0, 3);
        jobbEsBalSzeleBeallitasa();
        startText.text = "";
        // hatterek
        hatterek = new GameObject[2];
        hatterek[0] = Instantiate(hatterPrefab[0], alulKozep, Quaternion.Euler(0, 180, 0)) as GameObject;
        hatterek[1] = Instantiate(hatterPrefab[1], new Vector3(alulKozep.x, alulKozep.y + hatterHosszFloat, alulKozep.z), Quaternion.Euler(0, 180, 0)) as GameObject;
        //platforms
        platforms = new GameObject[20];
        coins = new GameObject[10];
        for (int i = 0; i < 10; i++)
        {
            coins[i] = Instantiate(coin, new Vector3(0, 0, 3), Quaternion.Euler(270, 0, 0)) as GameObject;
            coins[i].name = "coin";
        }
        
        // Must come after the arrays above are allocated, because it fills platforms and moves
        // coins.
        first20Platform();
        if (EtetosScript.vanZene)
        {
            hangok[0].Play();
        }
       
        // Keeps FixedUpdate idle until the start is tapped.
        vege = true;

        startSprite.gameObject.SetActive(true);
        coinDbText.text = elkapottCoin + "";
        meterText.text = "0 m";
        megtettMeter = 0;
       
        karakterPos = karakterPosAlap;
        karakter.transform.position = karakterPosAlap;

        // Assigns the click clip to every tk2dUISoundItem under the GUI camera, including inactive
        // ones. When sound is off, it clears the clip from all of them instead.
        if (EtetosScript.vanHang)
        {
            AudioClip clip = Resources.Load("click") as AudioClip;
            foreach (tk2dUISoundItem buttonSounds in guiCamera.GetComponentsInChildren<tk2dUISoundItem>(true) )
            {
                buttonSounds.clickButtonSound = clip;
                buttonSounds.OnEnable();
            }                                    
        }
        else
        {
            foreach (tk2dUISoundItem buttonSounds in guiCamera.GetComponentsInChildren<tk2dUISoundItem>(true))
            {
                buttonSounds.OnDisable();
                buttonSounds.clickButtonSound = null;
            }
        }
    }
    /// <summary>
    /// Ends the run when the object named ruhasKarakter enters this object's trigger. vegeLett
    /// disables the character's collider, so the trigger cannot fire again until kezdes turns it
    /// back on.
    /// </summary>
    void OnTriggerEnter(Collider c)
    {
        if (c.name.Equals("ruhasKarakter"))
        {
            Debug.Log(" VESZTETTEL!!! ");
            nyert = false;
            vegeLett();
        }
    }

    /// <summary>
    /// Stops the run, shows the summary on the start sprite, and updates emberke. XP is
    /// megtettMeter/100 using integer division, times tapasztalatSzorzo. For example, 250 m gives 2
    /// times the multiplier, and anything under 100 m gives 0.
    /// </summary>
    public void vegeLett()
    {
        vege = true;
        karakter.GetComponent<Collider>().enabled = false;
        if (EtetosScript.vanHang)
        {
            hangok[1].Play();
        }
        startSprite.gameObject.SetActive(true);
        startText.text = "Game Over\nYou got " + megtettMeter/100*EtetosScript.tapasztalatSzorzo + " XP\nand " + elkapottCoin + " coins.";
        EtetosScript.emberke.tapasztalatSzerzes(megtettMeter/100 * EtetosScript.tapasztalatSzorzo);
        EtetosScript.emberke.farad(faradtsagNovelInt, DateTime.Now);
        EtetosScript.emberke.ehez(faradtsagNovelInt/2, DateTime.Now);
        EtetosScript.emberke.aktAdatokKiirasa();
    }

    /// <summary>
    /// Widens the range of prefab types as height above the start camera grows. Below 40 units only
    /// type 0 appears, below 100 types 0–1, and beyond that 0–2. platform needs at least three
    /// prefabs.
    /// </summary>
    int randomizePlatformType(float lastP, float kezdcamP)
    {
        randTav = lastP - kezdcamP;
            if (randTav < 40)
            {
                return 0;
            }
            else if (randTav < 100)
            {
                return UnityEngine.Random.Range(0, 2);
            }
            else
            {
                return UnityEngine.Random.Range(0, 3);
            }
    }
    /// <summary>
    /// Returns the gap factor applied before platformTavSzorzo. It is 1 below 30 units up, 1 to 1.2
    /// below 70, and 1.1 to 1.4 beyond that.
    /// </summary>
    float randomizePlatformDistance(float lastP, float kezdcamP)
    {
        randTav = lastP - kezdcamP;
        if (randTav < 30)
        {
            randTavReturn = 1f;
        }else if (randTav < 70)
        { 
            randTavReturn = 1f + UnityEngine.Random.Range(0f, 0.2f);
        }else { 
            randTavReturn = 1f +UnityEngine.Random.Range(0.1f, 0.4f);
        }
        return randTavReturn;
    }

    /// <summary>
    /// Physics-rate game loop. All work is skipped while vege is true.
    /// </summary>
    void FixedUpdate()
    {

       
            if (!vege)
        {
            aktCamPos = Camera.main.transform.position;
            //JAtek kozben
            //hatterek
            if (karakter.transform.position.y > aktCamPos.y)
            {
                hatterek[1].transform.position = new Vector3(hatterek[1].transform.position.x, hatterek[1].transform.position.y - karakter.transform.position.y + Camera.main.transform.position.y, hatterek[1].transform.position.z);
                hatterek[0].transform.position = new Vector3(hatterek[0].transform.position.x, hatterek[0].transform.position.y - karakter.transform.position.y + Camera.main.transform.position.y, hatterek[0].transform.position.z);
                Camera.main.transform.position = new Vector3(aktCamPos.x, karakter.transform.position.y, aktCamPos.z);                
                // When a tile drops more than one tile length below this object, it jumps to one
                // length above the other tile. The two tiles keep alternating this way.
                if (hatterek[1].transform.position.y < transform.position.y - hatterHosszFloat)
                {
                    hatterek[1].transform.position = new Vector3(hatterek[0].transform.position.x, hatterek[0].transform.position.y + hatterHosszFloat, hatterek[0].transform.position.z);
                }
                else if (hatterek[0].transform.position.y < transform.position.y - hatterHosszFloat)
                {
                    hatterek[0].transform.position = new Vector3(hatterek[1].transform.position.x, hatterek[1].transform.position.y + hatterHosszFloat, hatterek[1].transform.position.z);
                }
                // Shows whole units climbed since the starting camera y. It uses the camera
                // position read at the top of this step.
                megtettMeter = (int)aktCamPos.y - (int)camKezdoPos.y;
                meterText.text =  megtettMeter + " m";

              

            }

            
            //platforms
            if (platforms[nextPlatform].transform.position.y < Camera.main.transform.position.y - 10)
            {

                type = randomizePlatformType(lastPlatformPosY, camKezdoPos.y);
                Destroy(platforms[nextPlatform]);
                platforms[nextPlatform] = Instantiate(platform[type], new Vector3(UnityEngine.Random.Range(balSzele, jobbSzele), lastPlatformPosY + randomizePlatformDistance(lastPlatformPosY, camKezdoPos.y)*platformTavSzorzo, platformFirstPos.z), Quaternion.Euler(270, 270, 0)) as GameObject;
                lastPlatformPosY = platforms[nextPlatform].transform.position.y;
                platforms[nextPlatform].name = "" + type;
                // Velocity is zeroed while the body is non-kinematic, and then the platform is
                // made kinematic.
                platforms[nextPlatform].GetComponent<Rigidbody>().isKinematic = false;
                platforms[nextPlatform].GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
                platforms[nextPlatform].GetComponent<Rigidbody>().isKinematic = true;
                platforms[nextPlatform].GetComponent<Renderer>().material.SetTexture("_MainTex", textureSet[worldId]);
                nextPlatform = (nextPlatform + 1) % 20;

            }
            //coin
            if (coins[nextCoin].transform.position.y < Camera.main.transform.position.y - 10)
            {
                coins[nextCoin].transform.position = new Vector3(UnityEngine.Random.Range(balSzele, jobbSzele), UnityEngine.Random.Range(25,35) + lastCoinPosY, -2);
                lastCoinPosY = coins[nextCoin].transform.position.y;
                coins[nextCoin].GetComponent<Rigidbody>().isKinematic = false;
                coins[nextCoin].GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
                coins[nextCoin].GetComponent<Rigidbody>().isKinematic = true;
                nextCoin = (nextCoin + 1) % 10;
            }
            //erzekeles
            if (idoSzamlalo > idoEgyseg)
            {
                EtetosScript.emberke.jatszik(1, DateTime.Now);
                idoSzamlalo = 0;
            }
            idoSzamlalo++;

                // Tilt x comes from the accelerometer. Arrow keys override it with ±0.45, and
                // Right wins when both are held because it is checked last.
                iPx = Input.acceleration.x;
            if (Input.GetKey(KeyCode.LeftArrow)) { iPx = -0.45f; }
            if (Input.GetKey(KeyCode.RightArrow)) { iPx = 0.45f; }
            // Inputs of 0.01 or less count as no input. The step is 0.4 times the tilt, so an
            // arrow key moves 0.18 per step.
            if (Mathf.Abs(iPx) > 0.01f)
            {
                accelMove = Mathf.Abs(iPx)*0.4f;
                if (iPx < 0)
                {
                    // If the step would pass balSzele, the character is clamped to the edge and
                    // mozdulGyorsitas resets.
                    if(karakterPos.x - accelMove > balSzele)
                    {
                         karakterPos.x = karakterPos.x-accelMove;            
                         mozdulGyorsitas++;
                    }
                    else
                    {
                        karakterPos.x = balSzele;
                        mozdulGyorsitas = 1;
                    }
                    // Keeps the physics-driven y, so only x is written.
                    karakterPos.y = karakter.transform.position.y;
                    karakter.transform.position = karakterPos;
                    // Only balBool is set here. Both flags clear only when input falls back inside
                    // the dead zone.
                    for (int i = 0; i < animSOK.Length; i++)
                    {
                        animSOK[i].SetBool("balBool", true);
                    }
                }
                else
                {
                    if (karakterPos.x + accelMove < jobbSzele)
                    {
                         karakterPos.x = karakterPos.x + accelMove;         
                        mozdulGyorsitas++;
                    }
                    else
                    {
                        karakterPos.x = jobbSzele;
                        mozdulGyorsitas = 1;
                    }
                    karakterPos.y = karakter.transform.position.y;
                    karakter.transform.position = karakterPos;
                    for (int i = 0; i < animSOK.Length; i++)
                    {
                        animSOK[i].SetBool("jobbBool", true);
                    }
                }
            }
            else
            {
                mozdulGyorsitas = 1;
                for (int i = 0; i < animSOK.Length; i++)
                {
                    animSOK[i].SetBool("jobbBool", false);
                    animSOK[i].SetBool("balBool", false);
                }
            }

        }
    }
    /// <summary>
    /// Starts a run, hides the start panel and resets the HUD readouts.
    /// </summary>
    void startGombTapp()
    {
        
        kezdes();
        startSprite.gameObject.SetActive(false);
        coinDbText.text = elkapottCoin + "";
        meterText.text = "0 m";
        megtettMeter = 0;
    }
    void visszaGombTapp()
    {
        // Leaves the minigame by loading the scene named Etetos.
        Application.LoadLevel("Etetos");
    }
    void OnApplicationPause(bool pauseStatus)
    {
        // Reports a different view name to PelreVelAnalytics when the app is paused and when it
        // resumes.
        if (pauseStatus)
        {
            PelreVelAnalytics.SendView("AppDidEnterBackground");
        }
        else
        {
            PelreVelAnalytics.SendView("AppDidBecomeActive MiniGameDoodle");
        }
    }
}
