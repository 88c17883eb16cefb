/*
 * One row on the currency purchase screen, carrying a SKU, a coin-or-dollar flag and a quantity.
 * On tap it becomes the screen's selection and lights its highlight.
 */
using UnityEngine;

public class InGameMoneyItem : MonoBehaviour 
{
	public string sku;
	public bool isCoin;
	public int quantity;
	public int cost;
	public GameObject btn;
	public GameObject highlite;
	public InGameInApp inappScreenScript;
	void Start () 
	{
		UIEventListener.Get(btn).onClick = new UIEventListener.VoidDelegate(OnItemSelected);
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	private void OnItemSelected (GameObject obj)
	{
		inappScreenScript.OnItemSelected(this);
		inappScreenScript.isItemSelected = true;
		highlite.SetActive(true);
	}
}
