/*
 * A lazily created single instance that sets up Google Play billing through Prime31. The private
 * constructor initializes billing with a key, then queries the inventory for "coin_8" and consumes
 * it. BuyProduct and the per-coin handlers start purchases or consumptions of fixed product ids.
 */
using UnityEngine;



using Prime31;

public class MyInAppManager 

{

    public PurchaseMoney purchaseMoney;
    private static MyInAppManager obj;



    void Start()
    {
        InitializeInApp();
    }

    private MyInAppManager()
    {
        InitializeInApp();
    }



    /// <summary>
    /// The first call constructs the instance and so runs InitializeInApp; later calls return the
    /// same object.
    /// </summary>
    public static MyInAppManager GetInstance()
    {
        if(obj == null)
            obj = new MyInAppManager();
        return obj;
    }



	// Update is called once per frame

	void Update () 

	{

		

	}



    void InitializeInApp()
    {
        string key = "your public key from the Android developer portal here";
        key = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";

        // Billing is initialized before InitializeItems issues its query and consume calls.
        GoogleIAB.init( key );

        InitializeItems();
    }

    void InitializeItems()
    {
        var skus = new string[] { "coin_8" };
        GoogleIAB.queryInventory( skus );
        // Consumes "coin_8" right after the query, so it can be bought again.
        GoogleIAB.consumeProducts( skus );
    }

    public void BuyProduct(string sku)
    {
        GoogleIAB.purchaseProduct(sku);
    }

	private void OnBtnClick65(GameObject obj)

	{

        GoogleIAB.purchaseProduct("coin_65");

	}



    private void OnBtnClick1(GameObject obj)
    {

        GoogleIAB.purchaseProduct("coin_1");
    }



    private void OnBtnClick2(GameObject obj)
    {

        GoogleIAB.purchaseProduct("coin_2");
    }



    private void OnBtnClick3(GameObject obj)
    {

        GoogleIAB.purchaseProduct("coin_3");
    }



    public void OnConsume65(GameObject obj)
    {
        GoogleIAB.consumeProduct("coin_65");
    }

    private void OnConsume1(GameObject obj)
    {
        GoogleIAB.consumeProduct("coin_1");
    }



    private void OnConsume2(GameObject obj)
    {
        GoogleIAB.consumeProduct("coin_2");
    }



    private void OnConsume3(GameObject obj)
    {
        GoogleIAB.consumeProduct("coin_3");
    }
}
