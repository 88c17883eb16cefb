/*
 * One item row in an in-game store. It shows a coin or dollar icon by its cost currency, and on
 * tap it tells its store screen it is selected, marks the store as having a selection and lights
 * its highlight.
 */
using UnityEngine;

public class InGameItems : MonoBehaviour 
{
	public int quantity;
	public int cost;
	public bool isCostInCoins;
	public GameObject coin;
	public GameObject dollar;
	public GameObject btn;
	public GameObject highlite;
	public InGameStoreScreen store;
	void Start () 
	{
		UIEventListener.Get(btn).onClick = new UIEventListener.VoidDelegate(OnItemSelected);
		if(isCostInCoins)
		{
			coin.SetActive(true);
			dollar.SetActive(false);
		}
		else
		{
			dollar.SetActive(true);
			coin.SetActive(false);
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	private void OnItemSelected (GameObject obj)
	{
		store.OnItemSelected(this);
		store.isItemSelected = true;
		highlite.SetActive(true);
	}
}
