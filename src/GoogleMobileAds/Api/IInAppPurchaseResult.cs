namespace GoogleMobileAds.Api
{
    /// <summary>
    /// The result of an in-app purchase.
    /// </summary>
    public interface IInAppPurchaseResult
    {
        /// <summary>
        /// Completes the purchase this result describes; ProductId names its product.
        /// </summary>
        void FinishPurchase();
        string ProductId { get; }
    }
}
