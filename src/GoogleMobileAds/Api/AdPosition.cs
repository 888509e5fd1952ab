/*
 * Lists the screen anchor positions for an ad, with fixed integer values.
 */
namespace GoogleMobileAds.Api {
  public enum AdPosition {
    Top = 0,
    Bottom = 1,
    TopLeft = 2,
    TopRight = 3,
    BottomLeft = 4,
    BottomRight = 5
  }
}
