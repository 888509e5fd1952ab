namespace GoogleMobileAds.Api {
  /// <summary>
  /// Encapsulates the result of an in-app purchase.
  /// </summary>
  public interface IInAppPurchaseResult {

    /// <summary>
    /// Gets the product id.
    /// </summary>
    /// <value>The product identifier.</value>
    string ProductId {
      get;
    }

    /// <summary>
    /// Finishes the purchase.  Successful purchases should be finished ASAP.
    /// </summary>
    void FinishPurchase();
  }
}
