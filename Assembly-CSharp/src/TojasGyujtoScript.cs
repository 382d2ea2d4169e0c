/*
 * Egg-catching minigame. Start leaves the game idle behind the start sprite, and startGombTapp
 * calls kezdes to reset and begin a round. FixedUpdate then spawns falling eggs at random
 * intervals and moves the character toward the touched screen half. TojasGyujtoKarakterScript
 * counts catches and calls vegeLett on a win. A collision on this object's own collider ends the
 * round as a loss. vegeLett removes the eggs and applies the outcome to EtetosScript.emberke and
 * the coins.
 */
using UnityEngine;
using System;

public class TojasGyujtoScript : MonoBehaviour {

	public FaceBookhozScript fbsc;
	/// <summary>
	/// Eggs to catch per round are levelSzorzo times the stored level (default 1), so level 3 gives
	/// 30.
	/// </summary>
	int levelSzorzo=10;
	public tk2dTextMesh startText;
	
	public int elkapandoTojasokSzama;
	public Texture[] tojasTexture;
	public AudioSource[] lepesHangok;
	public AudioSource[] hangok;
	private int kepernyoSzelesseg;
	
	
	public GameObject karakter;
	Vector3 karakterPos;
	Vector3 karakterPosAlap;
	/// <summary>
	/// Defaults only until jobbEsBalSzeleBeallitasa replaces them from the camera in Start.
	/// </summary>
	float balSzele=-3;
	float jobbSzele=3;
	float mozdulErtek =0.01f;
	float tojasLetrejonY;
	float mozdulGyorsitas;
	int ujTojasRandom;
	/// <summary>
	/// Steps between eggs come from Random.Range(50, 150), i.e. 50 to 149 physics steps, because
	/// the int overload excludes the max.
	/// </summary>
	int ujTojasRandomMin=50;
	int ujTojasRandomMax=150;
	
	private int szamlalo;
	public int aktualisTojas;
	public int elkapottTojas;
	public bool vege;
	public bool nyert;
	GameObject[] tojasGameObjectek;
	

	
	public GameObject tojas;
	public tk2dSlicedSprite startSprite;
	
	public tk2dTextMesh dbVagyNyertText;
	
	public Camera guiCamera;

	/// <summary>
	/// Passed to emberke.jatszik: +25 on a win, -5 on a loss.
	/// </summary>
	int haNyertKedvNovelInt=25;
	int haVesztettKedvCsokkentInt=-5;
	
	int faradtsagNovelInt=3;

	public void fotoShareGombLenyomasa()
	{
		fbsc.fotoShareMost();
	}
	
	
	/// <summary>
	/// Resets the round. A fresh egg array sized to the target replaces the previous one.
	/// </summary>
	private void kezdes()
	{
		
		elkapandoTojasokSzama=levelSzorzo*PlayerPrefs.GetInt("level",1);
		tojasGameObjectek=new GameObject[elkapandoTojasokSzama];
		
		
		karakterPos=karakterPosAlap;
		karakter.transform.position=karakterPosAlap;
		mozdulGyorsitas=1;
		
		ujTojasRandom=UnityEngine.Random.Range(ujTojasRandomMin,ujTojasRandomMax);
		
		szamlalo=0;
		aktualisTojas=0;
		elkapottTojas=0;
		vege=false;
	}

	private void jobbEsBalSzeleBeallitasa()
	{
		Vector3 topLeft = Camera.main.ScreenToWorldPoint(new Vector3(0, Screen.height,10));
		
		balSzele=topLeft.x-topLeft.x*0.2f;
		jobbSzele=-1f*balSzele;
		// Eggs spawn at the top edge. The character sits half that height below the centre at z
		// -1, and the eggs use the same z.
		tojasLetrejonY=topLeft.y;
		karakterPosAlap=new Vector3(0,-topLeft.y*(0.5f),-1);
		karakterPos=karakterPosAlap;
		Debug.Log(" balSzele "+balSzele+"    jobbSzele  "+jobbSzele+"  tojasLetrejonY "+tojasLetrejonY);
	}
	
	
	
	void Start () {
		startText.text=string.Empty;
		if (EtetosScript.vanZene) {
						hangok [0].Play (); 
				}
		
		jobbEsBalSzeleBeallitasa();
		kepernyoSzelesseg=Screen.width;
		elkapandoTojasokSzama=levelSzorzo*PlayerPrefs.GetInt("level",1);
		
		// vege starts true, so FixedUpdate stays idle until startGombTapp calls kezdes.
		vege=true;
		startSprite.gameObject.SetActive(true);
		dbVagyNyertText.text=elkapottTojas+"/"+elkapandoTojasokSzama;
		
		karakterPos=karakterPosAlap;
		karakter.transform.position=karakterPosAlap;
		
		if( EtetosScript.vanHang )
		{
			AudioClip ac = Resources.Load("click") as AudioClip;
			foreach (tk2dUISoundItem tk2dUISoundItemTag in guiCamera.GetComponentsInChildren<tk2dUISoundItem>(true))
			{
				tk2dUISoundItemTag.clickButtonSound = ac;
				tk2dUISoundItemTag.OnEnable();
			}
		}
		else
		{
			foreach (tk2dUISoundItem tk2dUISoundItemTag in guiCamera.GetComponentsInChildren<tk2dUISoundItem>(true))
			{
				tk2dUISoundItemTag.OnDisable();
				tk2dUISoundItemTag.clickButtonSound = null;
			}
		}
	}
	
	
	
	
	
	/// <summary>
	/// Any collision with this object's own collider ends the round as a loss.
	/// </summary>
	void OnCollisionEnter(Collision c)
	{
		
		
		Debug.Log(" VESZTETTEL!!! ");
		nyert=false;
		vegeLett();
	}
	
	
	public void vegeLett()
	{
		vege=true;
		
		// Destroys every egg still referenced. Caught eggs were only moved away, so they are
		// removed here too.
		for(int i=0;i<elkapandoTojasokSzama;i++)
		{
			if(tojasGameObjectek[i]!=null)
			Destroy(tojasGameObjectek[i]);
		}
			
		if(nyert)
		{
			if(EtetosScript.vanHang)
			{
				hangok[1].Play();
			}
			
			Debug.Log(" nyertbe belefut ");
			// Win example: a tapasztalatSzorzo of 2 gives 2 XP and 4 coins, matching the text
			// shown below.
			EtetosScript.emberke.jatszik(haNyertKedvNovelInt,DateTime.Now);
		    EtetosScript.emberke.tapasztalatSzerzes(1*EtetosScript.tapasztalatSzorzo);
			
			//	coin szorzo
			EtetosScript.aktCoinModosult(EtetosScript.aktCoin+1*EtetosScript.tapasztalatSzorzo*2);
			
			
			startText.text="You won.\nYou got "+1*EtetosScript.tapasztalatSzorzo+" XP \nand "+2*(1*EtetosScript.tapasztalatSzorzo)+" coins.";
			
			
			//			Nyertetek text kiirasa
			
		}
		else
		{
			
	
			if(EtetosScript.vanHang)
			{
				hangok[2].Play();
			}
			
			
			Debug.Log(" vesztettbe belefut ");
			EtetosScript.emberke.jatszik(haVesztettKedvCsokkentInt,DateTime.Now);
			startText.text="You lost.";
			
			// Vesztettetek text kiirasa
		}
		
		// Both outcomes add tiredness 3 and hunger 3/2, which is 1 under integer division.
		EtetosScript.emberke.farad(faradtsagNovelInt,DateTime.Now);
		EtetosScript.emberke.ehez(faradtsagNovelInt/2,DateTime.Now);
		startSprite.gameObject.SetActive(true);
		
		EtetosScript.emberke.aktAdatokKiirasa();
		
	}
	
	
	void FixedUpdate () {
		if(!vege){

			// szamlalo counts physics steps since the last spawn. After the last egg it is no
			// longer reset, so each step only raises aktualisTojas.
			szamlalo++;
			if(szamlalo>ujTojasRandom)
			{
				if(aktualisTojas<elkapandoTojasokSzama)
				{
					
					tojasGameObjectek[aktualisTojas]=Instantiate(tojas, new Vector3(UnityEngine.Random.Range(balSzele,jobbSzele),tojasLetrejonY,karakterPosAlap.z), tojas.transform.rotation) as GameObject;
					
					
					// Each egg gets a random uniform scale between 3.2 and 5.6 and a random
					// texture.
					float aktScale=UnityEngine.Random.Range(3.2f,5.6f);
					tojasGameObjectek[aktualisTojas].transform.localScale=new Vector3(aktScale,aktScale,aktScale);
					tojasGameObjectek[aktualisTojas].GetComponent<Renderer>().material.SetTexture("_MainTex", tojasTexture[UnityEngine.Random.Range(0, tojasTexture.Length)]);
					tojasGameObjectek[aktualisTojas].GetComponent<Rigidbody>().useGravity = true;
					

						szamlalo=0;
						ujTojasRandom=UnityEngine.Random.Range(ujTojasRandomMin,ujTojasRandomMax);
						Debug.Log(" uj Tojas letrejott");							
				}
				aktualisTojas++;
				
			}
			
			
			// Position comes from Input.mousePosition for both touch and mouse. The left half of
			// the screen moves left, the right half moves right.
			if (Input.touchCount >0||Input.GetMouseButton(0) )
			{
				
							
							
				Vector2 touchPosition = Input.mousePosition;
				
				
				if(touchPosition.x<kepernyoSzelesseg/2)
				{
					// The step is mozdulErtek*mozdulGyorsitas, and the factor grows by one each
					// step held, so moves go 0.01, 0.02, 0.03 and so on. Reaching an edge clamps
					// to it and resets the factor.
					if(karakterPos.x-mozdulErtek*mozdulGyorsitas>balSzele)
					{
						
						karakterPos.x-=mozdulErtek*mozdulGyorsitas;
						mozdulGyorsitas++;
						
					}
					else
					{
						karakterPos.x=balSzele;
						mozdulGyorsitas=1;
					}
					karakter.transform.position=karakterPos;
					
					foreach(Animator anim in animSOK)
					{
						anim.SetBool("balBool",true);
					}

					
						
				}
				else
				{
					if(karakterPos.x+mozdulErtek*mozdulGyorsitas<jobbSzele)
					{
						
						karakterPos.x+=mozdulErtek*mozdulGyorsitas;
						mozdulGyorsitas++;
						
					}
					else
					{
						karakterPos.x=jobbSzele;
						mozdulGyorsitas=1;
					}
					karakter.transform.position=karakterPos;
					
					
					foreach(Animator anim in animSOK)
					{
						anim.SetBool("jobbBool",true);
					}
				}

							
							
							
				
				
				if(mozdulGyorsitas>1)
				{
					if(EtetosScript.vanHang)
					{
						// A random footstep plays whenever the factor is a multiple of 13, about
						// every 13 steps of continuous movement.
						if(mozdulGyorsitas%13==0)
						{
							lepesHangok[UnityEngine.Random.Range(0,lepesHangok.Length)].Play();
						}
					}
					
				}
				
			}
			else
			{
				// Releasing resets the speed-up and clears both animator direction flags.
				mozdulGyorsitas=1;
				
				foreach(Animator anim in animSOK)
				{
					anim.SetBool("jobbBool",false);
					anim.SetBool("balBool",false);
				}
			}
		}
	}
	
	
	
	
	private void startGombTapp()
	{
		// kezdes must run before the label is set, so the label shows 0 of the new target.
		kezdes();
		startSprite.gameObject.SetActive(false);
		dbVagyNyertText.text=elkapottTojas+"/"+elkapandoTojasokSzama;
	}
	
	
	private void visszaGombTapp()
	{
		Application.LoadLevel("Etetos");
	}
	
	public Animator[] animSOK;


		void OnApplicationPause(bool pauseStatus) {
			if(pauseStatus) {
				PelreVelAnalytics.SendView("AppDidEnterBackground");
			} else {
				PelreVelAnalytics.SendView("AppDidBecomeActive MiniGameEggs");
			}
			
		}
}
