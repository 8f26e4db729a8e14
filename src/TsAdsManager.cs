using UnityEngine;
using UnityEngine.UI;

using GoogleMobileAds.Api;

using UnityEngine.Advertisements;
using ChartboostSDK;

public enum AMPosition
{
	Top,
	Bottom
}

public enum AccountName
{
	JalvaNex,
	GarleTec,
	BrameFen,
	TalriZa,
	BrataLio,
	SelvaLin,
	RenbeBex,
}

/// <summary>
/// Sets up AdMob, Unity Ads and Chartboost, and opens the store links, mostly through static
/// members.
/// </summary>
public class TsAdsManager : MonoBehaviour
{
	[Header ("Google Ad Id's")]
	public string PSBannerID = string.Empty;
	[Space (8)]
	public string PSInterstitialID = string.Empty;
	[Space (8)]
	public string PSUnityID = string.Empty;
	[Space (20)]
	public string GooglePackage = string.Empty;
	[Space (20)]
	public AMPosition BannerPosition;
	[Space (20)]
	public AccountName GameAccount;

	[Header ("Apple Ad Id's")]
	[Space (8)]
	public string APBannerID = string.Empty;
	[Space (8)]
	public string APInterstitialID = string.Empty;
	[Space (8)]
	public string APUnityID = string.Empty;
	[Space (8)]
	public string AppleURL = string.Empty;

	// IOS Banner Test
	public bool IOSBannerTest = false;

	public static BannerView banner = null;

	public static InterstitialAd interstitial = null;
	private static string AMBannerLoc = null;
	private static string AMInterstitialLoc = null;

	private static string AndroidUnityIDLoc = null;
	private static string IOSUnityIDLoc = null;

	private static string AppleUrlLoc = null;

	private static string BannerPosLoc;

	private static string GooglePackageLoc = null;

	private static string AccountNameLoc = null;

	private static bool BannerTestLoc = false;

	/// <summary>
	/// The flag is static, so only the first instance to Start initializes ads. Later instances'
	/// inspector values are ignored.
	/// </summary>
	public static bool FirstTimeFlag = false;

	void Start ()
	{
		if (!FirstTimeFlag) {
			FirstTimeFlag = true;
			// Enum names are stored as strings. Only "Top" puts the banner at the top; anything
			// else puts it at the bottom.
			BannerPosLoc = BannerPosition.ToString ();
			AccountNameLoc = GameAccount.ToString ();

#if UNITY_IOS
			AMBannerLoc = APBannerID;
			AMInterstitialLoc = APInterstitialID;
			IOSUnityIDLoc = APUnityID;
#else
			AMBannerLoc = PSBannerID;
			AMInterstitialLoc = PSInterstitialID;
			AndroidUnityIDLoc = PSUnityID;
#endif
			GooglePackageLoc = GooglePackage;
				
			InitializeAdmobBanner ();	
			InitializeAdmobInterstitial ();
			InitializeUnityAds ();
			InitializeChartboost ();
		}
			
	}

	#region ADMOB

	private static void InitializeAdmobBanner ()
	{
		if (BannerPosLoc.Equals ("Top")) {
			banner = new BannerView (AMBannerLoc, AdSize.SmartBanner, AdPosition.Top);
		} else {
			banner = new BannerView (AMBannerLoc, AdSize.SmartBanner, AdPosition.Bottom);
		}
				
		banner.LoadAd (createAdRequest ());
		banner.Show ();
	}

	public static void InitializeAdmobInterstitial ()
	{
		interstitial = new InterstitialAd (AMInterstitialLoc);
		interstitial.LoadAd (createAdRequest ());

	}

	/// <summary>
	/// Start must have run first; until then interstitial is null.
	/// </summary>
	public static void ShowAdmobInterstitial ()
	{
		interstitial.Show ();

	}

	/// <summary>
	/// Every ad request is tagged as child-directed.
	/// </summary>
	private static AdRequest createAdRequest ()
	{
		return new AdRequest.Builder ().TagForChildDirectedTreatment (true).Build ();
	}

	public static void VisibleAdmob ()
	{
		banner.Show ();
	}

	public static void HideAdmob ()
	{
		banner.Hide ();
	}
			
	#endregion

	# region UNITYADS

	public void InitializeUnityAds ()
	{
		string appId = null;
#if UNITY_IOS
		appId = IOSUnityIDLoc;
#else
		appId = AndroidUnityIDLoc;
#endif

		if (Advertisement.isSupported) {
			Advertisement.Initialize (appId);				
		}

	}

	public static void ShowUnityAd ()
	{
		// If no Unity ad is ready, the AdMob interstitial is shown instead.
		if (Advertisement.IsReady ()) {
			Advertisement.Show ();
		} else {
			ShowAdmobInterstitial ();
		}
	}

	#endregion

	#region CHARTBOOST

	private void InitializeChartboost ()
	{
		Chartboost.cacheInterstitial (CBLocation.Default);
	}

	public static void ShowChartboost ()
	{
		Chartboost.showInterstitial (CBLocation.Default);
	}

	#endregion
	
	#region RATE US

	public static void RateUs ()
	{
		// Start sets GooglePackageLoc, so this needs Start to have run.
		Application.OpenURL ("market://details?id=" + GooglePackageLoc);
		
	}

	public static void LoadMoreFun ()
	{

		// Compares against the AccountName enum names. A name with no branch opens nothing.
		if (AccountNameLoc.Equals ("JalvaNex")) {
			Application.OpenURL ("market://search?q=pub:JalvaNex");
		} else if (AccountNameLoc.Equals ("GarleTec")) {
			Application.OpenURL ("market://search?q=pub:GarleTec");
		} else if (AccountNameLoc.Equals ("BrameFen")) {
			Application.OpenURL ("market://search?q=pub:BrameFen");
		} else if (AccountNameLoc.Equals ("TalriZa")) {
			Application.OpenURL ("market://search?q=pub:TalriZa");
		} else if (AccountNameLoc.Equals ("BrataLio")) {
			Application.OpenURL ("market://search?q=pub:Top 3D Gamers");
		} else if (AccountNameLoc.Equals ("SelvaLin")) {
			Application.OpenURL ("market://search?q=pub:SelvaLin");
		} else if (AccountNameLoc.Equals ("RenbeBex")) {
			Application.OpenURL ("market://search?q=pub:RenbeBex");
		}

	}
	#endregion
}
