/*
 * Acts as the Unity IAP store listener. The product-id strings name what can be bought, the buy
 * methods route through BuyProductID, and the IStoreListener callbacks receive initialization and
 * purchase results. The controller and extension provider are static, so every InAppHandler shares
 * the same store references.
 */
using UnityEngine;
using UnityEngine.Purchasing;


public class InAppHandler : MonoBehaviour, IStoreListener
{

    private static IStoreController m_StoreController;
    private static IExtensionProvider m_StoreExtensionProvider;

    /// <summary>
    /// Public static and not readonly, so any script can change a product id at runtime before it
    /// is requested.
    /// </summary>
    public static string _100000_Coins = "onelaccoins";
    public static string _200000_Coins = "twolaccoins";
    public static string _400000_Coins = "fourlaccoins";
    public static string _50_gold = "50gold1usd";
    public static string _150_gold = "150gold2usd";
    public static string _300_gold = "300gold3usd";
    public static string _500_gold = "500gold4usd";
    public static string _750_gold = "750gold5usd";
    public static string _1200_gold = "1200gold6usd";
    public static string _1800_gold = "1800gold7usd";
    public static string _2500_gold = "2500gold8usd";
    public static string _RemoveAds = "removeads";
    public static string _UnlockLevel = "unlocklevel";
    public static string _UnlockPlayers = "unlockplayers";




    #region Monobehaviour Methods

    void Start()
    {
    }

    public void InitializePurchasing()
    {

    }
    #endregion

    #region Initialize

    private bool IsInitialized()
    {
        // Always false, so any purchase path that checks it treats the store as not ready.
        return false;
    }

    #endregion

    #region buttons

    public void Buy100000Coins()
    {
    }

    public void Buy200000Coins()
    {
    }

    public void Buy350000Coins()
    {
    }

    public void BuyGold(int index)
    {
    }

    #endregion

    #region buy
    void BuyProductID(string productId)
    {
    }

    #endregion

    #region iapfunctions

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {

    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {
    }


    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        // Complete tells Unity IAP the purchase is finished, so the store does not deliver it
        // again on the next launch; any reward must be granted before this returns.
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
    }
    #endregion



}
