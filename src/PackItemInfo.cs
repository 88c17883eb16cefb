/*
 * Fills an NGUI scroll view with one card per item in a pack and pages through them 1280 units at
 * a time. SetItems with an array resets the scroll position and page counter and removes the old
 * cards. It then calls the single-item SetItems for each entry, which loads a prefab by type into
 * itemPrefab and hands the item to the matching Add method.
 */
using UnityEngine;

public class PackItemInfo : MonoBehaviour
{

	string prefabPathInitial = "Prefabs/NewStoreItems/";

	public GameObject itemParent;
	GameObject itemPrefab;
	public UIGrid grid;
	public UIPanel panel;
	public GameObject scrollView;

	TypeOfItem typeOfItemToShow;

	public StoreItems[] itemList;

	public StoreManager storeManager;
	public int currentItemCount;
	int moveScroolViewTo;
	public int noOfItemsInGrid;

	void Start ()
	{
	}
	
	void GetParseData ()
	{
	}
	
	void Update ()
	{

	}

	void deleteItems ()
	{
		// Slides the grid's parent back to x 0 so the new cards start on the first page.
		grid.transform.parent.position = new Vector3 (0, grid.transform.parent.position.y, grid.transform.parent.position.z);
		// The loop relies on NGUITools.Destroy detaching each child at once; otherwise childCount
		// would not drop.
		while (grid.transform.childCount > 0) {
			NGUITools.Destroy (grid.transform.GetChild (0).gameObject);
		}
	}

	public void  SetItems (InPackItems[] itemList)
	{
		currentItemCount = 0;
		moveScroolViewTo = 0;
		SpringPanel.Begin (scrollView, new Vector3 (0, 0, 0), 10);
		panel.clipOffset = new Vector2 (0, 0);
		
		GetParseData ();
		deleteItems ();
		// Sets the page limit checked by MoveScrollViewRight.
		noOfItemsInGrid = itemList.Length;
		for (int i = 0; i < itemList.Length; i++) {
			SetItems (itemList [i]);
		}
	}
	
	/// <summary>
	/// Sets the items.
	/// </summary>
	/// <param name="item">Item.</param>
	public void  SetItems (InPackItems item)
	{
		// RIFEL and MACHINE_GUN share the rifle prefab. Types with no case here add no card but
		// still trigger a reposition.
		switch (item.GetTypeOfItem ()) {
		case TypeOfItem.ANTI_TANK:
			itemPrefab = Resources.Load (prefabPathInitial + "AntiTankItemNew") as GameObject;
			AddAntiTankItems (item.GetItem ());
			break;
		case TypeOfItem.ARMOUR:
			itemPrefab = Resources.Load (prefabPathInitial + "ArmorItemNew") as GameObject;
			AddArmourItem (item.GetItem ());
			break;
		case TypeOfItem.MEDICAL_KIT:
			itemPrefab = Resources.Load (prefabPathInitial + "MedicalKitItemNew") as GameObject;
			AddMedicalKitItem (item.GetItem ());
			break;
		case TypeOfItem.RIFEL:
		case TypeOfItem.MACHINE_GUN:
			itemPrefab = Resources.Load (prefabPathInitial + "RifelItemNew") as GameObject;
			AddGun (item.GetItem ());
			break;
		}
		grid.repositionNow = true;
	}

	void AddGun (StoreItems itemObj)
	{
		// itemPrefab is the one SetItems has just loaded for this item's type.
		GameObject itemGameObj = NGUITools.AddChild (itemParent, itemPrefab);
		
		GunItemManager gimObj = itemGameObj.GetComponent<GunItemManager> ();
		gimObj.item = itemObj;
		gimObj.storeManager = storeManager;
		gimObj.isInfo = true;
		gimObj.SetItems ();
	}

	void AddMedicalKitItem (StoreItems itemObj)
	{
		GameObject itemGameObj = NGUITools.AddChild (itemParent, itemPrefab);
		
		MedicalItemManager mimObj = itemGameObj.GetComponent<MedicalItemManager> ();
		mimObj.storeManager = storeManager;
		mimObj.item = itemObj;
		mimObj.isInfo = true;
		mimObj.SetItems ();
	}

	void AddAntiTankItems (StoreItems itemObj)
	{
		GameObject itemGameObj = NGUITools.AddChild (itemParent, itemPrefab);
		
		AntiTankItemManager atimObj = itemGameObj.GetComponent<AntiTankItemManager> ();
		atimObj.storeManager = storeManager;
		atimObj.item = itemObj;
		atimObj.isInfo = true;
		atimObj.SetItems ();
	}

	void AddArmourItem (StoreItems itemObj)
	{
		GameObject itemGameObj = NGUITools.AddChild (itemParent, itemPrefab);
		
		ArmourItemManager aimObj = itemGameObj.GetComponent<ArmourItemManager> ();
		aimObj.storeManager = storeManager;
		aimObj.item = itemObj;
		aimObj.isInfo = true;
		aimObj.SetItems ();
	}

	public void  MoveScrollViewRight ()
	{
		// With 3 items, the counter goes from 0 to 1 to 2 and the offset from -1280 to -2560; a
		// third press returns here.
		if (currentItemCount >= noOfItemsInGrid - 1) {
			return;
		}
		currentItemCount++;
		moveScroolViewTo -= 1280;
        SpringPanel.Begin(scrollView, new Vector3(moveScroolViewTo, 0, 0), 10);
	}

	public void  MoveScrollViewLeft ()
	{
		if (currentItemCount <= 0) {
			return;
		}
		currentItemCount--;
		
		moveScroolViewTo += 1280;
        SpringPanel.Begin(scrollView, new Vector3(moveScroolViewTo, 0, 0), 10);
	}
}
