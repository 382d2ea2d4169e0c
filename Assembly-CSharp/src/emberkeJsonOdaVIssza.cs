using UnityEngine;
using Newtonsoft.Json;


/// <summary>
/// Moves a character between the live PlayerPrefs keys (the ones Emberke and
/// EmberkeAdataiMenteshez read) and its slot, saved as JSON under "emberkeJson"+slot.
/// </summary>
public static class emberkeJsonOdaVIssza {

	/// <summary>
	/// Saves the current character, as the live keys hold it, into the slot.
	/// </summary>
	public static void aktualisatElment(int slot)
	{
		string emberkeJson = JsonConvert.SerializeObject(new EmberkeAdataiMenteshez(true));
		PlayerPrefs.SetString("emberkeJson" + slot, emberkeJson);
		Debug.Log(" aktualisatElment slot " + slot);
	}

	/// <summary>
	/// Writes the character saved in the slot back to the live keys, so that the main scene's
	/// Start loads it.
	/// </summary>
	public static void adotattBeolvas(int slot)
	{
		// Newtonsoft builds it through the only constructor, passing false, then sets the fields.
		EmberkeAdataiMenteshez mm = JsonConvert.DeserializeObject<EmberkeAdataiMenteshez>(PlayerPrefs.GetString("emberkeJson" + slot, string.Empty));
		PlayerPrefs.SetInt("karakterAzon", mm.karakterAzon);
		PlayerPrefs.SetInt("kedv", mm.kedv);
		PlayerPrefs.SetInt("ehseg", mm.ehseg);
		PlayerPrefs.SetInt("faradtsag", mm.faradtsag);
		PlayerPrefs.SetInt("koszossag", mm.koszossag);
		PlayerPrefs.SetInt("tapasztalat", mm.tapasztalat);
		PlayerPrefs.SetInt("wc", mm.wc);
		PlayerPrefs.SetInt("level", mm.level);
		PlayerPrefs.SetString("BoneyName", mm.BoneyName);
		PlayerPrefs.SetInt("felvett0", mm.felvett0);
		PlayerPrefs.SetInt("felvett1", mm.felvett1);
		PlayerPrefs.SetInt("felvett2", mm.felvett2);
		PlayerPrefs.SetInt("felvett3", mm.felvett3);
		PlayerPrefs.SetInt("felvett4", mm.felvett4);
		PlayerPrefs.SetInt("felvett5", mm.felvett5);
		PlayerPrefs.SetInt("felvett6", mm.felvett6);
		for (int i = 0; i < mm.kiegeszitok.Length; i++)
		{
			for (int j = 0; j < mm.kiegeszitok[i].Length; j++)
			{
				PlayerPrefs.SetInt("k" + i + "_" + j, mm.kiegeszitok[i][j]);
			}
		}
		Debug.Log(" adotattBeolvas slot " + slot + " " + mm.BoneyName + " lvl " + mm.level);
	}
}
