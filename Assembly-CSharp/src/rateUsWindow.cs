using UnityEngine;
using System;


/// <summary>
/// The rate prompt, built like WarningWindow: root "rateUsWindow" tagged "rateuswindow" while open,
/// the title in child "TextMesh", and buttons "Rate", "Later" and "Never" (labels in their child
/// "TextMesh"), each of which closes it.
/// Rate opens the store page, runs ertekelesre and stores 1 under sosemKulcs; Later stores the
/// current time (DateTime.ToString, read back by DateTime.TryParse) under datumKulcs and runs
/// kesobbre; Never stores 1 under sosemKulcs and runs sosemre.
/// </summary>
public class rateUsWindow {

	private GameObject ablak;

	public rateUsWindow(string cim, string url, Action ertekelesre, string datumKulcs, Action kesobbre, string sosemKulcs, Action sosemre)
	{
		Debug.Log(" rateUsWindow " + cim);
		ablak = new GameObject("rateUsWindow");
		ablak.tag = "rateuswindow";
		WarningWindow.szovegetFelrak(ablak, "TextMesh", cim, new Vector3(0, 1, 0));

		WarningWindow.gombotFelrak(ablak, "Rate", "Rate", new Vector3(0, -0.5f, 0)).OnClick += () =>
		{
			Application.OpenURL(url);
			ertekelesre();
			// Once rated, it is never asked again.
			PlayerPrefs.SetInt(sosemKulcs, 1);
			bezar();
		};
		WarningWindow.gombotFelrak(ablak, "Later", "Later", new Vector3(0, -1.5f, 0)).OnClick += () =>
		{
			// The next ask waits from this time.
			PlayerPrefs.SetString(datumKulcs, DateTime.Now.ToString());
			kesobbre();
			bezar();
		};
		WarningWindow.gombotFelrak(ablak, "Never", "Never", new Vector3(0, -2.5f, 0)).OnClick += () =>
		{
			PlayerPrefs.SetInt(sosemKulcs, 1);
			sosemre();
			bezar();
		};
	}

	private void bezar()
	{
		Debug.Log(" rateUsWindow bezar");
		UnityEngine.Object.Destroy(ablak);
	}
}
