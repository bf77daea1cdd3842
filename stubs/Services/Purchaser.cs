// Stand-in for the game's billing service (Purchaser): every purchase answers unpaid. Nothing is
// granted or saved; the failure is logged.
using UnityEngine;

public class Purchaser
{
	static Purchaser s_instance;
	public static Purchaser Instance => s_instance ?? (s_instance = new Purchaser());

	public void BuyProductID(int productIndex) => Debug.Log("Billing: purchase of product " + productIndex + " failed, not paid");
}
