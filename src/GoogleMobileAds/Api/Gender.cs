/*
 * Lists gender values with explicit integer codes, with Unknown as zero.
 */
namespace GoogleMobileAds.Api {
  public enum Gender {
    Unknown = 0,
    Male = 1,
    Female = 2
  }
}
