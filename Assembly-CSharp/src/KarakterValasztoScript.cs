/*
 * Character-slot selection screen, driven entirely by PlayerPrefs: "slotUnlock"+i marks a bought
 * slot, "emberkeJson"+i holds a saved character, and "aktualisJsonAzon" names the selected slot.
 * Tapping a slot does one of three things: it selects the saved character, opens the type chooser
 * to create a new one, or offers an unlock through a WarningWindow. When coins are short, the
 * in-app panel opens instead. The screens are camera anchors. mindentLecsupaszit hides all of
 * them, and each caller then re-enables the ones it needs. gombokfrissitese redraws every slot
 * after any change to those keys.
 */
using UnityEngine;
using System;


public class KarakterValasztoScript : MonoBehaviour {
    public FaceBookhozScript fbsc;

	/// <summary>
	/// Slot i unlocks at level 1+unlockLevel*i, so with 3 here slot 2 shows level 7 in its locked
	/// text.
	/// </summary>
	public const  int unlockLevel=3;

	public  tk2dSlicedSprite[] valasztoGombok;
	public AudioSource [] hangok; 
	
	// kamerak
	public tk2dCameraAnchor tipusValasztoCameraAnchor;
	
	public tk2dCameraAnchor slotsCameraAnchor;
	public tk2dCameraAnchor okCameraAnchor;
	public tk2dCameraAnchor facebookCameraAnchor;
	public tk2dCameraAnchor inappCameraAnchor;
	public tk2dCameraAnchor inappCOINGomb;
	public tk2dCameraAnchor nagyXGomb;
	public Camera guiCamera;


	/// <summary>
	/// Both are coin amounts. Unlocking scales with the slot index (unlockAra*i), so slot 0 costs
	/// nothing and slot 3 costs 750, while deleting costs a flat deleteAra.
	/// </summary>
	private int unlockAra=250;
	private int deleteAra=250;
	
	/// <summary>
	/// Slot index remembered while the type chooser is open, so tipusValasztoGombMegnyomasa knows
	/// which slot receives the new character.
	/// </summary>
	private int aktSlotAzon;
	private float balSzele;
	private float jobbSzele;

	/// <summary>
	/// Forwards the share button to the FaceBookhozScript reference.
	/// </summary>
	public void fotoShareGombLenyomasa()
	{
		fbsc.fotoShareMost();
	}
	
	
	private void jobbEsBalSzeleBeallitasa()
	{
		// The screen's top-left corner converted to world space at depth 10. balSzele is its x
		// pulled in by 20% and jobbSzele mirrors it, e.g. x = -5 gives -4 and 4.
		Vector3 topLeft = Camera.main.ScreenToWorldPoint(new Vector3(0, Screen.height,10));
		
		balSzele=topLeft.x-topLeft.x*0.2f;
		jobbSzele=-1f*balSzele;
		
		Debug.Log(" balSzele "+balSzele+"    jobbSzele  "+jobbSzele);
	}
	

	/// <summary>
	/// Order: the coin label is set, all panels are hidden, the slot-list panels are shown, and
	/// only then are the slots redrawn.
	/// </summary>
	void Start () {
        coinKiirasFrissit();
		mindentLecsupaszit();
		 inappCOINGomb.gameObject.SetActive(true);
		slotsCameraAnchor.gameObject.SetActive(true);
		 okCameraAnchor.gameObject.SetActive(true);
	 	 facebookCameraAnchor.gameObject.SetActive(true);
		if (EtetosScript.vanZene) {
						hangok [0].Play (); 
				}
		
				gombokfrissitese ();
		jobbEsBalSzeleBeallitasa();
		// GetComponentsInChildren(true) includes inactive objects, so buttons in currently hidden
		// panels also gain or lose the click clip. Each item's OnEnable runs after the clip is
		// set, and its OnDisable before the clip is cleared.
		if( EtetosScript.vanHang)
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
	
	private void gombokfrissitese()
	{
		// Each slot is drawn in one of three states: locked (slotUnlock missing, read as -1),
		// unlocked but empty (no emberkeJson), or holding a saved character.
		for (int i = 0; i < valasztoGombok.Length; i++) {
			
			// Locked example for i = 2: "Available at Level 7 or buy it now for 500 coins". For
			// slot 0 the offer reads level 1 and 0 coins.
			if (PlayerPrefs.GetInt ("slotUnlock" + i, -1) !=-1) {
			
				// csak ha jatszats volt a karakterrel akkor van ilyen
				if (PlayerPrefs.GetString ("emberkeJson" + i, String.Empty) != String.Empty) {
					
					string emberkeJson=PlayerPrefs.GetString ("emberkeJson" + i, String.Empty);
					
					if(emberkeJson!=String.Empty)
					{
						// The saved character data drives the slot's preview and its name and
						// level label.
						EmberkeAdataiMenteshez mm = Newtonsoft.Json.JsonConvert.DeserializeObject<EmberkeAdataiMenteshez>( emberkeJson);

						
						( (valasztoGombok [i].transform.Find("ruhasKarakter"))).gameObject.SetActive(true);
						( (valasztoGombok [i].transform.Find("zombie"))).gameObject.SetActive(true);
						( (valasztoGombok [i].transform.Find("slendy"))).gameObject.SetActive(true);
						
						(valasztoGombok [i].transform.Find( "ruhasKarakter")).gameObject.GetComponent<kiegBeallitoScript> ().adottraFrissit ( mm); 
						
						
						( valasztoGombok [i].transform.Find( "infoTextMesh")).GetComponent<tk2dTextMesh>().text=string.Empty;
						
						// Element [0] of GetComponentsInChildren is the slot's own
						// tk2dSlicedSprite, because the search includes the object itself. The
						// selected slot hides that background, reads "selected" and gets no delete
						// button, so the active character cannot be deleted here.
						if(PlayerPrefs.GetInt ("aktualisJsonAzon",-1)==i)
						{
							( (valasztoGombok [i].GetComponentsInChildren< tk2dSlicedSprite>(true)[0])).GetComponent<Renderer>().enabled=false;
							( valasztoGombok [i].transform.Find( "selectTextMesh")).GetComponent<tk2dTextMesh>().text="selected";
							((valasztoGombok [i].transform.Find("deleteSlicedSprite")).GetComponent<tk2dSlicedSprite>()).gameObject.SetActive(false);
							( valasztoGombok [i].transform.Find( "nameTextMesh")).GetComponent<tk2dTextMesh>().text=""+mm.BoneyName+"\nlvl "+mm.level;
						}
						else
						{
							( (valasztoGombok [i].GetComponentsInChildren<tk2dSlicedSprite>(true)[0])).GetComponent<Renderer>().enabled=true;
							( valasztoGombok [i].transform.Find( "selectTextMesh")).GetComponent<tk2dTextMesh>().text="select";
							((valasztoGombok [i].transform.Find("deleteSlicedSprite")).GetComponent<tk2dSlicedSprite>()).gameObject.SetActive(true);
							((valasztoGombok [i].transform.Find("deleteSlicedSprite/deleteTextMesh")).GetComponent<tk2dTextMesh>()).text="delete for "+deleteAra+" coins";
							( valasztoGombok [i].transform.Find( "nameTextMesh")).GetComponent<tk2dTextMesh>().text=""+mm.BoneyName+"\nlvl "+mm.level;
						}
					}
					
				} else {
					
					( valasztoGombok [i].transform.Find( "ruhasKarakter")).gameObject.SetActive(false);
					( valasztoGombok [i].transform.Find( "zombie")).gameObject.SetActive(false);
					( valasztoGombok [i].transform.Find( "slendy")).gameObject.SetActive(false);
					
					
					( valasztoGombok [i].transform.Find( "infoTextMesh")).GetComponent<tk2dTextMesh>().text="Tap here for a new character";
					( (valasztoGombok [i].GetComponentsInChildren< tk2dSlicedSprite>(true)[0])).GetComponent<Renderer>().enabled=true;
					( valasztoGombok [i].transform.Find( "selectTextMesh")).GetComponent<tk2dTextMesh>().text="new";
					((valasztoGombok [i].transform.Find("deleteSlicedSprite")).GetComponent<tk2dSlicedSprite>()).gameObject.SetActive(false);
					( valasztoGombok [i].transform.Find( "nameTextMesh")).GetComponent<tk2dTextMesh>().text=string.Empty;
				}			
			} else {
				
				( valasztoGombok [i].transform.Find( "ruhasKarakter")).gameObject.SetActive(false);
				( valasztoGombok [i].transform.Find( "zombie")).gameObject.SetActive(false);
				( valasztoGombok [i].transform.Find( "slendy")).gameObject.SetActive(false);
				
				( valasztoGombok [i].transform.Find( "infoTextMesh")).GetComponent<tk2dTextMesh>().text="Available at Level "+(1+unlockLevel*i)+" \nor\n buy it now for "+(unlockAra*i)+" coins";
				( (valasztoGombok [i].GetComponentsInChildren< tk2dSlicedSprite>(true)[0])).GetComponent<Renderer>().enabled=true;
				( valasztoGombok [i].transform.Find( "selectTextMesh")).GetComponent<tk2dTextMesh>().text="buy";
				((valasztoGombok [i].transform.Find("deleteSlicedSprite")).GetComponent<tk2dSlicedSprite>()).gameObject.SetActive(false);
				( valasztoGombok [i].transform.Find( "nameTextMesh")).GetComponent<tk2dTextMesh>().text=string.Empty;
			}
		}
	}

	void FixedUpdate () {

	}





    	/// <summary>
    	/// The delete button is a child of the slot button, whose name is the slot index, so the
    	/// index is parsed from the parent's name. Nothing happens for the selected slot. With
    	/// enough coins, the WarningWindow callback removes only emberkeJson, so the slot stays
    	/// unlocked and redraws as "new". It then deducts deleteAra from the stored aktCoin.
    	/// Without enough coins the in-app panel opens.
    	/// </summary>
    	private void karakterTorlesMegnyomasa(tk2dUIItem kolyokItem)
	{
		int azon=int.Parse((kolyokItem.transform.parent.name));
		Debug.Log(" delete azon "+azon);
		if(PlayerPrefs.GetInt("aktualisJsonAzon",-1)!=azon)
		{
			if(EtetosScript.aktCoin>=deleteAra)
			{
				new WarningWindow("Delete it now for "+deleteAra+" coins",()=>
			    {
					PlayerPrefs.DeleteKey("emberkeJson" + azon);
					Debug.Log ("Button pressed");
					gombokfrissitese();
				    EtetosScript.aktCoinModosult(PlayerPrefs.GetInt("aktCoin")-deleteAra);
                    coinKiirasFrissit();
				},"DELETE");	
				// The cancel button is found by tag only after the window has been created, then
				// relabeled.
				GameObject cancelGomb=GameObject.FindGameObjectWithTag("cancelButtonWARNING");
						cancelGomb.GetComponentInChildren<tk2dTextMesh>().text="cancel";
			}
			else
			{
				inappotFeldoboGombLekezelese();
			}
		}	
	}
	
	/// <summary>
	/// Slot button names must parse as ints. An unlocked slot with a character becomes the selected
	/// one, and tapping the already selected slot does nothing. An unlocked empty slot opens the
	/// type chooser. A locked slot is offered for unlockAra*azon coins if affordable; otherwise the
	/// in-app panel opens.
	/// </summary>
	private void karakterGombMegnyomasa(tk2dUIItem item)
	{
		int azon=int.Parse((item.name));
		Debug.Log(" azon "+azon);
		if (PlayerPrefs.GetInt ("slotUnlock" + azon, -1) !=-1) {
			if (PlayerPrefs.GetString ("emberkeJson" + azon, String.Empty) != String.Empty) {
				
				if(PlayerPrefs.GetInt("aktualisJsonAzon",-1)==azon)
				{
				}
				else
				{
					// The selection is stored before adotattBeolvas receives the slot. The redraw
					// then moves the "selected" marker.
					PlayerPrefs.SetInt("aktualisJsonAzon", azon); 
					emberkeJsonOdaVIssza.adotattBeolvas(azon);
					gombokfrissitese();
				}
			}
			else
			{
				tipusValasztoFel(azon);
			}
		}
		else if(EtetosScript.aktCoin>=unlockAra*azon)
		{
			new WarningWindow("Buy it now for "+(unlockAra*azon)+" coins",()=>
			    {
					// Unlocking only sets slotUnlock, so the slot redraws as empty and needs
					// another tap to create a character.
					PlayerPrefs.SetInt("slotUnlock"+azon,1);
					Debug.Log ("Button pressed");
					gombokfrissitese();
	                EtetosScript.aktCoinModosult(PlayerPrefs.GetInt("aktCoin")-unlockAra*azon);
                    coinKiirasFrissit();

			},"BUY");	
			GameObject cancelGomb=GameObject.FindGameObjectWithTag("cancelButtonWARNING");
					cancelGomb.GetComponentInChildren<tk2dTextMesh>().text="cancel";
		}
		else
		{
				Debug.Log(" inappfel ");
				inappotFeldoboGombLekezelese();
				gombokfrissitese();
		}
	}
	
	
	/// <summary>
	/// Hides every panel, shows only the type chooser, then fills each type preview.
	/// </summary>
	private void tipusValasztoFel(int azon)
	{
		aktSlotAzon=azon;
		mindentLecsupaszit();
		tipusValasztoCameraAnchor.gameObject.SetActive(true);
		
		// Blank character data with all seven felvett values at -1, used only for the previews.
		EmberkeAdataiMenteshez mm=new EmberkeAdataiMenteshez (false);
		mm.felvett0=-1;
		mm.felvett1=-1;
		mm.felvett2=-1;
		mm.felvett3=-1;
		mm.felvett4=-1;
		mm.felvett5=-1;
		mm.felvett6=-1;
		
		foreach (tk2dSlicedSprite tipusGomb in tipusValasztoCameraAnchor.GetComponentsInChildren<tk2dSlicedSprite>()) {
			int aktNev=-1;
			// Only children whose names parse as ints are type previews; the name is the type id.
			if(int.TryParse(tipusGomb.name,out aktNev))
			{
				
				
				// One mm object is reused: its karakterAzon is set per preview before each
				// refresh.
				mm.karakterAzon=aktNev;
				Debug.Log(". . . . .  mm.karakterAzon "+mm.karakterAzon);
				(tipusGomb.transform.Find("ruhasKarakter")).GetComponent<kiegBeallitoScript>().adottraFrissit(mm); 
				
				(tipusGomb.transform.Find( "infoTextMesh")).GetComponent<tk2dTextMesh>().text=string.Empty;
			}
		}
	}
	
	/// <summary>
	/// Creates a new character in slot aktSlotAzon. It resets emberke to the tapped type, zeroes
	/// the "k"+i+"_"+j keys for i 0–7 and j 0–17 (144 keys) and clears felvett0–6 to -1. It also
	/// marks the slot as selected and sets BoneyName (0 Zombie, 1 Slendy, any other value Boney)
	/// before aktualisatElment saves to that slot.
	/// </summary>
	private void tipusValasztoGombMegnyomasa(tk2dUIItem item)
	{
		int aktTipus=int.Parse((item.name));
		
		EtetosScript.emberke.alapBeallitas(aktTipus);
		
		for(int i=0;i<8;i++)
		{
			for(int j=0;j<18;j++)
			{
				PlayerPrefs.SetInt("k"+i+"_"+j,0);
			}
		}
		
		PlayerPrefs.SetInt("felvett0",-1);
		PlayerPrefs.SetInt("felvett1",-1);
		PlayerPrefs.SetInt("felvett2",-1);
		PlayerPrefs.SetInt("felvett3",-1);
		PlayerPrefs.SetInt("felvett4",-1);
		PlayerPrefs.SetInt("felvett5",-1);
		PlayerPrefs.SetInt("felvett6",-1);
		
		
		PlayerPrefs.SetInt("aktualisJsonAzon",aktSlotAzon
                                    ); 
		
		if(aktTipus==0)
		{
			PlayerPrefs.SetString("BoneyName","Zombie");
		}
		else if(aktTipus==1)
		{
			PlayerPrefs.SetString("BoneyName","Slendy");
		}
		else
		{
			PlayerPrefs.SetString("BoneyName","Boney");
		}
		
		
		
		// The key was set just above, so the default is never used and the slot saved is
		// aktSlotAzon.
		emberkeJsonOdaVIssza.aktualisatElment( PlayerPrefs.GetInt("aktualisJsonAzon",aktSlotAzon));
		
		// Then back to the slot list, redrawn to show the new character.
		mindentLecsupaszit();
		
		slotsCameraAnchor.gameObject.SetActive(true);
		okCameraAnchor.gameObject.SetActive(true);
		facebookCameraAnchor.gameObject.SetActive(true);
        inappCOINGomb.gameObject.SetActive(true);
		gombokfrissitese();
		
	}
	
	/// <summary>
	/// Cancelling the type chooser returns to the slot list and redraws it, the same steps
	/// nagyXGombMegnyomasa takes.
	/// </summary>
	private void tipusCancelMegnyomasa()
	{
		
		mindentLecsupaszit();
		slotsCameraAnchor.gameObject.SetActive(true);
		okCameraAnchor.gameObject.SetActive(true);
		facebookCameraAnchor.gameObject.SetActive(true);
        inappCOINGomb.gameObject.SetActive(true);
		
		gombokfrissitese();
	}
	
	
	
	
	private void visszaGombTapp()
	{
		// Leaves this screen for the Etetos scene.
		Application.LoadLevel("Etetos");
	}
	
	
	
	public void nagyXGombMegnyomasa()
	{
		mindentLecsupaszit();
		slotsCameraAnchor.gameObject.SetActive(true);
		okCameraAnchor.gameObject.SetActive(true);
		facebookCameraAnchor.gameObject.SetActive(true);
        inappCOINGomb.gameObject.SetActive(true);
        gombokfrissitese();
	}
	
	
	// lecsupoaszitja az egesz kepernyot
	private void mindentLecsupaszit()
	{
		// Hides all seven anchors; every caller re-enables the panels it wants afterwards.
		tipusValasztoCameraAnchor.gameObject.SetActive(false);
		slotsCameraAnchor.gameObject.SetActive(false);
		okCameraAnchor.gameObject.SetActive(false);
		facebookCameraAnchor.gameObject.SetActive(false);
		inappCameraAnchor.gameObject.SetActive(false);
		inappCOINGomb.gameObject.SetActive(false);
		nagyXGomb.gameObject.SetActive(false);
	}

	
	public void coinKiirasFrissit()
	{
		(	(inappCOINGomb.transform.Find("Sprite inapphozmegy/TextMesh Coin"))).GetComponent<tk2dTextMesh>().text=PlayerPrefs.GetInt("aktCoin", 0)+string.Empty;
		Debug.Log(" coinKiirasFrissit "+ PlayerPrefs.GetInt("aktCoin", 0));
	}
	

	
	
	private void inappotFeldoboGombLekezelese()
	{
		// Hides all panels, then shows the in-app panel and the close button in place of the coin
		// button.
		mindentLecsupaszit();
		
		inappCameraAnchor.gameObject.SetActive(true);
		foreach (tk2dTextMesh ttm in inappCameraAnchor.GetComponentsInChildren<tk2dTextMesh> ()) {
			Debug.Log(" g "+ttm.name);
			
			
			int i=-1;
			// Text meshes are matched by numeric name. Names 10–15 show the names of purchasable
			// items 0–5, and 110–115 show their localized prices, with fixed price strings used
			// when a price is null. Other names are left unchanged.
			if(int.TryParse(ttm.name,out i))
			{
				switch(i)
				{
				case 10:
					ttm.text =Unibiller.AllPurchasableItems[0].name;
					break;
				case 11:
					ttm.text =Unibiller.AllPurchasableItems[1].name;
					break;
				case 12:
					ttm.text =Unibiller.AllPurchasableItems[2].name;
					break;
				case 13:
					ttm.text =Unibiller.AllPurchasableItems[3].name;
					break;
				case 14:
					ttm.text =Unibiller.AllPurchasableItems[4].name;
					break;
				case 15:
					ttm.text =Unibiller.AllPurchasableItems[5].name;
					break;
				case 110:
					ttm.text =    ( Unibiller.AllPurchasableItems[0].localizedPriceString!=null ?   Unibiller.AllPurchasableItems[0].localizedPriceString :"$1.99"  );
					break;
				case 111:
					ttm.text =     (Unibiller.AllPurchasableItems[1].localizedPriceString!=null ? Unibiller.AllPurchasableItems[1].localizedPriceString  :"$2.99" );
					break;
				case 112:
					ttm.text =      (Unibiller.AllPurchasableItems[2].localizedPriceString!=null ?Unibiller.AllPurchasableItems[2].localizedPriceString  :"$3.99" );
					break;
				case 113:
					ttm.text =      (Unibiller.AllPurchasableItems[3].localizedPriceString!=null ?Unibiller.AllPurchasableItems[3].localizedPriceString  :"$4.99" );
					break;
				case 114:
					ttm.text =      (Unibiller.AllPurchasableItems[4].localizedPriceString!=null ?Unibiller.AllPurchasableItems[4].localizedPriceString  :"$9.99" );
					break;
				case 115:
					ttm.text =      (Unibiller.AllPurchasableItems[5].localizedPriceString!=null ?Unibiller.AllPurchasableItems[5].localizedPriceString  :"$14.99" );
					break;
				}
			}
			inappCOINGomb.gameObject.SetActive(false);
			nagyXGomb.gameObject.SetActive(true);
		}
	}
	
	private void inappVevoGombokLekezelese(tk2dUIItem item)
	{
		// The purchase is handed to UnibillhezScript along with the tapped item.
		UnibillhezScript.InitiatePurchase(item);
	}
	
	public void inappotVett(bool sikerult)
	{
		Debug.Log(" tttttt ");
		// Whatever the value of sikerult, the screen returns to the slot list.
		nagyXGombMegnyomasa();
		
	}


		/// <summary>
		/// Reports going to the background, or coming back with this screen's name, to
		/// PelreVelAnalytics.
		/// </summary>
		void OnApplicationPause(bool pauseStatus) {
			if(pauseStatus) {
				PelreVelAnalytics.SendView("AppDidEnterBackground");
			} else {
				PelreVelAnalytics.SendView("AppDidBecomeActive Character");
			}
			
		}
}
