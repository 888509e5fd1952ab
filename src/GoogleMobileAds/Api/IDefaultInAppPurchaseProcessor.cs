namespace GoogleMobileAds.Api {
  /// <summary>
  /// Interface for handling in-app purchasing with a simpler workflow than
  /// ICustomInAppPurchaseProcessor.  Developers can optionally validate the
  /// purchase by providing their public key via the
  /// AndroidPublicKey property.
  /// </summary>
  public interface IDefaultInAppPurchaseProcessor {

    /// <summary>
    /// Processes completed inapp purchases that are dispatched by GMA.
    /// Developers will need to call 'result.FinishPurchase()' if the purchase
    /// is processed successfully, or to handle cleanup otherwise.
    /// </summary>
    /// <param name="result"> The purchase result. </param>
    void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);

    /// <summary>
    /// Validates whether or not a particular product sku should be considered
    /// a valid purchase attempt.  The integrator is expected to implement this
    /// to determine whether whether the purchase should be allowed to
    /// proceed.
    ///
    /// Typically, this is implemented by keeping an enum of the order numbers
    /// that GMA is expected to purchase over the app's life, validating
    /// validating the skus against that list.  This check ensures against
    /// using GMA to purchase arbitrary unintended content, called Purchase
    /// Amplification.
    /// </summary>
    /// <returns><c>true</c>, if purchase was valid, <c>false</c> otherwise.</returns>
    /// <param name="sku">Sku.</param>
    bool IsValidPurchase(string sku);

    /// <summary>
    /// Gets the android public key for validating purchases.
    /// For more information on GP API Licensing, see
    /// https://developer.android.com/google/play/licensing/index.html
    ///
    /// If this is null, this library will not attempt to validate the purchase.
    /// Instead, it will final the purchase using the string given in
    /// ProcessCompletedInAppPurchase.
    /// </summary>
    /// <value>Android public key.</value>
    string AndroidPublicKey { get; }
  }
}
