/*
 * Test screen: one button starts a Google Play purchase of "coin_8" and the other consumes it, so
 * it can be bought again.
 */
using UnityEngine;



using Prime31;



public class InAppTest : MonoBehaviour 

{

	public GameObject btn1;
	
	public GameObject consumeBtn;

	// Use this for initialization

	void Start () 

	{

		UIEventListener.Get (btn1).onClick = OnBtnClick1;

		UIEventListener.Get (consumeBtn).onClick = OnConsumeBtnClick1;

	}

	

	// Update is called once per frame

	void Update () 

	{

		

	}



	private void OnBtnClick1(GameObject obj)

	{

		GoogleIAB.purchaseProduct("coin_8");

	}

	private void OnConsumeBtnClick1(GameObject obj)

	{
		GoogleIAB.consumeProduct("coin_8");
	}

}
