/*
 * Sells in-app products and applies them to the shared game state. Awake connects to the purchase
 * manager, subscribes to its events and fills the price labels. The buy methods show the loading
 * overlay and start a purchase by product id, and the purchase handler grants the matching reward,
 * saves and hides the overlay.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class IapBuy : MonoBehaviour
{
	public Button noadsbuy;
	public GameObject loading;

	public GameObject restorebtn;	//安卓没有，暂时屏蔽此功能

	public List<Text> prices = new List<Text>();	//价格显示
	void Awake (){

		UM_InAppPurchaseManager.Client.Connect ();
		UM_InAppPurchaseManager.Client.OnServiceConnected += OnBillingConnectFinishedAction;
		UM_InAppPurchaseManager.Client.OnPurchaseFinished += OnPurchaseFlowFinishedAction;
		// Label i shows product i, so the prices list must follow the manager's product order and
		// have no more entries than there are products.
		for (int i = 0; i < prices.Count; i++) 
		{
			
			// Currency code and price are joined with no space, e.g. USD and 0.99 give USD0.99.
			prices [i].text = UM_InAppPurchaseManager.InAppProducts [i].CurrencyCode+UM_InAppPurchaseManager.InAppProducts [i].ActualPrice;
			
		}
		restorebtn.SetActive(false);
	}
	public void Restore()
	{
		UM_InAppPurchaseManager.Client.RestorePurchases ();
	}
	public void noads()
	{
		loading.SetActive (true);
		UM_InAppPurchaseManager.Client.Purchase ("noAds");
	}
	public void buy10()
	{
		loading.SetActive (true);
		UM_InAppPurchaseManager.Client.Purchase ("Coin10");
	}
	public void buy20()
	{
		loading.SetActive (true);
		UM_InAppPurchaseManager.Client.Purchase ("Coin20");
	}
	public void buy50()
	{
		loading.SetActive (true);
		UM_InAppPurchaseManager.Client.Purchase ("Coin50");
	}
	public void buy100()
	{
		loading.SetActive (true);
		UM_InAppPurchaseManager.Client.Purchase ("Coin100");
	}

	private void OnPurchaseFlowFinishedAction (UM_PurchaseResult result)
	{
		// The handler removes itself on its first call, so only one purchase result per Awake
		// reaches it.
		UM_InAppPurchaseManager.Client.OnPurchaseFinished -= OnPurchaseFlowFinishedAction;
		if (result.isSuccess) {
			UM_ExampleStatusBar.text ="Product "+result.product.id + " purchase Success";
			if(result.product.id.Equals("noAds"))
			{
				GameManager.Instance.isNoAds = true;
				GameManager.Instance.Save();
				noadsbuy.interactable = false;
			}
			// A coin pack adds its number to Coin, e.g. Coin50 adds 50, and the game is saved at
			// once.
			if(result.product.id.Equals("Coin10"))
			{
				GameManager.Instance.Coin += 10;
				GameManager.Instance.Save();

			}
			if(result.product.id.Equals("Coin20"))
			{
				GameManager.Instance.Coin += 20;
				GameManager.Instance.Save();

			}
			if(result.product.id.Equals("Coin50"))
			{
				GameManager.Instance.Coin += 50;
				GameManager.Instance.Save();

			}
			if(result.product.id.Equals("Coin100"))
			{
				GameManager.Instance.Coin += 100;
				GameManager.Instance.Save();

			}
			loading.SetActive (false);
			
		}else{
			loading.SetActive (false);
		}
		
	}

	private void OnBillingConnectFinishedAction (UM_BillingConnectionResult result) {
		UM_InAppPurchaseManager.Client.OnServiceConnected -= OnBillingConnectFinishedAction;
		if(result.isSuccess) {
			Debug.Log("Connected");
		} else {
			Debug.Log("Failed to connect");
		}
	}

}
