/*
 * Drives a two-entry country popup. Start fills it and selects the stored country. Each change
 * switches the shared CurrentData to that country's data object, notifies listeners through a
 * static event, then saves.
 */
using UnityEngine;

public class PopListCountrySellection : MonoBehaviour {


	public delegate void CuntryChangeAction();
	
	public static event CuntryChangeAction OnCountryChange;
	private const string INDIA = "India";
	private const string PAKISTAN = "Pakistan";

	public UIPopupList mList;

	private CurrentData currentData;
	private PPSerialization serialization;

	void Start ()
	{ 
		mList = GetComponent<UIPopupList> ();
		currentData = CurrentData.GetInstance ();
		serialization = PPSerialization.GetInstance ();
		// Clearing first keeps the list at exactly these two entries, whatever the prefab held.
		mList.items.Clear ();
		mList.items.Add (INDIA);
		mList.items.Add (PAKISTAN);
		if (currentData.SelectedCountryIndia)
			mList.value = INDIA;
		else
			mList.value = PAKISTAN;
		EventDelegate.Add (mList.onChange, OnChange);
	}

	private void OnChange ()
	{
		if (UIPopupList.current.value == INDIA)
		{
			currentData.SelectedCountryIndia = true;
			currentData.CurrentDataObj = currentData.IndiaDataObj;
		}
		else
		{
			currentData.SelectedCountryIndia = false;
			currentData.CurrentDataObj = currentData.PakDataObj;
		}
		
		OnCountryChange();
		serialization.Save("current_data_tag", currentData);
	}
}
