namespace GoogleMobileAds.Api {
  /// <summary>
  /// Interface for managing custom in-app purchases.
  /// </summary>
  public interface ICustomInAppPurchase {

    /// <summary>
    /// Gets the product id.
    /// </summary>
    /// <value>The product identifier.</value>
    string ProductId {
      get;
    }

    /// <summary>
    /// Records the result of the inapp purchase.
    /// </summary>
    /// <param name="resolution">Resolution.</param>
    void RecordResolution(PurchaseResolutionType resolution);
  }
}
