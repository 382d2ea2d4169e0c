using UnityEngine;


/// <summary>
/// Coin shop purchases through Unibill, for the shops of EtetosScript and KarakterValasztoScript.
/// The buy buttons are named "0" to "5", the index of the product in
/// Unibiller.AllPurchasableItems (the same product whose name and price the text meshes 10+i and
/// 110+i show). The screen that owns the button, its sendMessageTarget, gets inappotVett(true) after
/// a completed purchase and inappotVett(false) after a failed one.
/// </summary>
public static class UnibillhezScript {

	public static void InitiatePurchase(tk2dUIItem item)
	{
		int termekAzon = int.Parse(item.name);
		GameObject kero = item.sendMessageTarget;
		Debug.Log(" InitiatePurchase " + termekAzon);
		Unibiller.initiatePurchase(Unibiller.AllPurchasableItems[termekAzon], (termek) =>
		{
			// A product named "100 coins" gives 100 coins: the name is the only source of the
			// amount.
			int coin = int.Parse(termek.name.Split(' ')[0]);
			Debug.Log(" purchase complete " + termek.Id + " +" + coin);
			EtetosScript.aktCoinModosult(EtetosScript.aktCoin + coin);
			kero.SendMessage("inappotVett", true);
		}, (termek) =>
		{
			Debug.Log(" purchase failed " + termek.Id);
			kero.SendMessage("inappotVett", false);
		});
	}
}
