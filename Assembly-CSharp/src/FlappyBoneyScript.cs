/*
 * Runs a side-scrolling mini game in which taps lift a character through gaps between top and
 * bottom pipes. Start creates two background tiles, sets gravity and screen-based bounds, and
 * configures click sounds. startGombTapp calls palyaKezdes, which replaces the pipes with ten new
 * pairs, and tenylegesIndulas then sets them moving left. FixedUpdate handles taps, keeps the
 * character below the screen top and moves the leftmost pair past the rightmost one, while the
 * trigger and collision callbacks count passes and end the run. The vege flag gates the per-step
 * logic, and every tenth pass awards XP and coins through EtetosScript.
 */
using UnityEngine;
using System;


public class FlappyBoneyScript : MonoBehaviour
{
    public AudioSource[] hangok;
    /// <summary>
    /// Twenty slots hold ten pairs: slot 2i is the top pipe and slot 2i+1 the bottom pipe of pair
    /// i.
    /// </summary>
    private static int oszlopTombHossz = 20;

    private GameObject[] oszlopok = new GameObject[oszlopTombHossz];

    public tk2dTextMesh startText;
    
    private Vector3 karakterKezdoPos = new Vector3(-1, 0, 0);
    private Vector3 karakterKezdoRot = new Vector3(0, 90, 0);

    private int szamlaloAtrepultDb = 0;

    public FaceBookhozScript fbsc;

    private Quaternion oszlopRot = Quaternion.Euler(-90, -180, 0);

    /// <summary>
    /// Pipes move at -3.75 units per second along x, and the backgrounds at a third of that, -1.25.
    /// </summary>
    private float sebesseg = -3.75f;

    private float oszlopTavolsagY;
    private float oszlopTavolsagX;

    private float oszlopPosYMin;
    private float oszlopPosYMax;

	private float kimentBalra;

	float kepernyoTeteje;

	private float karakterZ;

	private float elsoOszlopX;
    

    public GameObject karakter;

    public GameObject[] hatterek;

    /// <summary>
    /// Pair index, from 0 to 9, whose top pipe is checked each step for passing kimentBalra; it
    /// advances cyclically after each recycle.
    /// </summary>
    private int kovetkezoAmiEltunikOszlop = 0;

    /// <summary>
    /// Spacing between the two background tiles; a tile that passes x -25 is moved 28.5 beyond the
    /// other one.
    /// </summary>
    private float hatterHosszFloat = 28.5f;

    public GameObject hatterPrefab;
    public GameObject csoFENTPrefab;
    public GameObject csoLENTPrefab;
    /// <summary>
    /// Each jatszik call resets the counter to 0 before it is incremented, so the first call comes
    /// on the 102nd fixed step of a run and the later ones every 101 steps.
    /// </summary>
    private int idoEgyseg = 100;
    /// <summary>
    /// True while no run is in progress; FixedUpdate does nothing then, and collisions do not
    /// trigger game over.
    /// </summary>
    private bool vege = true;

    public void fotoShareGombLenyomasa()
    {
        fbsc.fotoShareMost();
    }

	private void tavolsagBeallito()
	{
		// Screen corners are projected 10 units in front of the camera. If, for example, top is y
		// 5 and bottom is y -5, the top pipe's y falls in [-1, 2] and the bottom pipe's y, 3
		// lower, in [-4, -1].
		Vector3 topLeft= Camera.main.ScreenToWorldPoint( new Vector3 (0, Screen.height, 10));
		Vector3 bottomRight= Camera.main.ScreenToWorldPoint( new Vector3 (Screen.width, 0, 10));

		kepernyoTeteje = topLeft.y;

		kimentBalra = topLeft.x - 5.5f;

		elsoOszlopX = bottomRight.x + 5f;

		oszlopTavolsagY = 3f;
		oszlopTavolsagX = 14f;

		oszlopPosYMax = topLeft.y - 3f;

		oszlopPosYMin = bottomRight.y + 4;

		Debug.Log(" elsoOszlopX " + elsoOszlopX + "  oszlopPosYMax "+ oszlopPosYMax + "  oszlopPosYMin "+oszlopPosYMin);
	}


    private void palyaKezdes()
    {
        szamlaloAtrepultDb = 0;

        // Old pipes are destroyed before every slot is overwritten below, so a restart never
        // leaves earlier pipes in the scene.
        for (int i = 0; i < oszlopTombHossz; i++)
        {
            if (oszlopok[i] != null)
			{
				Destroy (oszlopok[i]);
			}
            

        }

        vege = false;

		hatterek[0].transform.position = new Vector3(-1.5f, 1, 6);
		hatterek[1].transform.position = new Vector3(-1.5f + hatterHosszFloat, 1, 6);

        karakter.transform.position = karakterKezdoPos;
        karakter.transform.rotation = Quaternion.Euler(karakterKezdoRot.x, karakterKezdoRot.y, karakterKezdoRot.z);

		karakter.GetComponent<Rigidbody> ().isKinematic = true;

        // Pairs are placed kinematically at elsoOszlopX + i*14; with elsoOszlopX 8 that gives 8,
        // 22, up to 134.
        for (int i = 0; i < oszlopTombHossz/2; i++)
        {
            float oszlopY = UnityEngine.Random.Range(oszlopPosYMin, oszlopPosYMax);

            Debug.Log("    s " + oszlopY);
            oszlopok[i *2] = Instantiate(csoFENTPrefab, new Vector3(elsoOszlopX + i * oszlopTavolsagX, oszlopY, karakterZ + 3.2f), oszlopRot) as GameObject;
			oszlopok[i *2].GetComponent<Rigidbody> ().isKinematic = true;

            oszlopok[i *2 + 1] = Instantiate(csoLENTPrefab, new Vector3(elsoOszlopX + i * oszlopTavolsagX, oszlopY - oszlopTavolsagY, karakterZ + 3.2f), oszlopRot) as GameObject;
            oszlopok[i *2 + 1].GetComponent<Rigidbody>().isKinematic = true;
        }

        kovetkezoAmiEltunikOszlop = 0;
        idoSzamlalo = 0;
        tenylegesIndulas();
    }

    /// <summary>
    /// Every pipe slot must be non-null here; palyaKezdes fills all twenty slots just before
    /// calling it.
    /// </summary>
    private void tenylegesIndulas()
    {
        for (int i = 0; i < oszlopTombHossz; i++)
        {
			oszlopok[i].GetComponent<Rigidbody>().isKinematic = false;
			oszlopok[i].GetComponent<Rigidbody>().velocity = new Vector3(sebesseg, 0, 0);
        }

		for (int i = 0; i < hatterek.Length; i++)
		{
			hatterek[i].GetComponent<Rigidbody> ().isKinematic = false;
			hatterek[i].GetComponent<Rigidbody> ().velocity = new Vector3(sebesseg/3f, 0, 0);
		}

		// The character becomes physical with zeroed motion, so a restart does not carry over
		// momentum from the previous run.
		karakter.GetComponent<Rigidbody>().isKinematic = false;
		karakter.GetComponent<Rigidbody>().velocity = Vector3.zero;
		karakter.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
		karakter.GetComponent<Rigidbody>().useGravity = true;
    }

    void Start()
    {
        startText.text = string.Empty;

        if (EtetosScript.vanZene)
        {
            hangok[0].Play();
        }

		// The tile array is replaced by two new instances, whatever the inspector assigned.
		hatterek = new GameObject[2];

        hatterek[0] = Instantiate(hatterPrefab, new Vector3(-1.5f, 1, 6), Quaternion.Euler(-90, 180, 0)) as GameObject;
        hatterek[1] = Instantiate(hatterPrefab, new Vector3(-1.5f + hatterHosszFloat, 1, 6), Quaternion.Euler(-90, 180, 0)) as GameObject;

        // Sets scene-wide gravity, which affects every rigidbody, not only the character.
        Physics.gravity = new Vector3(0, -20.51f, 0);

        vege = true;

		tavolsagBeallito ();

		karakter.transform.position = karakterKezdoPos;
		karakter.transform.rotation = Quaternion.Euler(karakterKezdoRot.x, karakterKezdoRot.y, karakterKezdoRot.z);
		karakter.GetComponent<Rigidbody>().isKinematic = true;

		athaladtDbText.text = szamlaloAtrepultDb  + string.Empty;

		startSprite.gameObject.SetActive (true);



		if (EtetosScript.vanHang)
		{
			AudioClip spriteTouchBeginSound = Resources.Load("click") as AudioClip;
			// Passing true also includes inactive children, so buttons on hidden panels get the
			// same sound setting.
			tk2dUISoundItem[] soundItems = guiCamera.GetComponentsInChildren<tk2dUISoundItem>(true);
			foreach (tk2dUISoundItem t in soundItems)
			{
				t.clickButtonSound = spriteTouchBeginSound;
				t.OnEnable();
			}
		}
		else
		{
			tk2dUISoundItem[] soundItems = guiCamera.GetComponentsInChildren<tk2dUISoundItem>(true);
			foreach (tk2dUISoundItem t in soundItems)
			{
				t.OnDisable();
				t.clickButtonSound = null;
			}
		}

    }

    void vegeLett()
    {
        vege = true;
        if (EtetosScript.vanHang)
        {
            hangok[1].Play();
        }
        
        // Making pipes and backgrounds kinematic freezes them in place, while the character keeps
        // falling under physics.
        for (int i = 0; i < oszlopTombHossz; i++)
        {
            if (oszlopok[i] != null)
            {
                oszlopok[i].GetComponent<Rigidbody>().isKinematic = true;
            }
        }
        
		hatterek[0].GetComponent<Rigidbody> ().isKinematic = true;
		hatterek[1].GetComponent<Rigidbody> ().isKinematic = true;

		startSprite.gameObject.SetActive (true);

        // Integer division matches the awards in OnTriggerEnter: with 27 passes and a multiplier
        // of 3, it reports 2*3 = 6 XP and 12 coins, the totals given at passes 10 and 20.
        startText.text = "Game Over\nYou got " + ((szamlaloAtrepultDb / 10) * EtetosScript.tapasztalatSzorzo) +
                           " XP\nand " + ((szamlaloAtrepultDb / 10) * EtetosScript.tapasztalatSzorzo)*2 + " coins.";
        
    }


    void OnCollisionEnter(Collision c)
    {
        Debug.Log(" hozzaert!!! ");

        // The vege check ends each run only once, even when several collisions follow.
        if (vege == false)
        {
            vegeLett();
        }
    }

    void OnTriggerEnter(Collider other)
    {
        // Each trigger entry counts as one pass, and every tenth one adds XP and passes the new
        // coin total to aktCoinModosult.
        szamlaloAtrepultDb++;
		athaladtDbText.text = szamlaloAtrepultDb  + string.Empty;

        if (szamlaloAtrepultDb % 10 == 0)
        {
            EtetosScript.emberke.tapasztalatSzerzes(1* EtetosScript.tapasztalatSzorzo);
            EtetosScript.aktCoinModosult(EtetosScript.aktCoin + 1 * EtetosScript.tapasztalatSzorzo * 2);
        }

        if (EtetosScript.vanHang)
        {
            hangok[2].Play();
        }

        Debug.Log(" athaladt! " + szamlaloAtrepultDb + ".-on");
    }

    private int idoSzamlalo = 0;
    private bool vanTouch = false;

    void FixedUpdate()
    {
        if (vege == false)
        {

            if (idoSzamlalo > idoEgyseg)
            {
                EtetosScript.emberke.jatszik(1, DateTime.Now);

                idoSzamlalo = 0;
            }

            idoSzamlalo++;

            if (UnityEngine.Input.touchCount > 0 ||
                            Input.GetMouseButton(0))
            {
                // vanTouch gives one lift per press: vertical speed is cleared, then force pushes
                // along the character's up axis, and holding the press does nothing more until it
                // is released.
                if (vanTouch == false)
                {
                    karakter.GetComponent<Rigidbody>().velocity = Vector2.zero;
                    karakter.GetComponent<Rigidbody>().AddForce(karakter.transform.up * 400f);

                    vanTouch = true;
                }
            }
            else
            {
                vanTouch = false;
            }

            

            // Above the screen top the character is pinned at kepernyoTeteje with zero velocity,
            // so it cannot leave the top of the screen.
            if (karakter.transform.position.y > kepernyoTeteje)
            {
                karakter.transform.position = new Vector3(karakter.transform.position.x, kepernyoTeteje, karakter.transform.position.z);
                karakter.GetComponent<Rigidbody>().velocity = Vector3.zero;
                karakter.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
            }

            if (oszlopok != null && oszlopok[kovetkezoAmiEltunikOszlop * 2] != null)
            {
                if (oszlopok[kovetkezoAmiEltunikOszlop * 2].transform.position.x < kimentBalra)
                {
                    // Index of the pair placed just before this one, wrapping around, for example
                    // 0 gives 9, so the recycled pair is set 14 units past the current rightmost
                    // pair.
                    int elozoOszlopIndex = (kovetkezoAmiEltunikOszlop - 1 + (oszlopTombHossz /2))% (oszlopTombHossz / 2);

                    Debug.Log(" elozo " + elozoOszlopIndex);

                    float hely = oszlopok[elozoOszlopIndex * 2].transform.position.x;

                    float oszlopY = UnityEngine.Random.Range(oszlopPosYMin, oszlopPosYMax);

                    oszlopok[kovetkezoAmiEltunikOszlop * 2].transform.position = new Vector3(hely + oszlopTavolsagX, oszlopY, karakterZ + 3.2f);
                    oszlopok[kovetkezoAmiEltunikOszlop * 2 + 1].transform.position = new Vector3(hely + oszlopTavolsagX, oszlopY - oszlopTavolsagY, karakterZ + 3.2f);

                    kovetkezoAmiEltunikOszlop = (kovetkezoAmiEltunikOszlop + 1) % (oszlopTombHossz/2);

                    Debug.Log("  kovetkezoAmiEltunikOszlop " + kovetkezoAmiEltunikOszlop);

                    // Background tiles are swapped only when a pair is recycled; the tile that has
                    // passed -25 is moved 28.5 past the other one.
                    if (hatterek[1].transform.position.x < -25)
                    {
                        hatterek[1].transform.position = new Vector3(hatterek[0].transform.position.x + hatterHosszFloat, hatterek[1].transform.position.y, hatterek[1].transform.position.z);
                    }

                    else if (hatterek[0].transform.position.x < -25)
                    {
                        hatterek[0].transform.position = new Vector3(hatterek[1].transform.position.x + hatterHosszFloat, hatterek[1].transform.position.y, hatterek[1].transform.position.z);
                    }

                }
            }
        }
    }

    void startGombTapp()
    {
        palyaKezdes();

		startSprite.gameObject.SetActive (false);

		athaladtDbText.text = szamlaloAtrepultDb  + string.Empty;
    }

    void visszaGombTapp()
    {
        // Loads the "Etetos" scene, leaving this mini game.
        Application.LoadLevel("Etetos");
    }

	public tk2dTextMesh athaladtDbText;

	public tk2dSlicedSprite startSprite;
	public Camera guiCamera;

	/// <summary>
	/// Reports going to the background or returning to this mini game as analytics views.
	/// </summary>
	void OnApplicationPause(bool pauseStatus)
	{
		if (pauseStatus) 
		{
			PelreVelAnalytics.SendView("AppDidEnterBackground");
		}
		else
		{
			PelreVelAnalytics.SendView("AppDidBecomeActive MiniGameFlappy");
		}
	}
}
