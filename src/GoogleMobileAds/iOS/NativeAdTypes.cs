/*
 * Holds one flag for each native ad format: custom template, app install and content.
 */
namespace GoogleMobileAds.iOS {
	public struct NativeAdTypes {
		public bool CustomTemplateAd;
		public bool AppInstallAd;
		public bool ContentAd;
	}
}
