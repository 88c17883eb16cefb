/*
 * Real-money purchase screen for coins or dollars, opened from the in-game store. Item rows report
 * their selection here, and the buy button passes the selected SKU to the in-app manager. When the
 * purchase-succeeded event fires while this screen is enabled, it credits the chosen quantity,
 * saves, and returns to the screen that opened it.
 */
using UnityEngine;

public class InGameInApp : ScreenScript 
{
	protected InGameMoneyItem itemToBuy;
	private InGameMoneyItem previouslySelectedItems;
	private MyInAppManager inApp;
	public GameObject buyBtn;
	public GameObject backBtn;
	public GameObject inAppScreen;
	public GameObject screenToGoBack;
	protected Data data;
	public bool isItemSelected;

	void Start () 
	{
		data = CurrentData.GetInstance().CurrentDataObj;
		inApp = MyInAppManager.GetInstance ();
		UIEventListener.Get(buyBtn).onClick = new UIEventListener.VoidDelegate(OnBuyBtnClick);
		UIEventListener.Get(backBtn).onClick = new UIEventListener.VoidDelegate(OnBackBtnPress);
	}
	
	void Update () 
	{
	
	}
	void OnEnable ()
	{
		// Subscribed only while enabled, so a hidden screen credits nothing; OnDisable removes the
		// handler.
		InAppListener.OnPurchaseSucceded += OnPurchaseSucceded;
	}
	void OnDisable ()
	{
		InAppListener.OnPurchaseSucceded -= OnPurchaseSucceded;
	}
	public void OnBuyBtnClick(GameObject obj)
	{
		if(itemToBuy == null)
			return;

		inApp.BuyProduct(itemToBuy.sku);
		
	}
	private void OnBackBtnPress (GameObject obj)
	{
		inAppScreen.SetActive(false);
		screenToGoBack.SetActive(true);
		if(previouslySelectedItems != null)
		{
			previouslySelectedItems.highlite.SetActive(false);
			previouslySelectedItems = null;
			itemToBuy = null;
		}

	}

	public override void OnBackPress ()
	{
		
	}
	/// <summary>
	/// Remembers the pick and turns off the previous row's highlight; the row turns its own
	/// highlight on.
	/// </summary>
	public void OnItemSelected(InGameMoneyItem item)
	{
		itemToBuy = item;
		if(previouslySelectedItems == null)
		{
			previouslySelectedItems = itemToBuy;
			return;
		}
		if(previouslySelectedItems != itemToBuy)
		{
			previouslySelectedItems.highlite.SetActive(false);
			previouslySelectedItems = itemToBuy;
		}
	}
	private void OnPurchaseSucceded ()
	{
		if(itemToBuy.isCoin)
		{
			data.Coins += itemToBuy.quantity ;
		}
		else
		{
			data.Dollar += itemToBuy.quantity ;
		}
		SaveData();
		OnBackBtnPress(null);
	}
}
