/*
 * Three separate boolean flags, one per native ad kind.
 */
namespace GoogleMobileAds.iOS
{
	public struct NativeAdTypes
	{
		public bool CustomTemplateAd;
		public bool AppInstallAd;
		public bool ContentAd;
	}
}
