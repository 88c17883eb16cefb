/*
 * Base for in-game store popups. Subclasses override OnBuyBtnClick: they check funds with
 * IsPlayerHaveEnoughMoney, deduct with CalculateMoney, add their goods, then call this base
 * version. The base raises OnBackToGame, saves, clears the highlight, hides the screen and sets
 * Time.timeScale back to 1. When funds are short, the matching coin or dollar in-app screen opens
 * with this screen as its return target.
 */
using UnityEngine;

public abstract class InGameStoreScreen : ScreenScript 
{
	public delegate void InGameBackToGameAction ();
	public static event InGameBackToGameAction OnBackToGame;
	protected InGameItems itemToBuy;
	private InGameItems previouslySelectedItems;
	public GameObject buyBtn;
	public GameObject backBtn;
	public GameObject screen;
	public GameObject inGameCoinInappScreen;
	public GameObject inGameDollorInappScreen;
	public InGameInApp inGameCoinInappScript;
	public InGameInApp inGameDollorInappScript;
	protected Data data;
	public bool isItemSelected;
	void Start () 
	{
		data = CurrentData.GetInstance().CurrentDataObj;
		UIEventListener.Get(buyBtn).onClick  = new UIEventListener.VoidDelegate(OnBuyBtnClick);
		UIEventListener.Get(backBtn).onClick = new UIEventListener.VoidDelegate(OnBackBtnPress);
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	protected virtual void OnBuyBtnClick (GameObject obj)
	{
		OnBackToGame();
		SaveData();
		if(previouslySelectedItems != null)
		{
			previouslySelectedItems.highlite.SetActive(false);
			previouslySelectedItems = null;
		}
		screen.SetActive(false);
		Time.timeScale = 1;
	}
	private void OnBackBtnPress (GameObject obj)
	{
		OnBackToGame();
		if(previouslySelectedItems != null)
		{
			previouslySelectedItems.highlite.SetActive(false);
			previouslySelectedItems = null;
		}
		screen.SetActive(false);
		Time.timeScale = 1;
	}

	public override void OnBackPress ()
	{
		OnBackBtnPress(null);
	}
	/// <summary>
	/// Tracks one selection: a new row switches off the old row's highlight, and picking the same
	/// row again changes nothing.
	/// </summary>
	public void OnItemSelected(InGameItems item)
	{
		this.itemToBuy = item;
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
	protected bool IsPlayerHaveEnoughMoney ()
	{
		// Compares the cost with the balance in the matching currency; a cost equal to the balance
		// passes, e.g. cost 50 with 50 coins.
		if(itemToBuy.isCostInCoins)
		{
			if(itemToBuy.cost >  data.Coins)
			{
				inGameCoinInappScript.screenToGoBack = screen;
				inGameCoinInappScreen.SetActive(true);
				if(previouslySelectedItems != null)
				{
					previouslySelectedItems.highlite.SetActive(false);
					previouslySelectedItems = null;
				}

				// On the coin path the selection is cleared, so a later buy click returns at the
				// null check until a row is chosen again.
				itemToBuy = null;
				return false;
			}
		}
		else
		{
			if(itemToBuy.cost > data.Dollar)
			{
				inGameDollorInappScript.screenToGoBack = screen;
				inGameDollorInappScreen.SetActive(true);
				return false;
			}
		}
		return true;
	}
	
	/// <summary>
	/// Call only after IsPlayerHaveEnoughMoney returns true; it subtracts the cost from coins or
	/// dollars.
	/// </summary>
	protected void CalculateMoney ()
	{

		if(itemToBuy.isCostInCoins)
		{
			data.Coins -= itemToBuy.cost;
		}
		else
		{
			data.Dollar 	-= itemToBuy.cost;
		}
	}
}
