/*
 * Runs a landing mini-game. The craft hangs frozen at the top of the screen until the start button
 * calls kezdes. Then gravity pulls it down while touch or mouse fires thrust and tilt or the arrow
 * keys rotate it, and each control costs fuel. Each FixedUpdate first calls win, which ends the
 * round once the craft rests upright and asleep on the contact that OnCollisionStay recorded.
 * OnCollisionEnter and OnCollisionStay can end the round early on a hard impact or a tipped-over
 * rest. Every ending goes through vegeLett, and the shared flag vege gates all per-step input.
 */
using SimpleJSON;
using System;
using UnityEngine;

public class BolygoraLeszallosScript : MonoBehaviour
{
    public tk2dTextMesh startText;
    public FaceBookhozScript fbsc;
    public AudioSource[] hangok;
    /// <summary>
    /// Counts physics steps only while sound is on, so the engine sound can be spaced out.
    /// </summary>
    private int hangSzamol;
    /// <summary>
    /// The engine sound replays only once hangSzamol reaches this value, so it starts at most once
    /// per 50 physics steps.
    /// </summary>
    private int hangVege = 50;
    public GameObject urhajo;
    public GameObject talaj;
    private float maxMagassag = 6f;
    /// <summary>
    /// Taken per physics step for each active control, so thrust plus one turn costs 1.2 per step;
    /// thrust alone empties the starting 500 in about 834 steps.
    /// </summary>
    float levonandoUzemAnyagEgyseg = 0.6f;

    public ParticleSystem robbanas;
    /// <summary>
    /// Pad number taken from the touched collider's name; it is 0 when the name is not an integer,
    /// and a 0 makes the win rewards 0.
    /// </summary>
    private int leszaloHelyAzon;
    private int talajAzon;
    private float jobbSzele;
    private float balSzele;


    Vector3 segedV3;
    Vector3 urhajoKezdoPos;

    private bool vege;

    /// <summary>
    /// True only until the first kezdes, so the ground placed in Start is kept for the first round
    /// and placed again for every later round.
    /// </summary>
    private bool elsoInditas;

    bool nyert;
    float uzemAnyagMennyiseg = 500f;
    int haNyertKedvNovelInt = 25;
    int haVesztettKedvCsokkentInt = -5;
    int faradtsagNovelInt = 3;
    float kezdoUzemanyagMennyiseg = 500f;

    public tk2dSlicedSprite startSprite;
    public tk2dTextMesh literVagyNyertText;
    float leszallohelyTolY;
    float leszallohelyIgY;
    public Camera guiCamera;
    int nyeresSzamlalo;

    public void fotoShareGombLenyomasa()
    {
        fbsc.fotoShareMost();
    }

    /// <summary>
    /// Contact recorded by OnCollisionStay for win to check; kezdes clears it so a contact from the
    /// last round cannot count.
    /// </summary>
    Collision erintkezes;

    /// <summary>
    /// Derives the play bounds from the world point of the top-left screen corner at depth 10. For
    /// example, a corner at (-5, 5) gives balSzele -4.5 (inset by 10%), jobbSzele 4.5, maxMagassag
    /// 5, leszallohelyTolY -4 and leszallohelyIgY -5, and the craft starts at (0, 5, -0.5).
    /// </summary>
    void jobbEsBalSzeleBeallitasa()
    {
        Vector2 posi = Camera.main.ScreenToWorldPoint(new Vector3(0, Screen.height, 10));
        balSzele = posi.x;
        balSzele -= balSzele * 0.1f;
        jobbSzele = -1 * balSzele;

        maxMagassag = posi.y;
        leszallohelyTolY = -posi.y + posi.y * 0.2f;
        leszallohelyIgY = -posi.y;

        urhajoKezdoPos = new Vector3(0, maxMagassag, -0.5f);
        Debug.Log(" balSzele " + balSzele + "jobbSzele  " + jobbSzele + "  maxMagassag  " + maxMagassag + "   leszallohelyTolY  " + leszallohelyTolY + "   leszallohelyIgY  " + leszallohelyIgY);
    }

    /// <summary>
    /// Resets a round. isKinematic is cleared because vegeLett sets it, and the velocities are
    /// zeroed after the move so the craft drops from rest.
    /// </summary>
    private void kezdes()
    {
        erintkezes = null;
        urhajo.GetComponent<Rigidbody>().isKinematic = false;
        if (!elsoInditas)
        {
            // Integer Random.Range excludes 3, so talajAzon is 0, 1 or 2 and the ground lands at x
            // -67.5, -76.5 or -85.5.
            talajAzon = UnityEngine.Random.Range(0, 3);
            Debug.Log(" talak azon " + talajAzon);
            talaj.transform.position = new Vector3(-67.5f - (talajAzon * 9), -2, 0f);
        }
        elsoInditas = false;
        vege = false;
        uzemAnyagMennyiseg = kezdoUzemanyagMennyiseg;
        urhajo.transform.position = urhajoKezdoPos;
        urhajo.GetComponent<Rigidbody>().useGravity = true;
        urhajo.GetComponent<Rigidbody>().velocity = Vector2.zero;
        urhajo.GetComponent<Rigidbody>().angularVelocity = Vector2.zero;
        urhajo.transform.rotation = Quaternion.Euler(0, 180, 0);
    }

    void Start()
    {
        startText.text = string.Empty;
        hangSzamol = 0;
        if (EtetosScript.vanZene)
        {
            hangok[0].Play();
        }
        leszaloHelyAzon = 0;
        // Physics.gravity is global, so this weaker value applies to every rigidbody in the scene.
        UnityEngine.Physics.gravity = new Vector3(0, -4.71f, 0);

        jobbEsBalSzeleBeallitasa();


        // With vege true and gravity off, the craft hangs at its start point and FixedUpdate
        // ignores input until kezdes runs.
        vege = true;
        elsoInditas = true;

        urhajo.GetComponent<Rigidbody>().useGravity = false;
        urhajo.transform.position = urhajoKezdoPos;
	    urhajo.GetComponent<Rigidbody>().velocity = Vector2.zero;
        uzemAnyagMennyiseg = kezdoUzemanyagMennyiseg;
        literVagyNyertText.text = "FUEL:\n" + Mathf.Ceil(uzemAnyagMennyiseg) + "l";

        // Uses the same placement as kezdes; it is done here because kezdes skips it on the first
        // start.
        talajAzon = UnityEngine.Random.Range(0, 3);
        Debug.Log(" talak azon " + talajAzon);
        talaj.transform.position = new Vector3(-67.5f - (talajAzon * 9), -2, 0f);

        // Gives every UI sound item under guiCamera, inactive ones included, the click clip when
        // sound is on. When sound is off it calls OnDisable and removes the clip.
        if (EtetosScript.vanHang)
        {
            AudioClip ac = Resources.Load("click") as AudioClip;

            tk2dUISoundItem[] ss = guiCamera.GetComponentsInChildren<tk2dUISoundItem>(true);
            foreach (tk2dUISoundItem s in ss)
            {
                s.clickButtonSound = ac;
                s.OnEnable();
            }
        }
        else
        {
            tk2dUISoundItem[] ss = guiCamera.GetComponentsInChildren<tk2dUISoundItem>(true);
            foreach (tk2dUISoundItem s in ss)
            {
                s.OnDisable();
                s.clickButtonSound = null;
            }
        }
    }

    /// <summary>
    /// isKinematic freezes the craft where it stopped. On a loss the explosion plays at that spot
    /// and the craft is moved far out of view.
    /// </summary>
    void vegeLett()
    {
        vege = true;
        urhajo.GetComponent<Rigidbody>().isKinematic = true;
        if (!nyert)
        {
            robbanas.transform.position = urhajo.transform.position;
            robbanas.Play();
            urhajo.transform.position = new Vector3(-1000, -1000, -1000);
        }
        if (nyert)
        {
            if (EtetosScript.vanHang)
            {
                hangok[1].Play();
            }
            // The win payout scales with the pad number: tapasztalatSzorzo 2 on pad 3 gives 6 XP
            // and 12 coins, and the text shows the same figures. Pad 0 still counts as a win but
            // pays nothing.
            EtetosScript.emberke.jatszik(haNyertKedvNovelInt, System.DateTime.Now);
            EtetosScript.emberke.tapasztalatSzerzes(1 * EtetosScript.tapasztalatSzorzo * leszaloHelyAzon);
            EtetosScript.aktCoinModosult(EtetosScript.aktCoin + 1 * EtetosScript.tapasztalatSzorzo * leszaloHelyAzon * 2);
            startText.text = "You won.\nYou got " + 1 * EtetosScript.tapasztalatSzorzo * leszaloHelyAzon + " XP \nand " + 2 * (1 * EtetosScript.tapasztalatSzorzo * leszaloHelyAzon) + " coins.";
        }
        else
        {
            if (EtetosScript.vanHang)
            {
                hangok[2].Play();
            }
            EtetosScript.emberke.jatszik(haVesztettKedvCsokkentInt, System.DateTime.Now);
            startText.text = "You lost.";
        }
        // Applied on both outcomes; faradtsagNovelInt / 2 is integer division, so 3 gives 1.
        EtetosScript.emberke.farad(faradtsagNovelInt, System.DateTime.Now);
        EtetosScript.emberke.ehez(faradtsagNovelInt / 2, System.DateTime.Now);

        startSprite.gameObject.SetActive(true);
    }

    /// <summary>
    /// An upward relative speed above 5 on impact counts as a crash, whatever was hit.
    /// </summary>
    void OnCollisionEnter(Collision c)
    {
        Debug.Log(c.collider.name);
        if (c.relativeVelocity.y > 5)
        {
            nyert = false;
            vegeLett();
        }
        leszaloHelyAzon = 0;
        // TryParse writes 0 when the name is not an integer, so any collider without a numeric
        // name yields pad 0.
        if (Int32.TryParse(c.collider.name, out leszaloHelyAzon))
        {
            Debug.Log(leszaloHelyAzon + ".re leszált");
        }
    }
    void OnCollisionStay(Collision c)
    {
        if (vege)
        {
            return;
        }
        erintkezes = c;
        // Within 10 degrees of upright nothing happens here. Tipped 45 degrees or more (z between
        // 45 and 315) with almost no vertical relative speed means the craft has fallen over,
        // which loses. For example, z 60 at rest loses, while z 30 does nothing until the craft
        // settles or tips further.
        if (urhajo.transform.rotation.eulerAngles.z < 10 || urhajo.transform.rotation.eulerAngles.z > 350)
        {
        }
        else
        {
            if (urhajo.transform.rotation.eulerAngles.z >= 45 && urhajo.transform.rotation.eulerAngles.z <= 315)
            {
                    if (c.relativeVelocity.y < 0.1f)
                    {
                        nyert = false;
                        vegeLett();
                    }
            }
        }
    }
    /// <summary>
    /// A win needs a recorded contact, a tilt within 10 degrees of upright and a sleeping
    /// rigidbody, so the craft must come fully to rest.
    /// </summary>
    void win()
    {
        if (vege)
        {
            return;
        }
        if (erintkezes != null)
        {
            if (urhajo.transform.rotation.eulerAngles.z < 10 || urhajo.transform.rotation.eulerAngles.z > 350)
            {
                if (urhajo.GetComponent<Rigidbody>().IsSleeping())
                {
                    nyert = true;
                    // The pad the craft rests on is re-read before vegeLett pays for it.
                    leszaloHelyAzon = 0;
                    if (Int32.TryParse(erintkezes.collider.name, out leszaloHelyAzon))
                    {
                        Debug.Log(leszaloHelyAzon + ".re leszált");
                    }
                    vegeLett();
                }
            }
        }
    }
    /// <summary>
    /// win runs first, so a landing finished this step sets vege and skips the input below.
    /// </summary>
    void FixedUpdate()
    {
	
	win();
        if (!vege)
        {

            if (EtetosScript.vanHang)
            {
                hangSzamol++;
            }
            // Thrust pushes along the craft's own up axis with force 10. The fuel check allows one
            // last deduction below zero, for example 0.2 becomes -0.4, and after that every
            // control stops.
            if (Input.touchCount > 0 || Input.GetMouseButton(0))
            {
                if (uzemAnyagMennyiseg > 0)
                {
                    urhajo.GetComponent<Rigidbody>().AddForce(urhajo.transform.up * 10);
                    uzemAnyagMennyiseg -= levonandoUzemAnyagEgyseg;
                    literVagyNyertText.text = "FUEL:\n" + Mathf.Ceil(uzemAnyagMennyiseg) + "l";

                    if (EtetosScript.vanHang)
                    {
                        if (hangSzamol >= hangVege)
                        {
                            hangok[3].Play();
                            hangSzamol = 0;
                        }
                    }
                }
            }
            // A device tilt past 0.1 on x or a held arrow key turns the craft one degree per step,
            // at the same fuel cost as thrust.
            if (Input.acceleration.x < -0.1f || Input.GetKey(KeyCode.LeftArrow))
            {
                if (uzemAnyagMennyiseg > 0)
                {
                    urhajo.transform.Rotate(urhajo.transform.forward, 1);
                    uzemAnyagMennyiseg -= levonandoUzemAnyagEgyseg;
                    literVagyNyertText.text = "FUEL:\n" + Mathf.Ceil(uzemAnyagMennyiseg) + "l";
                    if (EtetosScript.vanHang)
                    {
                        if (hangSzamol >= hangVege)
                        {
                            hangok[3].Play();
                            hangSzamol = 0;
                        }
                    }
                }
            }
            if (Input.acceleration.x > 0.1f || Input.GetKey(KeyCode.RightArrow))
            {
                if (uzemAnyagMennyiseg > 0)
                {
                    urhajo.transform.Rotate(urhajo.transform.forward, -1);
                    uzemAnyagMennyiseg -= levonandoUzemAnyagEgyseg;
                    literVagyNyertText.text = "FUEL:\n" + Mathf.Ceil(uzemAnyagMennyiseg) + "l";
                    if (EtetosScript.vanHang)
                    {
                        if (hangSzamol >= hangVege)
                        {
                            hangok[3].Play();
                            hangSzamol = 0;
                        }
                    }
                }
            }
            // Clamps the position after input so x stays between the borders.
            segedV3 = urhajo.transform.position;

            if (segedV3.x < balSzele)
            {
                urhajo.transform.position = new Vector3(balSzele, segedV3.y, segedV3.z);
            }
            if (segedV3.x > jobbSzele)
            {
                urhajo.transform.position = new Vector3(jobbSzele, segedV3.y, segedV3.z);
            }
            // At the top the velocity is also zeroed, so the craft cannot keep pressing upward
            // past maxMagassag.
            if (segedV3.y >= maxMagassag)
            {
                urhajo.transform.position = new Vector3(segedV3.x, maxMagassag, segedV3.z);
                urhajo.GetComponent<Rigidbody>().velocity = Vector2.zero;
            }
        }
    }

    /// <summary>
    /// Starts a round and hides the start panel; the fuel text is rewritten because kezdes restores
    /// full fuel.
    /// </summary>
    void startGombTapp()
    {
        kezdes();
        startSprite.gameObject.SetActive(false);
        literVagyNyertText.text = "FUEL:\n" + Mathf.Ceil(uzemAnyagMennyiseg) + "l";
    }
    /// <summary>
    /// Leaves the mini-game by loading the Etetos scene.
    /// </summary>
    void visszaGombTapp()
    {
        Application.LoadLevel("Etetos");
    }
    /// <summary>
    /// Reports the move to background and back to foreground as analytics view names.
    /// </summary>
    void OnApplicationPause(bool pauseStatus)
    {
        if (pauseStatus)
            PelreVelAnalytics.SendView("AppDidEnterBackground");
        else
            PelreVelAnalytics.SendView("AppDidBecomeActive MiniGameLanding");
    }
}
