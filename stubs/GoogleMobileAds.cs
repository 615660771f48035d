// Stand-in for Google Mobile Ads' request and size classes; nothing calls a member.
namespace GoogleMobileAds.Api {
	/// <summary>
	/// Empty here; the library's AdSize carries the ad sizes.
	/// </summary>
	public class AdSize {
	}

	public class AdRequest {
	}
}
