/*
 * Credit popup whose bank button hides the popup and then raises a static event so other code can
 * open the bank. A back press only hides it.
 */
using UnityEngine;

public class BankCreditScreen : ScreenScript {
	
	public delegate void CreditBankBtnClickAction();
	
	public static event CreditBankBtnClickAction OnBankBtnClickAction;
	
	public GameObject creditScreen;
	public GameObject bankBtn;

	void Start () {
		UIEventListener.Get (bankBtn).onClick = OnBankBtnClicked;
	}
	
	private void OnBankBtnClicked(GameObject obj)
	{
		creditScreen.SetActive (false);
		OnBankBtnClickAction();
	}
	
	public override void OnBackPress ()
	{
		creditScreen.SetActive (false);
	}
}
