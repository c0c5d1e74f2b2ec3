/*
 * Sells a single product through OpenIAB and records ownership in the PlayerPrefs key "AD", not in
 * the store. Start maps the product id for the Google store, initialises billing, and shows or
 * hides NoAD_Obj[0] from the saved flag. Billing events are subscribed only while the component is
 * enabled. Once billing is supported, the inventory is queried and any owned copy of the product
 * is consumed. A successful purchase sets the flag to 1, refreshes the objects, and consumes the
 * purchase if the cached inventory already lists it.
 */
using OnePF;
using UnityEngine;
using System.Collections.Generic;

public class OpenIABTest : MonoBehaviour
{
	// Sku from google/amazon console	
	private const string PRODUCTID = "galrolio.wbb_noad";

	public GameObject[] NoAD_Obj;

	private bool _isInitialized = false;
	private Inventory _inventory = null;
	private string _label = string.Empty;
/// <summary>
/// Unity calls OnEnable before Start, so the billing events are already subscribed when init runs
/// here.
/// </summary>
void Start()
	{
		OpenIAB.mapSku(PRODUCTID, OpenIAB_Android.STORE_GOOGLE, PRODUCTID);
		
        Initialization();
        SetNoADObject();
    }
    void SetNoADObject()
    {
        // GetInt returns 0 for a key that was never saved, so a fresh install shows NoAD_Obj[0].
        // Any stored value other than 0 hides it.
        if (PlayerPrefs.GetInt("AD") == 0)
        {
            NoAD_Obj[0].SetActive(true);
        }
        else
        {
            NoAD_Obj[0].SetActive(false);
        }

    }

    void Initialization()
    {
        // Publisher key
        string publicKey = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";

// Prepare app options
        Options opt;
        opt = new Options();
        // Timeouts are in milliseconds: 20 s for the inventory check and 10 s for store discovery.
        // With checkInventory false, the inventory is queried from billingSupportedEvent instead.
        opt.checkInventoryTimeoutMs = 20000;
        opt.discoveryTimeoutMs = 10000;
        opt.checkInventory = false;
        opt.verifyMode = OptionsVerifyMode.VERIFY_EVERYTHING;
        opt.storeKeys = new Dictionary<string, string> { { OpenIAB_Android.STORE_GOOGLE, publicKey }};
        opt.storeSearchStrategy = SearchStrategy.INSTALLER_THEN_BEST_FIT;
		
		OpenIAB.init(opt);
	}

	public void NoADButton()
	{
        OpenIAB.purchaseProduct(PRODUCTID);
    }


    
	/// <summary>
	/// Every += here has a matching -= in OnDisable, so repeated enable and disable cycles never
	/// stack handlers, and a disabled component gets no billing callbacks.
	/// </summary>
	void OnEnable()
	{
		// Listen to all events for illustration purposes
		OpenIABEventManager.billingSupportedEvent += billingSupportedEvent;
		OpenIABEventManager.billingNotSupportedEvent += billingNotSupportedEvent;
		OpenIABEventManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		OpenIABEventManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
		OpenIABEventManager.purchaseSucceededEvent += purchaseSucceededEvent;
		OpenIABEventManager.purchaseFailedEvent += purchaseFailedEvent;
		OpenIABEventManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
		OpenIABEventManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
	}
	
	void OnDisable()
	{
		OpenIABEventManager.billingSupportedEvent -= billingSupportedEvent;
		OpenIABEventManager.billingNotSupportedEvent -= billingNotSupportedEvent;
		OpenIABEventManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
		OpenIABEventManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
		OpenIABEventManager.purchaseSucceededEvent -= purchaseSucceededEvent;
		OpenIABEventManager.purchaseFailedEvent -= purchaseFailedEvent;
		OpenIABEventManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
		OpenIABEventManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
	}
	
	private void billingSupportedEvent()
	{
		_isInitialized = true;
		Debug.Log("billingSupportedEvent");
		OpenIAB.queryInventory(new string[] {PRODUCTID});
	}
	
	private void billingNotSupportedEvent(string error)
	{
		Debug.Log("billingNotSupportedEvent: " + error);
	}
	
	private void queryInventorySucceededEvent(Inventory inventory)
	{
		Debug.Log("queryInventorySucceededEvent: " + inventory);
		if (inventory != null)
		{
			_label = inventory.ToString();
			_inventory = inventory;
		}		

		// This checks the cached _inventory, not the argument, so a call that delivers null can
		// still consume using an earlier snapshot. Consuming clears the store's ownership, which
		// leaves PlayerPrefs as the only record of the purchase.
		if (_inventory != null && _inventory.HasPurchase(PRODUCTID))
		{
			OpenIAB.consumeProduct(_inventory.GetPurchase(PRODUCTID));
		}	
	}
	
	private void queryInventoryFailedEvent(string error)
	{
		Debug.Log("queryInventoryFailedEvent: " + error);
		_label = error;
	}
	
	private void purchaseSucceededEvent(Purchase purchase)
	{
		Debug.Log("purchaseSucceededEvent: " + purchase);
		_label = "PURCHASED:" + purchase.ToString();
        // The flag is saved before SetNoADObject runs, so that method reads 1 and hides
        // NoAD_Obj[0]. NoAD_Obj[1] is then shown, so the array needs at least two elements.
        PlayerPrefs.SetInt("AD", 1);
        SetNoADObject();
        NoAD_Obj[1].SetActive(true);

        // _inventory is the snapshot from the last successful query, so the purchase is consumed
        // here only if that snapshot already held it.
        if (_inventory != null && _inventory.HasPurchase(PRODUCTID))
			{

				OpenIAB.consumeProduct(_inventory.GetPurchase(PRODUCTID));
			}
		}
	
	private void purchaseFailedEvent(int errorCode, string errorMessage)
	{
		Debug.Log("purchaseFailedEvent: " + errorMessage);	
		_label = "Purchase Failed: " + errorMessage;
	}
	
	private void consumePurchaseSucceededEvent(Purchase purchase)
	{
		Debug.Log("consumePurchaseSucceededEvent: " + purchase);
		_label = "CONSUMED: " + purchase.ToString();
	}

	
	private void consumePurchaseFailedEvent(string error)
	{
		Debug.Log("consumePurchaseFailedEvent: " + error);
		_label = "Consume Failed: " + error;
	}
}
