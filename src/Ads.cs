/*
 * Runs one persistent ad controller for the game, wrapping AdMob interstitial, rewarded and banner
 * ads alongside Unity Ads placements, and starting GameAnalytics. Awake sets up the singleton and
 * the store URLs, and Start initializes both ad SDKs. The Has and Show methods read the AdMob ad
 * objects that the Request methods create. Each Show method picks a network at random, weighted by
 * ShowAdmobADValue, then falls back to the other network if the first has nothing ready. Rewards
 * from either network reach callers only through the static OnSuccessRewarded event.
 */
using UnityEngine;


using GoogleMobileAds.Api;

using UnityEngine.Monetization;
using DG.Tweening;

using GameAnalyticsSDK;

public class Ads : MonoBehaviour {


	

    /// <summary>
    /// Set by the first Ads object to run Awake; any later copy destroys itself, so other scripts
    /// reach the surviving object through this field.
    /// </summary>
    public static Ads instance = null;

	/// <summary>
	/// Appended in Awake to both store URL prefixes to build ThisAppDownloadURL and ThisAppRateURL.
	/// </summary>
	public string ThisAppID = "com.dallevex.professionalstriker3d";

	[HideInInspector]
	public string ThisAppDownloadURL;

	[HideInInspector]
	public string ThisAppRateURL;

	[HideInInspector]
	private string DownloadURL = "https://play.google.com/store/apps/details?id=";

	[HideInInspector]
	private string RateURL = "https://play.google.com/store/apps/details?id=";

	[HideInInspector]

	public string PrivacyURL = "https://www.lordator.example/privacy";



	/// <summary>
	/// Placement ids passed to Monetization.IsReady and GetPlacementContent. The GameOver, Other
	/// and Default ids form the fallback chains of the Unity show methods, and the two rewarded ids
	/// do the same for rewarded video.
	/// </summary>
	[Header ("---UnityAds---")]

    public string UnityAppID = "YOUR_UNITY_GAME_ID";

    public string UnityGameOverID = "video";

	public string UnityOtherID = "video";

	public string UnityRewardedID = "rewardedVideo";

	public string UnityDefaultRewardedID = "rewardedVideo";

	public string UnityDefaultID = "video";



	/// <summary>
	/// Compared against Random.value to decide which network a Show call tries first. At 0.5, about
	/// half the calls start with AdMob; at 0, Unity Ads is tried first on every call.
	/// </summary>
	[Header ("---AdmobAds---")]

	public float ShowAdmobADValue = 0.5f;



	public string AdmobAppID = "YOUR_ADMOB_APP_ID";



	public string AdmobGameOverID = "YOUR_ADMOB_INTERSTITIAL_ID";

	public string AdmobOtherID = "YOUR_ADMOB_INTERSTITIAL_ID";

	public string AdmobBannerID = "YOUR_ADMOB_BANNER_ID";

	public string AdmobRewardedID = "YOUR_ADMOB_REWARDED_ID";





	private BannerView AdmobBannerAD;



	public InterstitialAd AdmobGameOverAD;



	public RewardedAd AdmobRewardedAD;



	/// <summary>
	/// Smoothed frame time, updated every frame in Update.
	/// </summary>
	float deltaTime = 0.0f;

	/// <summary>
	/// Becomes true once RequestAdmobBanner has created a BannerView. ShowBanner and HideBanner do
	/// nothing until then, so they never touch an unset banner.
	/// </summary>
	public bool hasShowBanner = false;

	public bool isBannerShowing = false;

	public delegate void RewardedHandle();

	/// <summary>
	/// Raised after a finished Unity rewarded video or an AdMob earned reward. It carries no
	/// payload, so each subscriber decides what to grant.
	/// </summary>
	public static event RewardedHandle OnSuccessRewarded;

	public enum CurrentRewardedType { Null, AddCoin, AddHealth };

	public CurrentRewardedType myCurrentRewardedType;

	/// <summary>
	/// Keeps the first instance alive across scene loads and destroys later copies, then builds the
	/// store URLs and starts GameAnalytics.
	/// </summary>
	void Awake () {



		if (instance == null) {

			instance = this;

			DontDestroyOnLoad (gameObject);

		} else {

			Destroy (gameObject);

		}





		ThisAppDownloadURL = DownloadURL+ThisAppID;

		ThisAppRateURL = RateURL+ThisAppID;





		//Iniciar el GameAnalytics

		GameAnalytics.Initialize ();

	}

	

	public void Start () {



		// With false, the app is not paused while a full-screen ad is shown on iOS.
		MobileAds.SetiOSAppPauseOnBackground (false);



		MobileAds.Initialize (AdmobAppID);



		// The second argument turns test mode off, so live Unity Ads are requested.
		Monetization.Initialize (UnityAppID, false);



	}





	/// <summary>
	/// True when either network has a non-rewarded ad ready. The Unity side is checked only through
	/// UnityDefaultID.
	/// </summary>
	public bool HasAD () {



		if (HasAdmobAD () || HasUnityAD ()) {



			return true;



		}



		return false;



	}





	public bool HasAdmobAD () {



		if (AdmobGameOverAD.IsLoaded ()) {



			return true;



		}



		return false;





	}





	public bool HasUnityAD () {



		if (Monetization.IsReady (UnityDefaultID)) {



			return true;



		}



		return false;





	}

	public bool HasRewardedAD (){

		if (HasUnityRewardedAD () || HasAdmobRewardedAD ()) {

			return true;

		}

		return false;

	}


	public bool HasAdmobRewardedAD () {



		if (AdmobRewardedAD.IsLoaded ()) {



			return true;



		}



		return false;





	}



	public bool HasUnityRewardedAD () {



		if (Monetization.IsReady (UnityDefaultRewardedID)) {



			return true;



		}



		return false;



	}





	//Mostrar AD de fin de partida



	public void ShowGameOverAD () {



		// With ShowAdmobADValue 0.5 and Random.value 0.3, AdMob is tried first and Unity Ads is
		// the fallback. A roll of 0.7 reverses that order. When neither network is ready, nothing
		// is shown.
		if (Random.value < ShowAdmobADValue) {



			if (HasAdmobAD ()) {



				ShowAdmobGameOverAD ();



			} else if (HasUnityAD ()) ShowUnityGameOverAD ();



		} else {



			if (HasUnityAD ()) {



				ShowUnityGameOverAD();



			} else if (HasAdmobAD ()) ShowAdmobGameOverAD();



		}





	}



	//Mostrar AD de salida del juego



	public void ShowExitAD () {



		// Uses the same weighted order as ShowGameOverAD, but shows the AdMob interstitial
		// directly. No close handler is attached, so this path does not request a new
		// interstitial.
		if (Random.value < ShowAdmobADValue) {



			if (AdmobGameOverAD.IsLoaded()) {


                AdmobGameOverAD.Show ();

			} else if (HasUnityAD ()) ShowUnityGameOverAD ();



		} else {



			if (HasUnityAD ()) {



				ShowUnityGameOverAD ();



			} else if (AdmobGameOverAD.IsLoaded()) {


                AdmobGameOverAD.Show ();

			}



		}





	}



	//Mostrar AD Rewarded



	public void ShowRewardedAD () {



		// Uses the same weighted choice for rewarded ads. Either branch ends in OnSuccessRewarded
		// only once the user earns the reward.
		if (Random.value < ShowAdmobADValue) {



			if (HasAdmobRewardedAD ()) {



				ShowAdmobRewardedAD ();



			} else if (HasUnityRewardedAD ()) ShowUnityRewardedAD ();



		} else {



			if (HasUnityRewardedAD ()) {



				ShowUnityRewardedAD ();



			} else if (HasAdmobRewardedAD ()) ShowAdmobRewardedAD ();



		}





	}







	//Mostrar AD



	public void ShowUnityGameOverAD () {



		// Tries the GameOver placement, then Other, then Default, and shows the first one that is
		// ready. With the default ids all set to "video", the first branch decides.
		if (Monetization.IsReady (UnityGameOverID)) {



			ShowAdPlacementContent ad = null;



			// The cast yields null when the placement content is not a show-ad type. Nothing is
			// shown in that case, and the later placements are not tried.
			ad = Monetization.GetPlacementContent (UnityGameOverID) as ShowAdPlacementContent;



			if (ad != null) {



				ad.Show ();



			}



		} else if (Monetization.IsReady (UnityOtherID)) {



			ShowAdPlacementContent ad = null;



			ad = Monetization.GetPlacementContent (UnityOtherID) as ShowAdPlacementContent;



			if (ad != null) {



				ad.Show ();



			}



		} else if (Monetization.IsReady (UnityDefaultID)) {



			ShowAdPlacementContent ad = null;

			ad = Monetization.GetPlacementContent (UnityDefaultID) as ShowAdPlacementContent;

			if (ad != null) {

				ad.Show ();

			}

		}





	}





	public void ShowUnityOtherAD () {



		// Uses the same chain as ShowUnityGameOverAD but puts the Other placement first.
		if (Monetization.IsReady (UnityOtherID)) {



			ShowAdPlacementContent ad = null;



			ad = Monetization.GetPlacementContent (UnityOtherID) as ShowAdPlacementContent;



			if (ad != null) {



				ad.Show ();



			}



		} else if (Monetization.IsReady (UnityGameOverID)) {



			ShowAdPlacementContent ad = null;



			ad = Monetization.GetPlacementContent (UnityGameOverID) as ShowAdPlacementContent;



			if (ad != null) {



				ad.Show ();



			}



		} else if (Monetization.IsReady (UnityDefaultID)) {



			ShowAdPlacementContent ad = null;

			ad = Monetization.GetPlacementContent (UnityDefaultID) as ShowAdPlacementContent;

			if (ad != null) {

				ad.Show ();

			}

		}





	}





	public void ShowUnityRewardedAD () {



		if (Monetization.IsReady (UnityRewardedID)) {



			ShowAdPlacementContent ad = null;



			ad = Monetization.GetPlacementContent (UnityRewardedID) as ShowAdPlacementContent;



			if (ad != null) {



				// AdFinished receives the show result, so the reward depends on how the video
				// ended.
				ad.Show (AdFinished);



			}



		} else if(Monetization.IsReady(UnityDefaultRewardedID)){



			ShowAdPlacementContent ad = null;

			ad = Monetization.GetPlacementContent (UnityDefaultRewardedID) as ShowAdPlacementContent;

			if (ad != null) {

				ad.Show (AdFinished);

			}

		}



	}

	//广告回调 AD Finish

	private void AdFinished (ShowResult result) {

		// Only a fully watched video raises the reward event; skipped or failed results grant
		// nothing.
		if (result == ShowResult.Finished) {

			OnSuccessRewarded ();

		}

	}





    public void ShowAdmobGameOverAD () {

        if (AdmobGameOverAD.IsLoaded ()) {

            AdmobGameOverAD.Show ();

            // A shown interstitial is not shown again, so a fresh one is requested once this one
            // is closed, ready for the next call.
            AdmobGameOverAD.OnAdClosed += HandleGameOverADClosed;

        }

    }



    public void ShowAdmobRewardedAD () {

        if (AdmobRewardedAD.IsLoaded ()) {

            AdmobRewardedAD.Show ();

            // Replaces the field with a fresh ad that loads for the next call. The shown ad keeps
            // the OnUserEarnedReward subscription it got when it was created, so swapping the
            // field does not detach it.
            RequestAdmobRewardedAD ();

        }

    }



    //Mostrar Banner de ADMOB

    public void ShowBanner () {

        if (hasShowBanner) {

            AdmobBannerAD.Show ();

            isBannerShowing = true;

        }

    }



    public void HideBanner () {

        if (hasShowBanner) {

            AdmobBannerAD.Hide ();

            isBannerShowing = false;

        }

    }







    public void Update () {



		// An exponential moving average that moves 10% toward the current frame time each frame.
		// Starting from 0 with 0.02-second frames, it becomes 0.002 after one frame and 0.0038
		// after two.
		deltaTime += (Time.deltaTime - deltaTime) * 0.1f;



	}











	private AdRequest CreateAdRequest() {



		// Shared by the banner, interstitial and rewarded requests. The registered test device
		// receives test ads instead of live ones.
		return new AdRequest.Builder()



			.AddTestDevice ("YOUR_TEST_DEVICE_ID")



				.Build();



	}







	//SOLICITAR AdMob Banner

	public void RequestAdmobBanner () {



		// Destroys the previous banner before creating its replacement, so repeated requests keep
		// only one BannerView.
		if (AdmobBannerAD != null) {

			AdmobBannerAD.Destroy ();
		}



		AdmobBannerAD = new BannerView (AdmobBannerID, AdSize.IABBanner, AdPosition.Bottom);



		AdmobBannerAD.OnAdLoaded += HandleAdLoaded;



		AdmobBannerAD.LoadAd(CreateAdRequest());

        // Both flags are set as soon as loading starts, without waiting for HandleAdLoaded.
        hasShowBanner = true;

        isBannerShowing = true;

	}



	//SOLICITAR AdMob GameOver插屏

	public void RequestAdmobGameOverAD () {



		// Destroys any earlier interstitial so each request leaves a single live instance in
		// AdmobGameOverAD.
		if (AdmobGameOverAD != null) {

			AdmobGameOverAD.Destroy ();
		}



		AdmobGameOverAD = new InterstitialAd (AdmobGameOverID);



			AdmobGameOverAD.OnAdLoaded += HandleGameOverADLoaded;

		



		// Load the interstitial with the request.

		AdmobGameOverAD.LoadAd(CreateAdRequest());



	}



	//SOLICITAR AdMob Rewarded激励

	public void RequestAdmobRewardedAD () {


		CreateAndLoadRewardedAd ();

	}



	public void CreateAndLoadRewardedAd()

	{

		// Each call builds a new RewardedAd and attaches the load and reward handlers to it before
		// loading.
		this.AdmobRewardedAD = new RewardedAd(AdmobRewardedID);



		// Called when an ad request has successfully loaded.

		this.AdmobRewardedAD.OnAdLoaded += HandleRewardedAdLoaded;



		// Called when the user should be rewarded for watching a video.

		this.AdmobRewardedAD.OnUserEarnedReward += HandleUserEarnedReward;



		AdRequest request = CreateAdRequest ();



		// Load the rewarded ad with the request.

		this.AdmobRewardedAD.LoadAd(request);

	}





	//START AdMob Banner回调

	public void HandleAdLoaded(object sender, System.EventArgs args)

	{

		// This and the following banner handlers only write to the log.
		MonoBehaviour.print("HandleAdLoaded event received");

	}



	public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)

	{

		MonoBehaviour.print("HandleFailedToReceiveAd event received with message: " + args.Message);

	}



	public void HandleAdOpened(object sender, System.EventArgs args)

	{

		MonoBehaviour.print("HandleAdOpened event received");

	}



	public void HandleAdClosed(object sender, System.EventArgs args)

	{

		MonoBehaviour.print("HandleAdClosed event received");

	}



	public void HandleAdLeftApplication(object sender, System.EventArgs args)

	{

		MonoBehaviour.print("HandleAdLeftApplication event received");

	}



	//START AdMob GameOver回调

	public void HandleGameOverADLoaded(object sender, System.EventArgs args)

	{

		MonoBehaviour.print("HandleInterstitialLoaded event received");

	}



	public void HandleGameOverADlFailedToLoad(object sender, AdFailedToLoadEventArgs args)

	{

		MonoBehaviour.print("HandleInterstitialFailedToLoad event received with message: " + args.Message);

	}



	public void HandleGameOverADOpened(object sender, System.EventArgs args)

	{

		MonoBehaviour.print("HandleInterstitialOpened event received");

	}



	public void HandleGameOverADClosed(object sender, System.EventArgs args)

	{

		MonoBehaviour.print("HandleInterstitialClosed event received");

		// Together with ShowAdmobGameOverAD, this forms a cycle of show, close, then request and
		// load the next interstitial.
		RequestAdmobGameOverAD ();

	}



	public void HandleGameOverADLeftApplication(object sender, System.EventArgs args)

	{

		MonoBehaviour.print("HandleInterstitialLeftApplication event received");

	}





	//START AdMob Other回调

	public void HandleOtherADLoaded(object sender, System.EventArgs args)

	{

		// These handlers only log.
		MonoBehaviour.print("HandleInterstitialLoaded event received");

	}



	public void HandleOtherADlFailedToLoad(object sender, AdFailedToLoadEventArgs args)

	{

		MonoBehaviour.print("HandleInterstitialFailedToLoad event received with message: " + args.Message);

	}



	public void HandleOtherADOpened(object sender, System.EventArgs args)

	{

		MonoBehaviour.print("HandleInterstitialOpened event received");

	}



	public void HandleOtherADClosed(object sender, System.EventArgs args)

	{

		MonoBehaviour.print("HandleInterstitialClosed event received");

	}



	public void HandleOtherADLeftApplication(object sender, System.EventArgs args)

	{

		MonoBehaviour.print("HandleInterstitialLeftApplication event received");

	}





	//START AdMob RewardedAd回调



	public void HandleRewardedAdLoaded(object sender, System.EventArgs args)

	{

		MonoBehaviour.print("HandleRewardedAdLoaded event received");

	}



	public void HandleRewardedAdFailedToLoad(object sender, AdErrorEventArgs args)

	{

		MonoBehaviour.print("HandleRewardedAdFailedToLoad event received with message: " + args.Message);

	}



	public void HandleRewardedAdOpening(object sender, System.EventArgs args)

	{

		MonoBehaviour.print("HandleRewardedAdOpening event received");

	}



	public void HandleRewardedAdFailedToShow(object sender, AdErrorEventArgs args)

	{

		MonoBehaviour.print("HandleRewardedAdFailedToShow event received with message: " + args.Message);

	}



	public void HandleRewardedAdClosed(object sender, System.EventArgs args)

	{

		MonoBehaviour.print("HandleRewardedAdClosed event received");

	}



	public void HandleUserEarnedReward(object sender, Reward args)

	{

		// The reward type and amount are only logged. Subscribers to OnSuccessRewarded do not
		// receive them.
		string type = args.Type;

		double amount = args.Amount;

		MonoBehaviour.print(

			"HandleRewardedAdRewarded event received for "

			+ amount.ToString() + " " + type);

		

		//发放奖励

		OnSuccessRewarded ();

	}



}
