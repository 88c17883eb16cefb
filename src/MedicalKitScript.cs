/*
 * Medical kit store item. It copies the shared fields from another StoreItems, keeps a use count
 * and fixed text, and tags itself MEDICAL_KIT.
 */
using UnityEngine;

public class MedicalKitScript : StoreItems
{
	public const string MAIN_ARRAY_NAME = "medical_kit";
	
	public const string NO_OF_TIME_USE = "no_of_time_use";

	int noOfTimeUse;

	string text;

	public MedicalKitScript (StoreItems obj, int noOfTimeUse): base (obj)
	{
		this.noOfTimeUse = noOfTimeUse;
		text = "Recover injury";
		SetItemType (TypeOfItem.MEDICAL_KIT);
	}

	public int GetItemNoOfTimeUse ()
	{
		return noOfTimeUse;
	}

	public string GetItemText ()
	{
		return text;
	}
}
