/*
 * Runs the in-game store screen. It builds one scrollable grid of item cards per category from
 * parsed store data. The player pages through the cards one at a time with left and right arrows,
 * and the buy button spends coins or dollars from the shared Data object. A category button swaps
 * the visible scroll view, and the buy button sends the card at currentItemCount to a purchase
 * method for its type. Each purchase method updates Data, refreshes the affected cards, saves and
 * uploads. A gun bought while the gun panel is full waits on the replace-gun screen, with
 * replaceGun, gunToReplace, itemToBuy and packGun holding the state between the two screens.
 */
using System.Xml.Serialization;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Acts as a ScreenScript and overrides its OnBackPress, so the shared back handling routes through
/// the two-stage logic below.
/// </summary>
public class StoreManager : ScreenScript
{
	//ANALYTICS
	public GoogleAnalyticsV3 googleAnalytics;

	/// <summary>
	/// Both static events use this parameterless signature; subscribers only learn that something
	/// happened, not which item was involved.
	/// </summary>
	public delegate void StoreAction();
	/// <summary>
	/// Raised when the pack-info view closes, either from the back button or from a switch to
	/// another category. It is invoked without a null check, so a subscriber must exist by then.
	/// </summary>
	public static event StoreAction OnBackClicked;
	/// <summary>
	/// Raised by CalculateMoney after a successful charge, and again at the end of every BuyItem
	/// whatever the purchase method decided.
	/// </summary>
	public static event StoreAction OnPurchase;
	/// <summary>
	/// Scratch prefab reference that SelectItemType sets just before calling the matching Add
	/// method. It is meaningful only during that call.
	/// </summary>
	private GameObject itemPrefab;
	public GameObject riflePrefab;

	public GameObject armourPrefab;
	public GameObject uniformPrefab;
	public GameObject medicalPrefab;
	public GameObject antiTankPrefab;
	public GameObject bankPrefab;
	public GameObject packPrefab;
	/// <summary>
	/// Number of cards in the visible grid and the upper bound for paging. GridsActivation
	/// overwrites the starting value of 5 with the child count of the grid being shown.
	/// </summary>
	private int noOfItemsInGrid = 5;
	/// <summary>
	/// Each grid holds the cards of one category. armourGrid holds both armour and uniform cards,
	/// and infoGrid holds the cards shown inside the pack-info view.
	/// </summary>
	public UIGrid rifleGrid;   
	public UIGrid machineGunGrid;
	public UIGrid armourGrid;
	public UIGrid medicalKitGrid;
	public UIGrid antiTankGrid;
	public UIGrid bankGrid;
	public UIGrid packGrid;
	public UIGrid infoGrid;
	/// <summary>
	/// The scroll view that the arrow buttons move. GridsActivation reassigns it on every category
	/// switch.
	/// </summary>
	private GameObject currentScrollViewGO;
	public GameObject rifleScrollView;
	public GameObject machineGunScrollView;
	public GameObject armourScrollView;
	public GameObject medicalKitScrollView;
	public GameObject antiTankScrollView;
	public GameObject bankScrollView;
	public GameObject packScrollView;
	
	
	/// <summary>
	/// Category shown last. SetSelectedItemType returns early when the requested category equals
	/// this value.
	/// </summary>
	private TypeOfItem previouslyOpendItemType;
	/// <summary>
	/// Card manager resolved by BuyItem from the visible grid. It is kept after the buy click while
	/// replaceGun is true, because the replace-screen callbacks read its gun later.
	/// </summary>
	private ItemManager itemToBuy;
	/// <summary>
	/// Category of the visible grid. It selects the branch in BuyItem and the counter that SetCount
	/// writes.
	/// </summary>
	private TypeOfItem typeOfItemToBuy;
	
	
	
	//Script referances
	
	private StoreJsonParsor parsor;
	private Data data;
	private AssetBundleItemNameListParser atlasParsor;
	private MainFileItemData storeAssetBundleData;
	//itemsData
	public StoreItems[] itemList;
	
	    
	//GameObject
	public GameObject scrollsParent;
	private GameObject settingScreen;
	public GameObject indiaMenuScreen;
	public GameObject pakistanMenuScreen;
	
	
	public GameObject subLevel1Screen;
	public GameObject subLevel2Screen;
	public GameObject subLevel3Screen;
	public GameObject subLevel4Screen;
	public GameObject subLevel5Screen;
	public GameObject indiaLevelScreen;
	
	
	public GameObject storeScreen;
	public GameObject creditScreen;
	public GameObject replaceGunScreen;
	
	public GameObject challengeLevelScreen;
	public GameObject challengeSubLevel1Screen;
	public GameObject challengeSubLevel2Screen;
	public GameObject challengeSubLevel3Screen;
	public GameObject challengeSubLevel4Screen;
	public GameObject challengeSubLevel5Screen;
	public GameObject purchaseSuccessFulScreen;
	
	public GameObject[] assetBundleList;
	public GameObject packInfoGameObj;
	public PackItemInfo packInfoScript;
	   
	//Btns
	public UIButton armourBtn;
	public UIButton medicalBtn;
	public UIButton rifelBtn;
	public UIButton machineGunBtn;
	public UIButton packBtn;
	public UIButton antiTankBtn;
	public UIButton bankBtn;
	public UIButton backBtn;
	public UIButton buyBtn;
	public UIButton menuBtn;
	public UIButton purchaseOkBtn;
	public GameObject moveScrollViewRight;
	public GameObject moveScrollViewLeft;
	UIButton selectedBtn;
	
	//Lables
	public UILabel coin;
	public UILabel dollar;
	public UILabel buyBtnLable;
	//genric vars
	private int currentItemCount;

	/// <summary>
	/// Strength passed to every SpringPanel.Begin call, for both paging and the reset to origin.
	/// </summary>
	private const float scrollSpringStrength = 10f;
	public PackItemInfo info;
	public ReplaceGunScreenScript replaceGunObj;
	/// <summary>
	/// True from the moment the replace-gun screen opens until a replacement completes. While it is
	/// true, BuyGuns and BuyPackGuns swap guns instead of adding them, and BuyPacks only adds
	/// further pack guns to the owned list.
	/// </summary>
	public bool replaceGun;
	/// <summary>
	/// The panel gun chosen for removal. It is public and is expected to be set before the replace
	/// callbacks reach ReplaceGun or InpackGunReplacement.
	/// </summary>
	public GunStore gunToReplace;
	private MyInAppManager inApp;	
	/// <summary>
	/// Target x position for the spring animation. It is recomputed from the actual position before
	/// each step.
	/// </summary>
	private float moveScroolViewTo;
	/// <summary>
	/// True while the pack-info view replaces the category scroll views. The arrows and the back
	/// button then act on the pack info instead.
	/// </summary>
	public bool isPackInfoEnable;
	/// <summary>
	/// Per-category remembered page indexes. SetCount writes them, GridsActivation restores them
	/// into currentItemCount, and OnCountrySelected zeroes them.
	/// </summary>
	private int rifleCount;
	private int machneGunCount;
	private int armourCount;
	private int medicalCount;
	private int antTankCount;
	private int packCount;
	private int bankCount;
	private UIAtlas gunAtlas;
	private UIAtlas otherItemAtlas;
	private UIAtlas armourItemAtlas;
	
	/// <summary>
	/// Gun from a pack that is waiting to be placed in the panel. BuyPacks sets it and BuyPackGuns
	/// reads it, possibly later from the replace screen.
	/// </summary>
	private GunStore packGun;
	public  PurchaseMoney purchaseMoney;
	/// <summary>
	/// Set for 1.4 s after each paging step. Most buttons ignore clicks while it is true, so a new
	/// action cannot start during the animation.
	/// </summary>
	private bool isScrollViewMoving;
	/// <summary>
	/// Hands purchaseMoney to the in-app manager before any bank purchase can run. The store is
	/// built immediately only if a country is already chosen; otherwise the build waits for a
	/// country or load-completion event.
	/// </summary>
	void Start ()
	{
		inApp=MyInAppManager.GetInstance(); 
		inApp.purchaseMoney=purchaseMoney;
		if(CurrentData.GetInstance().CountrySelectionStatus){
			OnCountrySelected();
		}
		// Reassigned after the possible build so the arrows have a target even when no country has
		// been chosen yet.
		currentScrollViewGO=rifleScrollView;
		SetListenerInBtns();
		// Posts the starting rank and helmet data each time the store starts.
		PostAchivements.PostRankData(TypeOfPost.LUITENENT);
		PostAchivements.PostHelmetData(TypeOfHelmet.HELMET_A);
	}

	/// <summary>
	/// Turns off the UIScrollView component of every category view, which stops drag scrolling
	/// while the views stay visible.
	/// </summary>
	void DiableScrollViewsScroll()
	{
		GetScrollViewComplonent(rifleScrollView).enabled=false;
		GetScrollViewComplonent(machineGunScrollView).enabled=false;
		GetScrollViewComplonent(armourScrollView).enabled=false;
	    GetScrollViewComplonent(medicalKitScrollView).enabled=false;
		GetScrollViewComplonent(antiTankScrollView).enabled=false;
        GetScrollViewComplonent(bankScrollView).enabled=false;
		GetScrollViewComplonent(packScrollView).enabled=false;
	}
	//Get Complonents
	UIScrollView GetScrollViewComplonent(GameObject obj)
	{
		return obj.GetComponent<UIScrollView>();
	}

	/// <summary>
	/// Refreshes the parser references and then rebuilds every grid from them. OnCountrySelected
	/// calls it only after data and the labels are set.
	/// </summary>
	void GetParseData()
	{
		parsor=StoreJsonParsor.GetInstance();
		atlasParsor=AssetBundleItemNameListParser.GetInstance();
		storeAssetBundleData=MainFileJsonParser.GetInstance().GetOtherStoreItemData();
		SetItemsInGrids();
	}

	/// <summary>
	/// Many other screens' bank buttons open this store's bank tab through OnBankBtnClick. Country
	/// changes and asset load completion rebuild the whole store, and money, reward and video
	/// events refresh the balance labels.
	/// </summary>
	void OnEnable()
	{
		BankCreditScreen.OnBankBtnClickAction+=OnBankBtnClick;
		SubLeveScript.OnBankBtnClicked+=OnBankBtnClick;
		ReplaceGunScreenScript.OnBackClicked+=BackFromReplaceScreen;
		ReplaceGunScreenScript.OnReplaceClicked+=BuyGuns;
		ReplaceGunScreenScript.OnInPackReplaceClicked+=BuyPackGuns;
		IndiaLevelScreenScript.OnBankBtnClicked+=OnBankBtnClick;
		PakistanLevelScreenScript.OnBankBtnClicked+=OnBankBtnClick;
		CountrySellectionScreen.OnCountrySelected+=OnCountrySelected;
		PopListCountrySellection.OnCountryChange+=OnCountrySelected;
		PackItemManager.AlertStoreAboutPackInfo+=OnPackInfoEnable;
		ChallengeLevelScreenScript.OnBankBtnClicked+=OnBankBtnClick;
		ChallengeSubLevelScript.OnBankBtnClicked+=OnBankBtnClick;
		PurchaseMoney.OnPurchaseMoneySuccessfull+=SetLables;
		DailyReaward.RewardAchive+=SetLables;
		AddHandler.OnVideoCompletion+=SetLables;
		LoadStoreAssetFromServer.OnLoadCompletion+=OnCountrySelected;

	}

	/// <summary>
	/// Removes exactly the handlers added in OnEnable, so a disabled store receives none of these
	/// events. The two lists must be changed together.
	/// </summary>
	void OnDisable()
	{
		BankCreditScreen.OnBankBtnClickAction-=OnBankBtnClick;
		SubLeveScript.OnBankBtnClicked-=OnBankBtnClick;
		ReplaceGunScreenScript.OnBackClicked-=BackFromReplaceScreen;
		ReplaceGunScreenScript.OnReplaceClicked-=BuyGuns;
		ReplaceGunScreenScript.OnInPackReplaceClicked-=BuyPackGuns;
		IndiaLevelScreenScript.OnBankBtnClicked-=OnBankBtnClick;
		PakistanLevelScreenScript.OnBankBtnClicked-=OnBankBtnClick;
		CountrySellectionScreen.OnCountrySelected-=OnCountrySelected;
		PopListCountrySellection.OnCountryChange-=OnCountrySelected;
		PackItemManager.AlertStoreAboutPackInfo-=OnPackInfoEnable;
		ChallengeLevelScreenScript.OnBankBtnClicked-=OnBankBtnClick;
		ChallengeSubLevelScript.OnBankBtnClicked-=OnBankBtnClick;
		PurchaseMoney.OnPurchaseMoneySuccessfull-=SetLables;
		DailyReaward.RewardAchive-=SetLables;
		AddHandler.OnVideoCompletion-=SetLables;
		LoadStoreAssetFromServer.OnLoadCompletion-=OnCountrySelected;
	}
	
	//Listeners For Btns
	void SetListenerInBtns()
	{
		EventDelegate.Add(armourBtn.onClick,OnArmourBtnClick);
		EventDelegate.Add(medicalBtn.onClick,OnMedicalBtnClick);
		EventDelegate.Add(rifelBtn.onClick,OnRifelBtnClick);
		EventDelegate.Add(machineGunBtn.onClick,OnMachineGunBtnClick);
		EventDelegate.Add(packBtn.onClick,OnPackBtnClick);
		EventDelegate.Add(antiTankBtn.onClick,OnAntiTankBtnClick);
		EventDelegate.Add(bankBtn.onClick,OnBankBtnClick);
		EventDelegate.Add(backBtn.onClick,OnBackPress);
		EventDelegate.Add(buyBtn.onClick,OnBuyBtnClick);
		EventDelegate.Add(menuBtn.onClick,OnMenuBtnClick);
		EventDelegate.Add(purchaseOkBtn.onClick,OnPurchaseOkBtnClick);
		UIEventListener.Get(moveScrollViewRight).onClick=MoveScrollViewRight;
		UIEventListener.Get(moveScrollViewLeft).onClick=MoveScrollViewLeft;
	}


	/// <summary>
	/// ARMOUR must come before UNIFORM. AddArmourItem clears armourGrid, while AddUniformItem
	/// appends to the same grid without clearing, so reversing the order would wipe the uniforms.
	/// </summary>
	void SetItemsInGrids()
	{
	
		SelectItemType(TypeOfItem.ARMOUR);
		SelectItemType(TypeOfItem.UNIFORM);
		SelectItemType(TypeOfItem.MEDICAL_KIT);
		SelectItemType(TypeOfItem.RIFEL);
		SelectItemType(TypeOfItem.MACHINE_GUN);
		SelectItemType(TypeOfItem.PACKS);
		SelectItemType(TypeOfItem.ANTI_TANK);
		SelectItemType(TypeOfItem.BANK);
	}
	
	/// <summary>
	/// Full rebuild. All page indexes return to 0 because deleteItems springs each scroll view back
	/// to its origin. Data is reloaded before the labels and grids use it, and the rifle tab opens
	/// last.
	/// </summary>
	void OnCountrySelected()
	{
		rifleCount=0;
		machneGunCount=0;
		armourCount=0;
		medicalCount=0;
		antTankCount=0;
		packCount=0;
		bankCount=0;
		currentItemCount=0;
		moveScroolViewTo=0f;
		data=CurrentData.GetInstance().CurrentDataObj;
		SetLables();
		GetParseData();
		OnRifelBtnClick();
	}

	/// <summary>
	/// Shows the current balances. It is also the handler for purchase, reward and video events
	/// that change them elsewhere.
	/// </summary>
	void SetLables()
	{
		coin.text=data.Coins.ToString();
		dollar.text=data.Dollar.ToString();
	}
	
	//Btn Listeners
	void OnArmourBtnClick()
	{

		// Same guard on every category button: the click is ignored while the replace, credit or
		// purchase-success screen is open, or while a scroll animation runs. The highlight is
		// updated before the category changes, so HighLightSelectedBtn still sees the old type.
		if(!replaceGunScreen.activeInHierarchy&&!creditScreen.activeInHierarchy&&!isScrollViewMoving&&!purchaseSuccessFulScreen.activeInHierarchy)
		{
			HighLightSelectedBtn(armourBtn);
			SetSelectedItemType(TypeOfItem.ARMOUR);

		}
	}
	void OnMedicalBtnClick()
	{
		if(!replaceGunScreen.activeInHierarchy&&!creditScreen.activeInHierarchy&&!isScrollViewMoving&&!purchaseSuccessFulScreen.activeInHierarchy)
		{
			HighLightSelectedBtn(medicalBtn);		
			SetSelectedItemType(TypeOfItem.MEDICAL_KIT);
		}
	}
	
	void OnRifelBtnClick()
	{
		

		if(!replaceGunScreen.activeInHierarchy&&!creditScreen.activeInHierarchy&&!isScrollViewMoving&&!purchaseSuccessFulScreen.activeInHierarchy)
		{
			HighLightSelectedBtn(rifelBtn);
			SetSelectedItemType(TypeOfItem.RIFEL);
		}

	}
	
	void OnMachineGunBtnClick()
	{
		if(!replaceGunScreen.activeInHierarchy&&!creditScreen.activeInHierarchy&&!isScrollViewMoving&&!purchaseSuccessFulScreen.activeInHierarchy)
		{
			HighLightSelectedBtn(machineGunBtn);
			SetSelectedItemType(TypeOfItem.MACHINE_GUN);
		}
	}
	
	void OnPackBtnClick()
	{
		
		// The pack button is also blocked while the pack-info view is open, unlike the other
		// categories.
		if(!replaceGunScreen.activeInHierarchy&&!creditScreen.activeInHierarchy&&!isScrollViewMoving&&!isPackInfoEnable&&!purchaseSuccessFulScreen.activeInHierarchy)
		{
			HighLightSelectedBtn(packBtn);
     		SetSelectedItemType(TypeOfItem.PACKS);
		}
	}
	
	void OnAntiTankBtnClick()
	{
		
		if(!replaceGunScreen.activeInHierarchy&&!creditScreen.activeInHierarchy&&!isScrollViewMoving&&!purchaseSuccessFulScreen.activeInHierarchy)
		{
			HighLightSelectedBtn(antiTankBtn);
			SetSelectedItemType(TypeOfItem.ANTI_TANK);
		}
	}
	
	void OnBankBtnClick()
	{
		if(!replaceGunScreen.activeInHierarchy&&!creditScreen.activeInHierarchy&&!isScrollViewMoving&&!purchaseSuccessFulScreen.activeInHierarchy)
		{
			HighLightSelectedBtn(bankBtn);		
			SetSelectedItemType(TypeOfItem.BANK);
		}
		
	}
	
	/// <summary>
	/// Leaves the store for the menu of the selected country and saves. Unlike the category
	/// buttons, it is not blocked by the replace-gun screen.
	/// </summary>
	void OnMenuBtnClick()
	{
		
		if(!creditScreen.activeInHierarchy&&!isScrollViewMoving&&!purchaseSuccessFulScreen.activeInHierarchy)
		{
			if(CurrentData.GetInstance().SelectedCountryIndia)
			{	
				indiaMenuScreen.SetActive(true);
			}
			else
			{
				pakistanMenuScreen.SetActive(true);
			}
			storeScreen.SetActive(false);
			SaveData();
		}

	}

	/// <summary>
	/// Only hides the popup. Balances and cards were already updated by the purchase that showed
	/// it.
	/// </summary>
	void OnPurchaseOkBtnClick()
	{
		purchaseSuccessFulScreen.SetActive(false);
	}
	
	public void DisableBuyBtn()
	{
		buyBtn.gameObject.SetActive(false);
	}
	
	public void EableBuyBtn()
	{
		buyBtn.gameObject.SetActive(true);
	}
	
	/// <summary>
	/// Works in two stages. If the pack-info view is open, the first press restores the category
	/// scroll view and its arrows, raises OnBackClicked and stays in the store. Otherwise the
	/// screen recorded in Game.SCREEN_TO_GO_BACK_FROM_STORE is opened, the store is hidden and data
	/// is saved.
	/// </summary>
	public override void OnBackPress()
	{
		if(!creditScreen.activeInHierarchy&&!isScrollViewMoving&&!purchaseSuccessFulScreen.activeInHierarchy)
		{
			if(packInfoGameObj.activeInHierarchy)
			{
				currentScrollViewGO.SetActive(true);
				scrollsParent.SetActive(true);
				isPackInfoEnable=false;
				CheckForBtnMoveBtnActivation(currentItemCount, noOfItemsInGrid);
				MoveBtnEnable(currentItemCount, noOfItemsInGrid);
				OnBackClicked();
				return ;
			}
			switch(Game.SCREEN_TO_GO_BACK_FROM_STORE)
			{
			case TypeOfScreen.INDIA_MENU_SCREEN:
				indiaMenuScreen.SetActive(true);
				break;
			case TypeOfScreen.PAKISTAN_MENU_SCREEN:
				pakistanMenuScreen.SetActive(true);
				break;
			case TypeOfScreen.LEVEL:
				indiaLevelScreen.SetActive(true);
				break;
			case TypeOfScreen.SUB_LEVEL1:
				subLevel1Screen.SetActive(true);
				break;
			case TypeOfScreen.SUB_LEVEL2:
				subLevel2Screen.SetActive(true);
				break;
			case TypeOfScreen.SUB_LEVEL3:
				subLevel3Screen.SetActive(true);
				break;			
			case TypeOfScreen.SUB_LEVEL4:
				subLevel4Screen.SetActive(true);
				break;
			case TypeOfScreen.SUB_LEVEL5:
				subLevel5Screen.SetActive(true);
				break;
			case TypeOfScreen.CHALLENGE_LEVEL:
				challengeLevelScreen.SetActive(true);
				break;
			case TypeOfScreen.CHALLENGE_SUB_LEVEL1:
				challengeSubLevel1Screen.SetActive(true);
				break;
			case TypeOfScreen.CHALLENGE_SUB_LEVEL2:
				challengeSubLevel2Screen.SetActive(true);
				break;
			case TypeOfScreen.CHALLENGE_SUB_LEVEL3:
				challengeSubLevel3Screen.SetActive(true);
				break;
			case TypeOfScreen.CHALLENGE_SUB_LEVEL4:
				challengeSubLevel4Screen.SetActive(true);
				break;
			case TypeOfScreen.CHALLENGE_SUB_LEVEL5:
				challengeSubLevel5Screen.SetActive(true);
				break;

			}
			storeScreen.SetActive(false);
			SaveData();
		}
	}

	/// <summary>
	/// Charges the price of itemToBuy.item in its own currency. Example: with 500 coins, a cost of
	/// 800 opens the credit screen and returns false with 500 unchanged; a cost of 300 leaves 200,
	/// raises OnPurchase and shows the success popup. A balance equal to the cost is accepted and
	/// drops to 0.
	/// </summary>
	bool CalculateMoney()
	{
		StoreItems item=itemToBuy.item;
		if(item.isItemCostInCoins())
		{
			if(data.Coins<item.GetItemCost())
			{
				OpenCreditScreen();
				return false;
			}
			data.Coins-=item.GetItemCost();
		}
		else
		{
			if(data.Dollar<item.GetItemCost())
			{
			     OpenCreditScreen();
				return false;
			}
			data.Dollar-=item.GetItemCost();
		}
	
		if(OnPurchase!=null)
			OnPurchase();
		purchaseSuccessFulScreen.SetActive(true);
		return true;


	}


	/// <summary>
	/// Resolves the card at currentItemCount in the grid of the current category and passes it to
	/// the purchase method for its type. The cast in each branch assumes that grid holds only that
	/// card type.
	/// </summary>
	void BuyItem()
	{
		switch(typeOfItemToBuy)
		{
		case TypeOfItem.ANTI_TANK:
			GameObject go=antiTankGrid.GetChild(currentItemCount).gameObject;
			itemToBuy=go.GetComponent<ItemManager>();
			AntiTankScript antiTank=(AntiTankScript)itemToBuy.item;
			BuyAntiTank(antiTank,false);
			break;

		case TypeOfItem.ARMOUR:
			// The armour tab mixes two card types in one grid. ArmourItemManager is tried first,
			// and a card without it is treated as a uniform.
			go=armourGrid.GetChild(currentItemCount).gameObject;
			itemToBuy=go.GetComponent<ArmourItemManager>();
				if(itemToBuy==null)
				{
					itemToBuy=go.GetComponent<ItemManager>();
					BuyUniform((UniformItemManager)itemToBuy);
				}
				else
				{
					BuyArmour((ArmourItemManager)itemToBuy);
				}

			break;
			
		case TypeOfItem.BANK:
			
			 go=bankGrid.GetChild(currentItemCount).gameObject;
			 itemToBuy=go.GetComponent<ItemManager>();
			 BankScript  bank=(BankScript)itemToBuy.item;
			 BuyMoney(bank);
			break;
		case TypeOfItem.RIFEL:
			
			 go=rifleGrid.GetChild(currentItemCount).gameObject;
			 itemToBuy=go.GetComponent<ItemManager>();
			 BuyGuns(false);				
			break;
			
		case TypeOfItem.MACHINE_GUN:
			
			 go=machineGunGrid.GetChild(currentItemCount).gameObject;
			 itemToBuy=go.GetComponent<ItemManager>();
			 BuyGuns(false);				
			break;
			
		case TypeOfItem.MEDICAL_KIT:
			
			 go=medicalKitGrid.GetChild(currentItemCount).gameObject;
			 itemToBuy=go.GetComponent<ItemManager>();

			 MedicalKitScript medicalKit=(MedicalKitScript)itemToBuy.item;
			 BuyMedical(medicalKit,false);
			break;
			
		case TypeOfItem.PACKS:
			// When the pack-info view is open, the pack view and its parent are hidden. They are
			// shown for the child lookup and hidden again straight afterwards.
			if(!packScrollView.activeInHierarchy)
			{
				scrollsParent.SetActive(true);
				packScrollView.SetActive(true);
				go=packGrid.GetChild(currentItemCount).gameObject;
				packScrollView.SetActive(false);
				scrollsParent.SetActive(false);
			}
		    else
			{
				go=packGrid.GetChild(currentItemCount).gameObject;
			}
			 itemToBuy=go.GetComponent<ItemManager>();
			     
			// BuyPacks charges the pack price and grants the contents. The analytics event is
			// logged whether or not the charge succeeded.
			InPackItems [] items=((PackItemManager)itemToBuy).GetInPackItems();
			BuyPacks(items);
			OnPackPurchase((PackScript)((PackItemManager)itemToBuy).item);
			break;

		case TypeOfItem.UNIFORM:
			
			 go=armourGrid.GetChild(currentItemCount).gameObject;
			 itemToBuy=go.GetComponent<ItemManager>();
			 BuyUniform((UniformItemManager)itemToBuy);
			break;
			
		}
		// These closing steps run for every branch: labels refresh, saved state is serialized,
		// posted and announced through OnPurchase.
		SetLables();
		string data=SaveChangesInJsonFile.GetInstance().MakeChangesInJsonFile();
		UploadData(data);
		if(OnPurchase!=null)
			OnPurchase();
	}

	/// <summary>
	/// itemToBuy is cleared only when no gun replacement is pending. With replaceGun set, BuyGuns
	/// and BackFromReplaceScreen still need the gun after the replace screen closes.
	/// </summary>
	void OnBuyBtnClick()
	{

		if(!creditScreen.activeInHierarchy&&!isScrollViewMoving&&!purchaseSuccessFulScreen.activeInHierarchy)
		{
			BuyItem();
			SaveData();
			if(!replaceGun)
			{
				itemToBuy=null;
			}
		}
	}
	
	/// <summary>
	/// Sends the serialized state as the form field "data". The WWW request starts when it is
	/// constructed, and its response is not read here.
	/// </summary>
	void UploadData(string data)
	{
		string url="http://websrv.gameserver.example/setdata.php";
		WWWForm form=new WWWForm();
		form.AddField("data",data);
		WWW www=new WWW(url,form);
	}
	
	/// <summary>
	/// Charges the pack once through CalculateMoney, because itemToBuy is the pack card at this
	/// point, and then grants each contained item without a further charge. Consumables pass isPack
	/// true. Armour and uniform are equipped directly, and bank entries start a store purchase.
	/// </summary>
	void BuyPacks(InPackItems[] items)
	{
		if(!CalculateMoney())
		{
			return ;
		}
		int i;
		for(i=0; i<items.Length; i++)
		{
			switch(items[i].GetTypeOfItem())
			{
			case TypeOfItem.ANTI_TANK:
			{
				AntiTankScript antiTank=(AntiTankScript)items[i].GetItem();
				BuyAntiTank(antiTank,true);
			}
						break;
			case TypeOfItem.MEDICAL_KIT:
				{					
					MedicalKitScript medicalKit=(MedicalKitScript)items[i].GetItem();
					BuyMedical(medicalKit,true);
										
				}
				break;
			case TypeOfItem.ARMOUR:
			{					
					
				ArmourScript armour=(ArmourScript)items[i].GetItem();
				BuyPackArmour(armour);
			
			}
			break;

			case TypeOfItem.UNIFORM:
			{					
				
				UniformScript uniform=(UniformScript)items[i].GetItem();
				BuyPackUniform(uniform);
				
			}
				break;
			
			case TypeOfItem.BANK:
				{					
				   
					BankScript bank=(BankScript)items[i].GetItem();
			        BuyMoney(bank);
										
				}
				break;
			
			case TypeOfItem.RIFEL:
			case TypeOfItem.MACHINE_GUN:				
				{					
					
					if(replaceGun)
					{
						//a gun of this pack already waits for the replace screen: this one is only added to the owned guns
						GunStore gun=(GunStore)items[i].GetItem();
						// The check keeps a gun the player already owns from being added to the
						// owned dictionary a second time.
						if(!data.PlayerEquipedGuns.ContainsKey(gun.GetItemKey()))
						{
							data.AddGunsInEquipedGunList(gun.GetItemKey(),gun);
						}
						break;
					}
					// packGun passes the gun to BuyPackGuns. If the panel is full, it stays set
					// until the replace screen reports a choice.
					packGun=(GunStore)items[i].GetItem();
			         BuyPackGuns(false);
										
				}
				break;
				
			}
		}
		// The early return above skips this save, so a declined pack saves nothing here.
		SaveData();
	}

	/// <summary>
	/// Equips a helmet from a pack for free and returns if it is already worn. It refreshes the
	/// info card, then shows the armour view, and its parent if pack info is open, so that the new
	/// and previous armour cards can update before both are hidden again.
	/// </summary>
	void BuyPackArmour(ArmourScript armour)
	{

			
			if(data.PlayerCurrentHelmet.GetItemKey()==armour.GetItemKey())
			{
				return ;
			}

               	if(!data.PlayerEquipedHelmets.ContainsKey(armour.GetItemKey()))
			    {
					data.AddHelmetInEquipedHelmetList(armour.GetItemKey(),armour);
				}
		     ArmourScript previousArmpour=data.PlayerCurrentHelmet;
			 data.PlayerCurrentHelmet=armour;		 
			 SaveData();
			UpdateReplacedItem(infoGrid,false,armour.GetItemKey());
			if(packInfoGameObj.activeInHierarchy)
			{
			    scrollsParent.SetActive(true);
			} 
			armourScrollView.SetActive(true);		
			 //tell replcaed itemMan to update status
		    UpdateReplacedItem(armourGrid,true,armour.GetItemKey());
			UpdateReplacedItem(armourGrid,true,previousArmpour.GetItemKey());
			if(packInfoGameObj.activeInHierarchy)
			{
			    scrollsParent.SetActive(false);
			}
			armourScrollView.SetActive(false);	

	}

	/// <summary>
	/// Identity here is the uniform type, not the key. Any uniform of the type already worn is
	/// skipped, even one with a different key. Cards are refreshed without activating the armour
	/// view.
	/// </summary>
	void BuyPackUniform(UniformScript uniform)
	{

		
		        if(data.PlayerCurrentUnifotm.GetUniformType()==uniform.GetUniformType())
				{
					return ;
				}
               	if(!data.PlayerEquipedUniforms.ContainsKey(uniform.GetItemKey()))
			    {
					data.AddUniformInEquipedUniformList(uniform.GetItemKey(),uniform);
				}
		        UniformScript previousUniform=data.PlayerCurrentUnifotm;
			    data.PlayerCurrentUnifotm=uniform;		 
			    SaveData();
			
			UpdateReplacedItem(armourGrid,true,uniform.GetItemKey());
			UpdateReplacedItem(armourGrid,true,previousUniform.GetItemKey());


	}	

	/// <summary>
	/// Reached from BuyPacks with replaceGun false, and from the replace screen's in-pack callback
	/// once the player has picked gunToReplace. A gun already in the panel changes nothing; a full
	/// panel opens the replace screen flagged as a pack flow.
	/// </summary>
	void BuyPackGuns(bool isFromReplaceScreen)
	{
		if(replaceGun)
		{
			InpackGunReplacement(packGun,gunToReplace);
			replaceGun=false;
		}
		else if(!data.PlayerPanelsGuns.ContainsKey(packGun.GetItemKey()))
		{
			int gunCount=data.PlayerPanelsGuns.Count;
			if(gunCount>=Game.PLAYER_MAX_NO_GUNS)
			{	
				ReplaceGunScreenScript.isFromPack=true;
				OpenGunReplaceScreen();
				replaceGun=true;
			}
			else
			{
				AddInPackGuns(packGun);
			}
		 }
	
	}
	
	/// <summary>
	/// Puts the pack gun into the panel in place of gunToReplace and makes it current. Each gun
	/// grid is shown around its card update and then hidden, and the info card updates with the
	/// info object temporarily shown. The info object stays shown only if the pack-info view was
	/// open.
	/// </summary>
	void InpackGunReplacement(GunStore gun, GunStore gunToReplace)
	{
		if(!data.PlayerEquipedGuns.ContainsKey(gun.GetItemKey()))
		   {
			data.AddGunsInEquipedGunList(gun.GetItemKey(),gun);
		   }
		   data.PlayerCurrentGun=gun;
		   data.PlayerPanelsGuns.Remove(gunToReplace.GetItemKey());
		   data.AddGunsInPanel(gun.GetItemKey(),gun);
		   SaveData();
		   if(isPackInfoEnable)
		   {
		    scrollsParent.SetActive(true);
		    }
		    if(gun.GetGunType()==GunType.MachineGun)
		    {
			machineGunScrollView.gameObject.SetActive(true);
			UpdateReplacedItem(machineGunGrid,true,gun.GetItemKey());
			machineGunScrollView.gameObject.SetActive(false);
		    }
		    else
		    {
			rifleScrollView.gameObject.SetActive(true);
			UpdateReplacedItem(rifleGrid,true,gun.GetItemKey());
			rifleScrollView.gameObject.SetActive(false);
		    }
		   
		    if(gunToReplace.GetGunType()==GunType.MachineGun)
		    {
			machineGunScrollView.gameObject.SetActive(true);
			UpdateReplacedItem(machineGunGrid,true,gunToReplace.GetItemKey());
			machineGunScrollView.gameObject.SetActive(false);
		    }
		    else
		    {
			rifleScrollView.gameObject.SetActive(true);
			UpdateReplacedItem(rifleGrid,true,gunToReplace.GetItemKey());
			rifleScrollView.gameObject.SetActive(false);
		    }
		    packInfoGameObj.SetActive(true);
		    UpdateReplacedItem(infoGrid,true,gun.GetItemKey());
		    if(isPackInfoEnable)
		    {
		     scrollsParent.SetActive(false);
		    }
		    else
		    {
		     packInfoGameObj.SetActive(false);
		    }
	}

	/// <summary>
	/// Same bookkeeping as the replacement, but the gun is simply added because the panel has room.
	/// The grids are refreshed without being activated.
	/// </summary>
	void AddInPackGuns(GunStore gun)
	{
		if(!data.PlayerEquipedGuns.ContainsKey(gun.GetItemKey()))
		   {
			data.AddGunsInEquipedGunList(gun.GetItemKey(),gun);
		   }
		   data.PlayerCurrentGun=gun;
		   data.AddGunsInPanel(gun.GetItemKey(),gun);
		   SaveData();
		    if(gun.GetGunType()==GunType.MachineGun)
		    {
			UpdateReplacedItem(machineGunGrid,true,gun.GetItemKey());
		    }
		    else
		    {
			UpdateReplacedItem(rifleGrid,true,gun.GetItemKey());
		    }		   
		    UpdateReplacedItem(infoGrid,true,gun.GetItemKey());
		    
		   
	}

	
	/// <summary>
	/// Called from BuyItem with false, and from the replace screen with true after a gun was
	/// chosen. Nothing is charged here: unowned guns are only checked against the balance, and the
	/// charge happens later in ReplaceGun or AddBuyGunInList. Example: an unowned 800-coin gun with
	/// 500 coins opens the credit screen and returns.
	/// </summary>
	void BuyGuns(bool isFromReplaceScreen)
	{
		GunStore gun=(GunStore)itemToBuy.item;
		if(isFromReplaceScreen)
		{
			BackFromReplaceScreen();
		}
		if(replaceGun)
		{
			ReplaceGun(gunToReplace);
			replaceGun=false;
		}
		else if(!data.PlayerPanelsGuns.ContainsKey(gun.GetItemKey()))
		{
			if(!data.PlayerEquipedGuns.ContainsKey(gun.GetItemKey()))
			{
				if(gun.isItemCostInCoins())
				{
					if(gun.GetItemCost()>data.Coins)
					{
						ReplaceGunScreenScript.isFromPack=false;
						OpenCreditScreen();
						return ;
					}
				}
				else
				{
					if(gun.GetItemCost()>data.Dollar)
					{
						OpenCreditScreen();
						return ;
					}
							
				}
			}
			// A full panel, with Game.PLAYER_MAX_NO_GUNS or more entries, cannot take another gun.
			// The replace screen opens and replaceGun records that this purchase is still pending.
			int gunCount=data.PlayerPanelsGuns.Count;
			if(gunCount>=Game.PLAYER_MAX_NO_GUNS)
			{			
			    OpenGunReplaceScreen();
				replaceGun=true;
			}
			else
			{
				AddBuyGunInList();
			}
		}
		
	}
	
	/// <summary>
	/// For a single-gun purchase this shows the gun view again. For a pack flow no view is reopened
	/// here, and only the arrow state is recomputed.
	/// </summary>
	void BackFromReplaceScreen()
	{
		if(!ReplaceGunScreenScript.isFromPack)
		{
			GunStore gun=(GunStore)itemToBuy.item;
			if(gun.GetGunType()==GunType.MachineGun)
			{
				machineGunScrollView.SetActive(true);
			}
			else
			{
				rifleScrollView.SetActive(true);
			}
		}
		CheckForBtnMoveBtnActivation(currentItemCount,noOfItemsInGrid);

	}

	/// <summary>
	/// Owned guns are swapped in for free; unowned ones are charged here with no second
	/// affordability check, because BuyGuns checked before opening the replace screen. The gun view
	/// of the removed gun is activated only if hidden, and is hidden again after its card updates.
	/// </summary>
	void ReplaceGun(GunStore gunToReplace)
	{
		GunStore gun=(GunStore)itemToBuy.item;
		if(data.PlayerPanelsGuns.ContainsKey(gun.GetItemKey()))
		{
			return ;
		}
		if(!itemToBuy.IsPlayerHavingItem())
		{
			if(gun.isItemCostInCoins())
			{
				data.Coins-=gun.GetItemCost();
			}
			else
			{
				data.Dollar-=gun.GetItemCost();
			}
			SetLables();
			data.AddGunsInEquipedGunList(gun.GetItemKey(),gun);
			itemToBuy.UpdateStatus();
			PostAchivements.PostGunPurchasedAchivements();
			purchaseSuccessFulScreen.SetActive(true);
		}
		data.PlayerCurrentGun=gun;
		data.PlayerPanelsGuns.Remove(gunToReplace.GetItemKey());
		data.AddGunsInPanel(gun.GetItemKey(),gun);
		SaveData();
		//tell replcaing managers to update status
		itemToBuy.UpdateStatus();
		bool isDisable;
		if(gunToReplace.GetGunType()==GunType.MachineGun)
		{
		isDisable=!machineGunScrollView.activeInHierarchy;
		if(isDisable)
		{
			machineGunScrollView.SetActive(true);
		}	
		UpdateReplacedItem(machineGunGrid,isDisable,gunToReplace.GetItemKey());
		if(isDisable)
		{
			machineGunScrollView.SetActive(false);
		}
		}
		else
		{
			isDisable=!rifleScrollView.activeInHierarchy;
			if(isDisable)
			{
				rifleScrollView.SetActive(true);
				
			}		
			UpdateReplacedItem(rifleGrid,isDisable,gunToReplace.GetItemKey());
			if(isDisable)
			{
				rifleScrollView.SetActive(false);
			}	
		}
	}
	
	/// <summary>
	/// Finds the first card whose item key equals keyToUpdate and asks it to refresh. Cards of
	/// types that GetKey does not handle all report the constant "rr".
	/// </summary>
	void UpdateReplacedItem(UIGrid grid,bool isDisable,string keyToUpdate)
	{
		
		foreach(Transform t in grid.GetChildList())
		{
			ItemManager manager=t.GetComponent<ItemManager>();

				if(GetKey(manager.item)==keyToUpdate)
				{
					manager.UpdateStatus();
					break;
				}
			
		}
	}

	/// <summary>
	/// Maps a store item to its key for armour, guns and uniforms. Every other type falls through
	/// to the constant at the end.
	/// </summary>
	string GetKey(StoreItems item)
	{
		switch(item.GetItemType())
		{
		case TypeOfItem.ARMOUR:
		{
			ArmourScript script=(ArmourScript)item;
			return script.GetItemKey();
		}
		
		case TypeOfItem.RIFEL:
		case TypeOfItem.MACHINE_GUN:
		{
			GunStore script=(GunStore)item;
			return script.GetItemKey();
			
		}
		case TypeOfItem.UNIFORM:
		{
			UniformScript script=(UniformScript)item;
			return script.GetItemKey();
			
		}

		}
		return "rr";
	}
	
	

	/// <summary>
	/// A gun already owned only returns to the panel, with no charge or popup. Otherwise the price
	/// is deducted, the gun becomes current, joins both the panel and the owned list, and the
	/// purchase is logged.
	/// </summary>
	void AddBuyGunInList()
	{
		GunStore gun=(GunStore)itemToBuy.item;
		if(((GunItemManager)itemToBuy).IsPlayerHavingItem())
		{
			data.AddGunsInPanel(gun.GetItemKey(),gun);
			
			itemToBuy.UpdateStatus();
			return ;
		}
		if(gun.isItemCostInCoins())
		{
			data.Coins-=gun.GetItemCost();
		}
		else
		{
			data.Dollar-=gun.GetItemCost();
		}
		data.PlayerCurrentGun=gun;
		data.AddGunsInPanel(gun.GetItemKey(),gun);
		data.AddGunsInEquipedGunList(gun.GetItemKey(),gun);
		itemToBuy.UpdateStatus();
		SetLables();
		PostAchivements.PostGunPurchasedAchivements();
		purchaseSuccessFulScreen.SetActive(true);
		OnGunPurchase(gun);

		
	}
	
	/// <summary>
	/// A helmet already worn returns at once. The previous key is read before the swap so its card
	/// can be refreshed afterwards. Only an unowned helmet goes through CalculateMoney, and a
	/// declined charge leaves the current helmet in place.
	/// </summary>
	void BuyArmour(ArmourItemManager armour)
	{
		if(armour.IsPlayerCurrentlyUsingItem())
		{
			return ;
		}
		ArmourScript script=(ArmourScript)armour.item;
		string previousArmourKey=data.PlayerCurrentHelmet.GetItemKey();

		if(!armour.IsPlayerHavingItem())
		{
			if(!CalculateMoney())
			{
				return;
			}
			data.AddHelmetInEquipedHelmetList(script.GetItemKey(),script);
			PostAchivements.PostHelmetData(script.GetHelmetType());
		}

		data.PlayerCurrentHelmet=script;		 
		SaveData();
		armour.UpdateStatus();
		UpdateReplacedItem(armourGrid,false,previousArmourKey);

		OnArmourPurchase(script);
	}

	/// <summary>
	/// Same flow as BuyArmour for uniforms. The previous uniform card in the shared armour grid is
	/// refreshed after the swap.
	/// </summary>
	void BuyUniform(UniformItemManager uniform)
	{
		
		if(uniform.IsPlayerCurrentlyUsingItem())
		{
			return ;
		}
		UniformScript script=(UniformScript)uniform.item;
		string previousArmourKey=data.PlayerCurrentUnifotm.GetItemKey();
		
		if(!uniform.IsPlayerHavingItem())
		{
			if(!CalculateMoney())
			{
				return;
			}
			data.AddUniformInEquipedUniformList(script.GetItemKey(),script);
		}
		
		data.PlayerCurrentUnifotm=script;		 
		SaveData();
		uniform.UpdateStatus();
		UpdateReplacedItem(armourGrid,false,previousArmourKey);
		
		OnUniformPurchase(script);

	}

	/// <summary>
	/// Adds the kit's use count to the stock. Example: a 3-use kit with MedicalKit at 2 leaves 5.
	/// Pack grants skip the charge.
	/// </summary>
	void BuyMedical(MedicalKitScript medicalKit,bool isPack)
	{
		if(!isPack)
		{
			if(!CalculateMoney())
			{
				return;
			}
		}
		data.MedicalKit+=medicalKit.GetItemNoOfTimeUse();			
		OnMedicalKitPurchase(medicalKit);
	}
	
	/// <summary>
	/// Adds the item count to the stock of the matching subtype. A subtype not listed in the switch
	/// adds nothing but is still logged.
	/// </summary>
	void BuyAntiTank(AntiTankScript antiTank,bool isPack)
	{
		if(!isPack)
		{
			if(!CalculateMoney())
			{
				return;
			}
		}
		switch(antiTank.GetAntiTankItemType())
		{
		case TypeOfAntiTank.BAZOOKA:
			data.Bazookas+=antiTank.getNoOfItems();
			break;
		case TypeOfAntiTank.HAND_GRENADE:
			data.Grenades+=antiTank.getNoOfItems();
			break;
		case TypeOfAntiTank.AIR_STRIKE:
			data.AirStricks+=antiTank.getNoOfItems();
			break;
		case TypeOfAntiTank.SHILED:
			data.Shields+=antiTank.getNoOfItems();
			break;
		}
		OnAntiTankPurchase(antiTank);
	}
		
	/// <summary>
	/// Only starts the store purchase for the SKU. New balances arrive later through
	/// PurchaseMoney.OnPurchaseMoneySuccessfull, which SetLables handles.
	/// </summary>
	void BuyMoney(BankScript bank)
	{
		inApp.BuyProduct(bank.GetSku());

	}
	
	void BankIsSelected()
	{
		SetSelectedItemType(TypeOfItem.BANK);
	}
	
	/// <summary>
	/// Leaving the pack-info view is handled first. typeOfItemToBuy is set before the early return,
	/// so reselecting the open tab still targets that category. The old grid is deactivated before
	/// the new one is activated, so the shared paging fields end up holding the new tab's values.
	/// </summary>
	void SetSelectedItemType(TypeOfItem typeOfItemsToShow)
	{
		if(packInfoGameObj.activeInHierarchy)
		{
			scrollsParent.SetActive(true);
			isPackInfoEnable=false;
			CheckForBtnMoveBtnActivation(packInfoScript.currentItemCount, packInfoScript.noOfItemsInGrid);
			OnBackClicked();
		}
		typeOfItemToBuy=typeOfItemsToShow;
		if(previouslyOpendItemType==typeOfItemsToShow)
		{
			return ;
		}
		
		ScrollViewEnabelation(false);
		GridsActivation(previouslyOpendItemType,false);
	    previouslyOpendItemType=typeOfItemsToShow;
		GridsActivation(typeOfItemsToShow,true);
		CheckForBtnMoveBtnActivation(currentItemCount,noOfItemsInGrid);
		
		
	}
	/// <summary>
	/// Points the shared paging state at one category: the scroll view, its visibility, the grid
	/// size and the remembered page index. Armour and uniform share one view and one counter.
	/// </summary>
	void GridsActivation(TypeOfItem type, bool b)
	{
		moveScroolViewTo=0f;
		switch(type)
		{
		case TypeOfItem.ARMOUR:			
		case TypeOfItem.UNIFORM:
			currentScrollViewGO=armourScrollView;
			armourScrollView.SetActive(b);
			noOfItemsInGrid=armourGrid.GetChildList().Count;
			currentItemCount=armourCount;
			break;
		case TypeOfItem.RIFEL:
			currentScrollViewGO=rifleScrollView;
			rifleScrollView.SetActive(b);
			// The rifle grid size is re-read only while the store is visible. Otherwise the value
			// SelectItemType set from the rifle list length stays.
			if(storeScreen.activeInHierarchy)
			{	
				noOfItemsInGrid=rifleGrid.GetChildList().Count;
			}
			currentItemCount=rifleCount;
			break;

		case TypeOfItem.MACHINE_GUN:
			currentScrollViewGO=machineGunScrollView;
			machineGunScrollView.SetActive(b);
			noOfItemsInGrid=machineGunGrid.GetChildList().Count;
			currentItemCount=machneGunCount;
			break;
		case TypeOfItem.MEDICAL_KIT:
			currentScrollViewGO=medicalKitScrollView;
			medicalKitScrollView.SetActive(b);
			noOfItemsInGrid=medicalKitGrid.GetChildList().Count;
			currentItemCount=medicalCount;
			break;
		case TypeOfItem.ANTI_TANK:
			currentScrollViewGO=antiTankScrollView;
			antiTankScrollView.SetActive(b);
			noOfItemsInGrid=antiTankGrid.GetChildList().Count;
			currentItemCount=antTankCount;
			break;
		case TypeOfItem.PACKS:
			currentScrollViewGO=packScrollView;
			packScrollView.SetActive(b);
			noOfItemsInGrid=packGrid.GetChildList().Count;
			currentItemCount=packCount;
			break;
		case TypeOfItem.BANK:			
			bankScrollView.SetActive(b);
			currentScrollViewGO=bankScrollView;
			noOfItemsInGrid=bankGrid.GetChildList().Count;
			currentItemCount=bankCount;
			break;
		}

	}
	
	/// <summary>
	/// Springs the view back to its origin and removes every card. The loop always takes child 0,
	/// so it ends only when each destroy call detaches that child from the grid at once.
	/// </summary>
	void deleteItems(UIGrid grid, GameObject scrollView)
	{		
		SpringPanel.Begin(scrollView, new Vector3(0,0,0), scrollSpringStrength);
		while(grid.transform.childCount>0)
		{
			NGUITools.Destroy(grid.transform.GetChild(0).gameObject);
		}
	}
	
	/// <summary>
	/// Loads one category's item list into itemList and builds its cards. Machine guns reuse the
	/// rifle prefab, and only the rifle branch sets noOfItemsInGrid.
	/// </summary>
	void SelectItemType(TypeOfItem itemType)
	{
		switch(itemType)
		{
		case TypeOfItem.MEDICAL_KIT:
			itemPrefab=medicalPrefab;
			itemList=parsor.GetItems(itemType);
			AddMedicalKitItem();
			break;
		case TypeOfItem.RIFEL:
			itemPrefab=riflePrefab;
            itemList=parsor.GetItems(itemType);
			noOfItemsInGrid=itemList.Length;
			AddRifels();
			break;
		case TypeOfItem.MACHINE_GUN:
			itemPrefab=riflePrefab;
			itemList=parsor.GetItems(itemType);
			AddMachineGuns();
			break;
		case TypeOfItem.PACKS:
			itemPrefab=packPrefab;
			itemList=parsor.GetItems(itemType);
			AddPackItem();
			break;
		case TypeOfItem.ANTI_TANK:
			itemPrefab=antiTankPrefab;
			itemList=parsor.GetItems(itemType);
			AddAntiTankItems();			
			break;
		case TypeOfItem.ARMOUR:		
			itemPrefab=armourPrefab;
			itemList=parsor.GetItems(itemType);
			AddArmourItem();
			break;
		case TypeOfItem.UNIFORM:		
			itemPrefab=uniformPrefab;
			itemList=parsor.GetItems(itemType);
			AddUniformItem();
			break;
		case TypeOfItem.BANK:
			itemPrefab=bankPrefab;
			itemList=parsor.GetItems(itemType);
			AddBankItem();
			break;
		}
	}

	/// <summary>
	/// Each card receives its item, a reference back to this store and its grid before SetItems, so
	/// SetItems can rely on all three. repositionNow asks the grid to lay the new children out.
	/// </summary>
	void AddGun(UIGrid grid)
	{
		AtlasBundle  assetBundleData=MainFileJsonParser.GetInstance().GetGunData().GetAtlasData();
				for (int i=0; i<itemList.Length; i++)
				{


					GameObject  prefab=NGUITools.AddChild(grid.gameObject,itemPrefab);
					GunItemManager gunManager=prefab.GetComponent<GunItemManager>();
					gunManager.item=itemList[i];
					gunManager.storeManager=this;
					gunManager.uiGrid=grid;
					gunManager.SetItems();
					
				}
				grid.repositionNow=true;

	}

	void AddRifels()
	{
		deleteItems(rifleGrid,rifleScrollView);
		AddGun(rifleGrid);
	}

	void AddMachineGuns()
	{
		deleteItems(machineGunGrid,machineGunScrollView);
		AddGun(machineGunGrid);
		
	}
	void AddMedicalKitItem()
	{
		deleteItems(medicalKitGrid,medicalKitScrollView);

		for (int i=0; i<itemList.Length; i++)
		{
			
			GameObject  prefab=NGUITools.AddChild(medicalKitGrid.gameObject,itemPrefab);
			MedicalItemManager medicalManager=prefab.GetComponent<MedicalItemManager>();
			medicalManager.storeManager=this;
			medicalManager.item=itemList[i];
			medicalManager.uiGrid=medicalKitGrid;		
			medicalManager.SetItems();						
		}
		medicalKitGrid.repositionNow=true;
	}
	
	void AddAntiTankItems()
	{
		deleteItems(antiTankGrid,antiTankScrollView);
		for (int i=0; i<itemList.Length; i++)
		{
			
			    GameObject  prefab=NGUITools.AddChild(antiTankGrid.gameObject,itemPrefab);
				AntiTankItemManager  antiTankManager=prefab.GetComponent<AntiTankItemManager>();
				antiTankManager.storeManager=this;
				antiTankManager.item=itemList[i];
				antiTankManager.uiGrid=antiTankGrid;
				antiTankManager.isInfo=false;				
				antiTankManager.SetItems();
		
		}
		antiTankGrid.repositionNow=true;
	}
	
	/// <summary>
	/// Keeps armour that fits the selected country. Example: with India selected, an item tagged
	/// PAKISTAN is skipped, and items with any other tag are added.
	/// </summary>
	void AddArmourItem()
	{
		deleteItems(armourGrid,armourScrollView);
		for (int i=0; i<itemList.Length; i++)
		{
			//check for country armour
			if(CurrentData.GetInstance().SelectedCountryIndia)
			{
				if(((ArmourScript)itemList[i]).GetCountryType()==ItemCountryType.PAKISTAN)
				{
					continue;
				}
			}
			else
			{
				if(((ArmourScript)itemList[i]).GetCountryType()==ItemCountryType.INDIA)
				{
					continue;
				}
			}
			GameObject  prefab=NGUITools.AddChild(armourGrid.gameObject,itemPrefab);
			ArmourItemManager armourManager=prefab.GetComponent<ArmourItemManager>();
			armourManager.storeManager=this;
			armourManager.item=itemList[i];
			armourManager.uiGrid=armourGrid;
			armourManager.isInfo=false;
			armourManager.SetItems();
			
		}
		armourGrid.repositionNow=true;
	}
	
	/// <summary>
	/// The country filter matches AddArmourItem's. The grid is not cleared here, because the armour
	/// cards added just before share it.
	/// </summary>
	void AddUniformItem()
	{

		for (int i=0; i<itemList.Length; i++)
		{
			if(CurrentData.GetInstance().SelectedCountryIndia)
			{
				if(((UniformScript)itemList[i]).GetCountryType()==ItemCountryType.PAKISTAN)
				{
					continue;
				}
			}
			else
			{
				if(((UniformScript)itemList[i]).GetCountryType()==ItemCountryType.INDIA)
				{
					continue;
				}
			}
			
			    GameObject  prefab=NGUITools.AddChild(armourGrid.gameObject,itemPrefab);
				UniformItemManager uniformManager=prefab.GetComponent<UniformItemManager>();
				uniformManager.storeManager=this;
				uniformManager.item=itemList[i];
				uniformManager.uiGrid=armourGrid;
				uniformManager.isInfo=false;
				uniformManager.SetItems();
			
			
		}
		armourGrid.repositionNow=true;
	}
	void AddBankItem()
	{
		deleteItems(bankGrid,bankScrollView);
		
		for (int i=0; i<itemList.Length; i++)
		{			
			GameObject  prefab=NGUITools.AddChild(bankGrid.gameObject,itemPrefab);
			BankItemManager bankManager=prefab.GetComponent<BankItemManager>();
			bankManager.storeManager=this;
			bankManager.item=itemList[i];
			bankManager.uiGrid=bankGrid;	
			bankManager.isInfo=false;		
			bankManager.SetItems();		
		}
		bankGrid.repositionNow=true;
	}
	
	/// <summary>
	/// Pack cards also receive the pack-info script and object, which lets them open the pack-info
	/// view and raise AlertStoreAboutPackInfo.
	/// </summary>
	void AddPackItem()
	{
		deleteItems(packGrid,packScrollView);
		
		for (int i=0; i<itemList.Length; i++)
		{
			
			GameObject  prefab=NGUITools.AddChild(packGrid.gameObject,itemPrefab);
			PackItemManager packManager=prefab.GetComponent<PackItemManager>();
			packManager.storeManager=this;
			packManager.info=info;
			packManager.infoGameObj=packInfoGameObj;
			packManager.item=itemList[i];
			packManager.uiGrid=packGrid;			
			packManager.isInfo=false;
			packManager.parent=packGrid.gameObject;
			packManager.SetItems();	
		}
		packGrid.repositionNow=true;
	}
	
	/// <summary>
	/// Hides the arrows and whichever gun view is showing, then builds the replace panel. For a
	/// pack flow it hides the pack info and the pack view instead. BackFromReplaceScreen restores
	/// the single-gun case.
	/// </summary>
	void OpenGunReplaceScreen()
	{
		moveScrollViewLeft.SetActive(false);
		moveScrollViewRight.SetActive(false);
		replaceGunScreen.SetActive(true);		
		replaceGunObj.SetGunPanel();
		if(rifleScrollView.activeInHierarchy)
		{
			rifleScrollView.SetActive(false);
		}
		else if(machineGunScrollView.activeInHierarchy)
		{
			machineGunScrollView.SetActive(false);
		}
		else if(ReplaceGunScreenScript.isFromPack)
		{
			packInfoGameObj.SetActive(false);
			packScrollView.SetActive(false);
		}
	}
	
	/// <summary>
	/// Restores the old button's sprite before highlighting the new one. Callers run this before
	/// the category changes, so typeOfItemToBuy still names the old category and the bank button
	/// gets back its yellow sprite.
	/// </summary>
	void HighLightSelectedBtn(UIButton btn)
	{
		if(!(selectedBtn==null))
		{
			if(btn!=selectedBtn)
			{
				if(typeOfItemToBuy==TypeOfItem.BANK)
				{
					selectedBtn.normalSprite="Yellow Button";
				}
				else
				{
					selectedBtn.normalSprite="Green Button";
				}
			}
			
		}
		selectedBtn=btn;
		selectedBtn.normalSprite="Green Button1";
		
	}
	
	
	float GetRGBValue(float f)
	{
		return f/255;
	}
	
	/// <summary>
	/// Moves the highlight to the anti-tank button while the credit screen is shown.
	/// </summary>
	void OpenCreditScreen()
	{
		HighLightSelectedBtn(antiTankBtn);
		creditScreen.SetActive(true);

	}
	
	/// <summary>
	/// Steps one card right, 1300 units in x, starting from the view's actual position. Example: 4
	/// cards at index 2 with x at -2600 move to index 3 and x -3900; at index 3, which is 4 minus
	/// 1, the click does nothing. The new index is stored per category by SetCount.
	/// </summary>
	void MoveScrollViewRight(GameObject obj)
	{
		if(creditScreen.activeInHierarchy||purchaseSuccessFulScreen.activeInHierarchy)
		{
			return ;
		}
		if(isPackInfoEnable)
		{
			info.MoveScrollViewRight();
			MoveBtnEnable(packInfoScript.currentItemCount,packInfoScript.noOfItemsInGrid);
			return ;
		}
		moveScroolViewTo=currentScrollViewGO.transform.localPosition.x;
		if(currentItemCount>=noOfItemsInGrid-1)
		{
			return ;
		}
		currentItemCount++;
		moveScroolViewTo-=1300;
		SpringPanel.Begin(currentScrollViewGO, new Vector3(moveScroolViewTo,0,0), scrollSpringStrength);
		SetCount();
		MoveBtnEnable(currentItemCount,noOfItemsInGrid);

	}
	/// <summary>
	/// Mirror of the right step. Index 0 is the floor, and each step adds 1300 to x.
	/// </summary>
	void MoveScrollViewLeft(GameObject obj)
	{
		if(creditScreen.activeInHierarchy||purchaseSuccessFulScreen.activeInHierarchy)
		{
			return ;
		}
		if(isPackInfoEnable)
		{
			info.MoveScrollViewLeft();
			MoveBtnEnable(packInfoScript.currentItemCount,packInfoScript.noOfItemsInGrid);
			return ;
		}
		moveScroolViewTo=currentScrollViewGO.transform.localPosition.x;
		if(currentItemCount<=0)
		{
			return ;
		}
		currentItemCount--;
		moveScroolViewTo+=1300;
		SpringPanel.Begin(currentScrollViewGO, new Vector3(moveScroolViewTo,0,0), scrollSpringStrength);
		SetCount();
		MoveBtnEnable(currentItemCount,noOfItemsInGrid);
		
	}
	
	/// <summary>
	/// Hides both arrows at once and brings back the allowed ones after 1 s: only right at the
	/// first card, only left at the last, and both in between. isScrollViewMoving clears after 1.4
	/// s, so other buttons stay locked slightly longer than the arrows.
	/// </summary>
	void MoveBtnEnable(int count, int noOfItems)
	{
		isScrollViewMoving=true;
		moveScrollViewRight.SetActive(false);
		moveScrollViewLeft.SetActive(false);
		Invoke("ScrollViewMoveFinish",1.4f);
		if(count<=0)
		{
		
			Invoke("EnableRightBtn",1);
		}
		else if(count>=noOfItems-1)
		{		
			Invoke("EnableLeftBtn",1);
		}
		else
		{
			Invoke("MoveBtnEneblation",1);

		}
	}

	void ScrollViewMoveFinish()
	{
		isScrollViewMoving=false;
	}

 	void MoveBtnEneblation()
	{
		moveScrollViewLeft.SetActive(true);
		moveScrollViewRight.SetActive(true);
	}

	void EnableLeftBtn()
	{
		moveScrollViewLeft.SetActive(true);
	}

	void EnableRightBtn()
	{
		moveScrollViewRight.SetActive(true);
	}

	/// <summary>
	/// Sets the arrows immediately, using the same first, last and middle rules as MoveBtnEnable
	/// but with no delay and no movement lock.
	/// </summary>
	void CheckForBtnMoveBtnActivation(int count, int noOfItems)
	{
		if(count<=0)
		{
			moveScrollViewLeft.SetActive(false);
			EnableRightBtn();
		}
		else if(count>=noOfItems-1)
		{
			moveScrollViewRight.SetActive(false);
			EnableLeftBtn();
		}
		else
		{
			MoveBtnEneblation();
		}
	}
	
	/// <summary>
	/// Triggered by a pack card. It hides every category view, switches the arrows to pack-info
	/// paging and sets them for that view's first item.
	/// </summary>
	void OnPackInfoEnable()
	{
		scrollsParent.SetActive(false);
		ScrollViewEnabelation(false);
		isPackInfoEnable=true;
	    CheckForBtnMoveBtnActivation(0, packInfoScript.noOfItemsInGrid);
	}

	void ScrollViewEnabelation(bool b)
	{
		rifleScrollView.SetActive(b);
		machineGunScrollView.SetActive(b);
		armourScrollView.SetActive(b);
		medicalKitScrollView.SetActive(b);
		antiTankScrollView.SetActive(b);
		bankScrollView.SetActive(b);
		packScrollView.SetActive(b);
	}

	/// <summary>
	/// Copies currentItemCount back to the counter of the current category, so returning to the tab
	/// restores the same card.
	/// </summary>
	void SetCount()
	{
		switch(typeOfItemToBuy)
		{
		case TypeOfItem.MEDICAL_KIT:
			medicalCount=currentItemCount;
			break;
		case TypeOfItem.RIFEL:						
			rifleCount=currentItemCount;
			break;
		case TypeOfItem.MACHINE_GUN:
			machneGunCount=currentItemCount;			
			break;
		case TypeOfItem.PACKS:
			packCount=currentItemCount;
			break;
		case TypeOfItem.ANTI_TANK:
			antTankCount=currentItemCount;
			break;
		case TypeOfItem.ARMOUR:			
		case TypeOfItem.UNIFORM:
			armourCount=currentItemCount;
			break;
		case TypeOfItem.BANK:
			bankCount=currentItemCount;
			break;
		}
	}
	


	/// <summary>
	/// Each of these handlers logs the store screen and then an event labelled with the item name.
	/// Categories and actions differ per item type, and the uniform event also sends a value of 1.
	/// </summary>
	private void OnGunPurchase(GunStore gun)
	{
		googleAnalytics.LogScreen("Store Screen");
		googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Store ").SetEventAction("Gun Purchase").SetEventLabel(gun.GetItemName()));
	}

	private void OnMedicalKitPurchase(MedicalKitScript item)
	{
		googleAnalytics.LogScreen("Store Screen");
		googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Store").SetEventAction("Medical Purchase").SetEventLabel(item.GetItemName()));
	}
	
	private void OnAntiTankPurchase(AntiTankScript item)
	{
		googleAnalytics.LogScreen("Store Screen");
		googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Store").SetEventAction("Anti Tank Purchase").SetEventLabel(item.GetItemName()));
	}

	private void OnUniformPurchase(UniformScript item)
	{
		googleAnalytics.LogScreen("Store Screen");
		googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Armour Purchase").SetEventAction("Uniform Purchase").SetEventValue(1).SetEventLabel(item.GetItemName()));
	}

	private void OnArmourPurchase(ArmourScript item)
	{
		googleAnalytics.LogScreen("Store Screen");
		googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Store").SetEventAction("Armour Purchase").SetEventLabel(item.GetItemName()));
	}

	private void OnPackPurchase(PackScript item)
	{
		googleAnalytics.LogScreen("Store Screen");
		googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Store").SetEventAction("pack Item Purchase").SetEventLabel(item.GetItemName()));
	}

	/// <summary>
	/// Same pattern for bank items, with the bank action name.
	/// </summary>
	private void OnBankPurchase(BankScript item)
	{
		googleAnalytics.LogScreen("Store Screen");
		googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Store").SetEventAction("Bank Item Purchase").SetEventLabel(item.GetItemName()));
	}
	
}
