/*
 * Runs a ball-juggling mini-game. Once the start button calls kezdes the ball falls, and a fresh
 * touch or click while it is falling inside a height window queues a kick ten physics steps later.
 * Each kick zeroes the ball's velocity, pushes it up with a random force and raises the count.
 * medalBeallito pays XP and coins the moment the count reaches 5, 12 or 35. Any collision reported
 * to this component calls vegeLett, which sets vege to stop input and kicks and shows a summary of
 * the medal reached.
 */
using System;
using UnityEngine;

public class DekazosScript : MonoBehaviour
{
    public tk2dTextMesh startText;
    public FaceBookhozScript fbsc;
    public AudioSource[] dekaHangok;
    public AudioSource[] hangok;

    public GameObject karakter;
    public Animator[] animSOK;
    bool vanTouch;

    int dekazottDb;

    public tk2dTextMesh medaligText;
    public GameObject labda;
    bool vege = true;
    Vector3 labdaHelye = new Vector3(0, 3, 0);
    public tk2dSlicedSprite startSprite;
    public tk2dTextMesh dbText;
    int minBronz = 5;
    int minEzust = 12;
    int minArany = 35;
    public Camera guiCamera;
    float mikorJoAMagassagaALabdanakMin = -1.5f;
    float mikorJoAMagassagaALabdanakMax = 0.5f;

    float maxMagassag = 6f;
    int idoEgyseg = 100;
    int idoSzamlalo;
    public void fotoShareGombLenyomasa()
    {
        fbsc.fotoShareMost();
    }

    /// <summary>
    /// Uses the world y of the top-left screen corner at depth 10. For example, with y 5 the ball
    /// starts at 4.5, the top limit is 5 and presses count between y -5 and 1.5.
    /// </summary>
    void magassagokBeallitasa()
    {
        Vector2 posi = Camera.main.ScreenToWorldPoint(new Vector3(0, Screen.height, 10));
        maxMagassag = posi.y;
        labdaHelye = new Vector3(0, posi.y - posi.y * 0.1f, 0);
        mikorJoAMagassagaALabdanakMin = -posi.y;
        mikorJoAMagassagaALabdanakMax = posi.y * 0.3f;
        Debug.Log(" maxMagassag " + maxMagassag + "  labdaHelye " + labdaHelye +
            " mikorJoAMagassagaALabdanakMin " + mikorJoAMagassagaALabdanakMin +
            " mikorJoAMagassagaALabdanakMax " + mikorJoAMagassagaALabdanakMax);
    }

    void Start()
    {
        startText.text = string.Empty;
        if (EtetosScript.vanZene)
        {
            hangok[0].Play();
        }

        magassagokBeallitasa();
        vege = true;
        dekazottDb = 0;
        medalBeallito();
        labda.transform.position = labdaHelye;
        karakter.transform.position = new Vector3(labdaHelye.x, -2.5f, labdaHelye.z + 0.5f);
        labda.GetComponent<Rigidbody>().isKinematic = true;
        startSprite.gameObject.SetActive(true);
        dbText.text = dekazottDb + string.Empty;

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
    /// Setting the timers to -1 stops a kick or animation from the last round firing. The
    /// velocities are cleared so the ball drops from rest at labdaHelye.
    /// </summary>
    private void kezdes()
    {
        belerugTimer = -1;
        boolTimer = -1;
        vege = false;
        dekazottDb = 0;
        medalBeallito();
        labda.transform.position = labdaHelye;
        labda.GetComponent<Rigidbody>().isKinematic = false;
        labda.GetComponent<Rigidbody>().useGravity = true;
        labda.GetComponent<Rigidbody>().velocity = Vector3.zero;
        labda.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
    }

    /// <summary>
    /// Shows how many kicks remain to the next tier. Each threshold pays tapasztalatSzorzo XP and
    /// twice that in coins only when the count equals it exactly, which happens once per round
    /// because the count rises by one per kick. At 0 it only shows "5 more to bronze medal".
    /// </summary>
    private void medalBeallito()
    {
        if (dekazottDb < minBronz)
        {
            medaligText.text = (minBronz - dekazottDb) + " more to bronze medal";
        }
        else if (dekazottDb < minEzust)
        {
            if (dekazottDb == minBronz)
            {
                EtetosScript.emberke.tapasztalatSzerzes(1 * EtetosScript.tapasztalatSzorzo);
                EtetosScript.aktCoinModosult(EtetosScript.aktCoin + 1 * EtetosScript.tapasztalatSzorzo * 2);
            }
            medaligText.text = (minEzust - dekazottDb) + " more to silver medal";
        }
        else if (dekazottDb < minArany)
        {
            if (dekazottDb == minEzust)
            {
                EtetosScript.emberke.tapasztalatSzerzes(1 * EtetosScript.tapasztalatSzorzo);
                EtetosScript.aktCoinModosult(EtetosScript.aktCoin + 1 * EtetosScript.tapasztalatSzorzo * 2);
            }
            medaligText.text = (minArany - dekazottDb) + " more to gold medal";
        }
        else
        {

            if (dekazottDb == minArany)
            {
                EtetosScript.emberke.tapasztalatSzerzes(1 * EtetosScript.tapasztalatSzorzo);
                EtetosScript.aktCoinModosult(EtetosScript.aktCoin + 1 * EtetosScript.tapasztalatSzorzo * 2);
            }
            medaligText.text = "You got gold medal!";
        }
    }

    /// <summary>
    /// Both timers count physics steps, and -1 means idle. belerugTimer fires its kick only on the
    /// step it reaches 0.
    /// </summary>
    int belerugTimer = -1;
    int boolTimer = -1;
    void FixedUpdate()
    {
        if (!vege)
        {
            // Calls jatszik(1) about every 101 physics steps while playing; kezdes does not reset
            // this counter.
            if (idoSzamlalo > idoEgyseg)
            {
                EtetosScript.emberke.jatszik(1, System.DateTime.Now);
                idoSzamlalo = 0;
            }
            idoSzamlalo++;
            // vanTouch lets only the first step of a press count, so holding down cannot queue
            // repeated kicks.
            if (Input.touchCount > 0 || Input.GetMouseButton(0))
            {
                if (!vanTouch)
                {
                    float labdaMagassag = labda.transform.position.y;
                    Debug.Log("   m   " + labdaMagassag);
                    Debug.Log("    labda.rigidbody.velocity.y " + labda.GetComponent<Rigidbody>().velocity.y);
                    // A kick is queued only while the ball is inside the window and moving down.
                    // The kick animation plays on every press either way, for 35 steps.
                    if (labdaMagassag > mikorJoAMagassagaALabdanakMin && labdaMagassag < mikorJoAMagassagaALabdanakMax)
                    {
                        if (labda.GetComponent<Rigidbody>().velocity.y < 0)
                        {
                            Debug.Log("    labda.rigidbody.velocity.y " + labda.GetComponent<Rigidbody>().velocity.y);
                            belerugTimer = 10;
                        }
                    }
                    for (int i = 0; i < animSOK.Length; i++)
                    {
                        animSOK[i].SetBool("DekazikBool", true);
                    }
                    boolTimer = 35;
                }
                vanTouch = true;
            }
            else
            {
                vanTouch = false;
            }
            if (labda.transform.position.y >= maxMagassag)
            {
                labda.transform.position = new Vector3(labda.transform.position.x, maxMagassag, labda.transform.position.z);
                labda.GetComponent<Rigidbody>().velocity = Vector2.zero;
            }
        }
        // Runs even after the round ends, so the animation flag still clears 35 steps after the
        // last press.
        if (boolTimer > 0)
        {
            boolTimer--;
        }
        else if (boolTimer <= 0)
        {
            for (int i = 0; i < animSOK.Length; i++)
            {
                animSOK[i].SetBool("DekazikBool", false);
            }
        }
        // The !vege test on the zero step drops a kick that was still pending when the round
        // ended.
        if (belerugTimer > 0)
        {
            belerugTimer--;
        }
        else if (belerugTimer == 0 && !vege)
        {
            if (EtetosScript.vanHang)
            {
                dekaHangok[UnityEngine.Random.Range(0, dekaHangok.Length)].Play();
            }
            belerugTimer = -1;
            dekazottDb++;
            medalBeallito();
            dbText.text = dekazottDb + string.Empty;

            // Zeroing first makes each kick independent of fall speed; integer Random.Range gives
            // a force of 300 to 999.
            labda.GetComponent<Rigidbody>().velocity = Vector2.zero;
            labda.GetComponent<Rigidbody>().AddForce(labda.transform.up * UnityEngine.Random.Range(300, 1000));
            Debug.Log("   jokor tappolt !!!        labda.rigidbody.velocity.y " + labda.GetComponent<Rigidbody>().velocity.y);
        }
    }


    /// <summary>
    /// Ends the round on any collision, without checking what was hit.
    /// </summary>
    void OnCollisionEnter(Collision c)
    {
        Debug.Log(" leesett!!! ");
        vegeLett();
    }

    void vegeLett()
    {
        if (EtetosScript.vanHang)
        {
            hangok[2].Play();
        }
        vege = true;
        startSprite.gameObject.SetActive(true);

        // hanyszorzo is the number of tiers reached, so the text matches what medalBeallito
        // already paid. For example, 12 kicks shows silver, 2 × tapasztalatSzorzo XP and 4 ×
        // tapasztalatSzorzo coins, and nothing is paid here.
        int hanyszorzo = 0;
        string type = string.Empty;

        if (dekazottDb < minBronz)
        {
            hanyszorzo = 0;
            type = string.Empty;
        }
        else if (dekazottDb < minEzust)
        {
            hanyszorzo = 1;
            type = "a bronze \nmedal and ";
        }
        else if (dekazottDb < minArany)
        {
            hanyszorzo = 2;
            type = "a silver \nmedal and ";
        }
        else
        {

            hanyszorzo = 3;
            type = "a gold \nmedal and ";
        }
        startText.text = "Game Over\nYou got " + type + "\n" + hanyszorzo * EtetosScript.tapasztalatSzorzo + " XP and\n " + 2 * (hanyszorzo * EtetosScript.tapasztalatSzorzo) + " coins.";
    }
    /// <summary>
    /// Starts a round, hides the start panel and shows the count reset to 0.
    /// </summary>
    void startGombTapp()
    {
        kezdes();
        startSprite.gameObject.SetActive(false);
        dbText.text = dekazottDb + string.Empty;
    }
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
            PelreVelAnalytics.SendView("AppDidBecomeActive MiniGameFootball");
    }
}
