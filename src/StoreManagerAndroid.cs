/*
 * Handles Android in-app purchases through the Prime31 GoogleIAB plugin: it starts the plugin,
 * forwards purchase and consume requests, and applies each bought unlock. A purchase goes through
 * only while both billing flags are true. The success handlers set the saved unlock flags, log the
 * sale through GAManager, show a confirmation menu and refresh any selection menu in the scene.
 */
using UnityEngine;

public class StoreManagerAndroid : SingletonForScripts<StoreManagerAndroid>
{

    public bool billingSupported = false;
    public bool queryInventorySucceeded = false;
    // Use this for initialization

    void Start()
    {
        // Keeps this one store object alive across scene loads.
        DontDestroyOnLoad(this.gameObject);
        
        Prime31.GoogleIAB.init("YOUR_GOOGLE_PLAY_LICENSE_PUBLIC_KEY");
    }

    public void PurchaseProduct(string productID)
    {
        if (billingSupported && queryInventorySucceeded)
        {
            Prime31.GoogleIAB.purchaseProduct(productID);
        }
        else
        {
            Debug.Log("Billing is not supported or Query inventory failed.");
        }
    }

    public void ConsumeProduct(string productID)
    {
        // A product is consumed only when its restored-purchase flag is set and the ID matches,
        // and anything else is just logged.
        if (UserPrefs.isPurchaseRestoredTextures && productID == "com.bralaria.virtualmom.happyfamily.unlockall")
        {
            Prime31.GoogleIAB.consumeProduct(productID);
        }
        else if (UserPrefs.isPurchaseRestoredFamily && productID == "com.bralaria.virtualmom.happyfamily.unlockfamily")
        {
            Prime31.GoogleIAB.consumeProduct(productID);
        }
        else
        {
            Debug.Log("There is nothing to consume.");
        }
    }

    public void ProductPurchasedTextures(string receipt, string transactionId)
    {
        UserPrefs.isPurchaseRestoredTextures = true;
        UserPrefs.isIgnoreAds = true;
        UserPrefs.UnlockAllTextures();
        GAManager.Instance.LogDesignEvent("InAppPurchase:Success:Textures");
        Instantiate(Resources.Load("uGUIMenus/SucessfullyUnlocked"));
        GAManager.Instance.LogBusinessEvent(99, "Textures", "com.bralaria.virtualmom.happyfamily.unlockall", receipt, transactionId);
        // The menu refresh runs only if such a menu is in the scene; FindObjectOfType is called
        // twice, once to test for it and once to use it.
        if (FindObjectOfType<TextureSelectionMenu>())
        {
            FindObjectOfType<TextureSelectionMenu>().UpdateMenu();
        }
    }

    /// <summary>
    /// Mirrors ProductPurchasedTextures for the family unlock, refreshing the family selection menu
    /// instead.
    /// </summary>
    public void ProductPurchasedFamily(string receipt, string transactionId)
    {
        UserPrefs.isPurchaseRestoredFamily = true;
        UserPrefs.isIgnoreAds = true;
        UserPrefs.UnlockFamily();
        GAManager.Instance.LogDesignEvent("InAppPurchase:Success:Family");
        Instantiate(Resources.Load("uGUIMenus/SucessfullyUnlocked"));
        GAManager.Instance.LogBusinessEvent(99, "Family", "com.bralaria.virtualmom.happyfamily.unlockfamily", receipt, transactionId);
        if (FindObjectOfType<FamilySelectionMenu>())
        {
            FindObjectOfType<FamilySelectionMenu>().OnInappUnlock();
        }
    }
}
