namespace GoogleMobileAds.Api {
  /// <summary>
  /// Interface for handling in-app purchasing.
  /// </summary>
  public interface ICustomInAppPurchaseProcessor {

    /// <summary>
    /// Processes inapp purchases that are dispatched by DFP.
    /// Developers will need to call purchase.RecordResolution() once
    /// the purchase is done processing.
    /// </summary>
    /// <param name="purchase"> The purchase. </param>
    void ProcessInAppPurchase(ICustomInAppPurchase purchase);
  }
}
