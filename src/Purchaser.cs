/*
 * Sets up Unity IAP with one non-consumable and three consumable products and turns completed
 * purchases into PlayerPrefs changes. The store controller and extensions are static, so once
 * OnInitialized has stored them, a later instance's Start skips initialization. Buy calls made
 * before that, or for an unavailable product, do nothing.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;
public class Purchaser : MonoBehaviour,  IStoreListener
{
    private static IStoreController iStoreController;
    private static IExtensionProvider iExtensionProvider;

    public static string removeAdsProductId = "lorvelix.removeads";

    public static string goldPack1ProductId = "lorvelix.cashpack1";
    public static string goldPack2ProductId = "lorvelix.cashpack2";
    public static string goldPack3ProductId = "lorvelix.cashpack3";

    // Start is called before the first frame update
    void Start()
    {
        if (iStoreController == null)
        {
            InitializePurchasing();
        }
    }
    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        iStoreController = controller;
        iExtensionProvider = extensions;
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {
    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        // The remove-ads check is not part of the else-if chain below; the four ids set here
        // differ, so one purchase still matches at most one branch.
        if (string.Equals(args.purchasedProduct.definition.id, removeAdsProductId, StringComparison.Ordinal))
        {

            PlayerPrefs.SetString("RemoveAds", "Yes");

        } if (string.Equals(args.purchasedProduct.definition.id, goldPack1ProductId, StringComparison.Ordinal))
        {
            // Cash defaults to 520 when never saved, so a first small pack leaves 5520; the larger
            // packs add 10000 and 15000.
            PlayerPrefs.SetFloat(Constant._Cash, PlayerPrefs.GetFloat(Constant._Cash, 520) + 5000);
        }
        else if (string.Equals(args.purchasedProduct.definition.id, goldPack2ProductId, StringComparison.Ordinal))
        {

            PlayerPrefs.SetFloat(Constant._Cash, PlayerPrefs.GetFloat(Constant._Cash, 520) + 10000);
        }
        else if (string.Equals(args.purchasedProduct.definition.id, goldPack3ProductId, StringComparison.Ordinal))
        {

            PlayerPrefs.SetFloat(Constant._Cash, PlayerPrefs.GetFloat(Constant._Cash, 520) + 15000);
        }


        // Complete tells Unity IAP the purchase is fully processed, so it is not delivered again;
        // for consumables, this is also what lets them be bought again.
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
    }


    //     Initialize Method That runs on Start  
    public void InitializePurchasing()
    {
        //If we have already connected to Purchasing ...
        if (IsInitialized())
        { return; }


        //Now we add the products that we want to be able to purchase.
        //Add the type of the product
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        builder.AddProduct(removeAdsProductId, ProductType.NonConsumable);
        builder.AddProduct(goldPack1ProductId, ProductType.Consumable);
        builder.AddProduct(goldPack2ProductId, ProductType.Consumable);
        builder.AddProduct(goldPack3ProductId, ProductType.Consumable);


        UnityPurchasing.Initialize(this, builder);//to initialize this script

    }

    /// <summary>
    /// Both values are set together by OnInitialized, so either being null means initialization has
    /// not finished.
    /// </summary>
    private bool IsInitialized()
    {
        return iStoreController != null && iExtensionProvider != null;
    }



    void BuyProductID(string productId)
    {
        // If Purchasing has been initialized ...  
        if (IsInitialized())
        {
            Product product = iStoreController.products.WithID(productId);

            if (product != null && product.availableToPurchase)
            {
                iStoreController.InitiatePurchase(product);
            }
        }
    }




    /// <summary>
    /// BuyConsumable and BuyNonConsumable take the same path; the product type comes from
    /// AddProduct in InitializePurchasing, not from which of the two is called.
    /// </summary>
    public void BuyConsumable(string _productId)                // indivitual button use for buy consumable
    {
        BuyProductID(_productId);
    }

    public void BuyNonConsumable(string _productId)            // use for non consumable
    {
        BuyProductID(_productId);
    }

}
