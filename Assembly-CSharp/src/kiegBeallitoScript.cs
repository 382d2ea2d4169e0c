using UnityEngine;


/// <summary>
/// Dresses a character model ("ruhasKarakter"): shows the body of the character type and, for
/// each wearable accessory type 0-6, the worn item, hiding all the others. The scene fills the
/// arrays. An item's index in its type's array is its column in that type's row of
/// EtetosScript.kiegTipSpriteName, which is the value stored in felvett0-felvett6 (-1: nothing
/// worn).
/// </summary>
public class kiegBeallitoScript : MonoBehaviour {

	// testek: 0 Zombie, 1 Slendy, 2 Boney
	public GameObject[] karakterek;

	// kiegeszitok tipusonkent, a kiegTipSpriteName sorai szerint
	public GameObject[] fejre;      // 0: earphones, glasses, hair, helmets, crown
	public GameObject[] nyakkendok; // 1: ties
	public GameObject[] felsok;     // 2: hoodies, jackets, shirts
	public GameObject[] karkotok;   // 3: bracelets
	public GameObject[] nadragok;   // 4: trousers, underwear
	public GameObject[] cipok;      // 5: boots
	public GameObject[] pancelok;   // 6: armor

	/// <summary>
	/// Dresses it as the current save holds the character.
	/// </summary>
	public void kiegeszitoketFrissit()
	{
		adottraFrissit(new EmberkeAdataiMenteshez(true));
	}

	public void adottraFrissit(EmberkeAdataiMenteshez mm)
	{
		Debug.Log(" adottraFrissit karakterAzon " + mm.karakterAzon);
		// Type 0 is Zombie, 1 is Slendy, any other is Boney.
		int test = mm.karakterAzon == 0 || mm.karakterAzon == 1 ? mm.karakterAzon : 2;
		csakEztMutat(karakterek, test);

		csakEztMutat(fejre, mm.felvett0);
		csakEztMutat(nyakkendok, mm.felvett1);
		csakEztMutat(felsok, mm.felvett2);
		csakEztMutat(karkotok, mm.felvett3);
		csakEztMutat(nadragok, mm.felvett4);
		csakEztMutat(cipok, mm.felvett5);
		csakEztMutat(pancelok, mm.felvett6);
	}

	// Shows element melyik of the array and hides the rest; -1 hides them all.
	private void csakEztMutat(GameObject[] tomb, int melyik)
	{
		for (int i = 0; i < tomb.Length; i++)
		{
			tomb[i].SetActive(i == melyik);
		}
	}
}
