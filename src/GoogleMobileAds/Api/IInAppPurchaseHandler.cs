namespace GoogleMobileAds.Api
{
    /// <summary>
    /// A handler for in-app purchases.
    /// </summary>
    public interface IInAppPurchaseHandler
    {
        /// <summary>
        /// Called with the finished purchase, whose ProductId names the product.
        /// </summary>
        void OnInAppPurchaseFinished(IInAppPurchaseResult result);
        bool IsValidPurchase(string sku);
        string AndroidPublicKey { get; }
    }
}
