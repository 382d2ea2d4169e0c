using UnityEngine;
using System;


/// <summary>
/// A popup built from GameObjects in code: a root "WarningWindow" tagged "warningwindow" while it
/// is open, its text in child "TextMesh", and button "OK" (its label in child "TextMesh") that
/// closes it. The two-button form runs the given action on OK and adds button "Cancel", tagged
/// "cancelButtonWARNING" with a child "TextMesh" that callers relabel, which closes it without
/// running the action. Closing destroys the root.
/// </summary>
public class WarningWindow {

	private GameObject ablak;

	public WarningWindow(string szoveg) : this(szoveg, null, "OK", false)
	{
	}

	public WarningWindow(string szoveg, Action okra, string okFelirat) : this(szoveg, okra, okFelirat, true)
	{
	}

	private WarningWindow(string szoveg, Action okra, string okFelirat, bool vanCancel)
	{
		Debug.Log(" WarningWindow " + szoveg);
		ablak = new GameObject("WarningWindow");
		ablak.tag = "warningwindow";
		szovegetFelrak(ablak, "TextMesh", szoveg, new Vector3(0, 1, 0));

		tk2dUIItem ok = gombotFelrak(ablak, "OK", okFelirat, new Vector3(vanCancel ? 1.5f : 0, -1, 0));
		ok.OnClick += () =>
		{
			if (okra != null)
			{
				okra();
			}
			bezar();
		};

		if (vanCancel)
		{
			tk2dUIItem cancel = gombotFelrak(ablak, "Cancel", "Cancel", new Vector3(-1.5f, -1, 0));
			cancel.tag = "cancelButtonWARNING";
			cancel.OnClick += bezar;
		}
	}

	private void bezar()
	{
		Debug.Log(" WarningWindow bezar");
		UnityEngine.Object.Destroy(ablak);
	}

	// A child named nev holding a text mesh; rateUsWindow builds its window with these too.
	internal static tk2dTextMesh szovegetFelrak(GameObject szulo, string nev, string szoveg, Vector3 hely)
	{
		GameObject go = new GameObject(nev);
		go.transform.parent = szulo.transform;
		go.transform.localPosition = hely;
		tk2dTextMesh tm = go.AddComponent<tk2dTextMesh>();
		tm.text = szoveg;
		// Room for the whole text (the mesh shows at most maxChars characters).
		tm.maxChars = Mathf.Max(tm.maxChars, szoveg.Length);
		return tm;
	}

	// A button: child nev with a tk2dUIItem, its label in its own child "TextMesh".
	internal static tk2dUIItem gombotFelrak(GameObject szulo, string nev, string felirat, Vector3 hely)
	{
		GameObject go = new GameObject(nev);
		go.transform.parent = szulo.transform;
		go.transform.localPosition = hely;
		tk2dUIItem gomb = go.AddComponent<tk2dUIItem>();
		szovegetFelrak(go, "TextMesh", felirat, Vector3.zero);
		return gomb;
	}
}
