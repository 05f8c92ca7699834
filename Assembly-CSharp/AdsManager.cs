using UnityEngine;
using System;
using Heyzap;
using GoogleMobileAds.Api;
using UnityEngine.Monetization;

public sealed class MonoPInvokeCallbackAttribute : Attribute
{
    public MonoPInvokeCallbackAttribute(Type type) { }
}


public class AdsManager : MonoBehaviour
{
	//Ad Counter
	private float adTimer = 0f;
	public float updateFrequency = 1.0f;

	public BannerPos BannerPosition = BannerPos.Bottom;
	public string placementId = "video";

	public string HeyzapPublisherID;
	public string AdmobAppID; 
	public string AdmobBannerID1;
	public string AdmobBannerID2;
	public string AdmobRectBannerID;
	public string AdmobIntersID;
	public string UnityGameID;
	
	//For controlling what ad should be displayed
	private bool showHeyzapInterstitial = false;
	private bool showHeyzapVideo = false;
	private bool showHeyzapRewardedVideo = false;
	private bool showAdmobInters = false;
	private bool showAdmobNativeAdv = false;
	private bool showUnityAds = false;
	private bool showStartAppInters = false;
	private bool showStartAppSplash = false;

	private static AdsManager instance = null;
	public static AdsManager Instance {
		get {
			if (instance == null)
			{
				GameObject obj = new GameObject ("AdsManager");
				instance = obj.AddComponent<AdsManager> ();
				DontDestroyOnLoad (obj);
			}
			return instance;
		}
	}
	
	// Banner adds
	private BannerView bannerView1;
	private BannerView bannerView2;
	private BannerView rectbannerView;
	private InterstitialAd interstitial;
	private AdLoader adLoader;
	private static bool isInitialized;
	
	public void InitializeAds ()
	{
		// Initialize once.
		if (isInitialized == false) 
		{
			isInitialized = true;

			Debug.Log("Initializing ads");
			HeyzapAds.Start( HeyzapPublisherID, HeyzapAds.FLAG_NO_OPTIONS);
			
			HZVideoAd.Fetch();
			HZIncentivizedAd.Fetch();
			
			SetHeyzapInterstitialListener();
			InitializeUnityAds();
			
			MobileAds.Initialize (AdmobAppID);
			RequestBanner();
			RequestRectBanner();
			rectbannerView.Hide();
			RequestInterstitial();
		}
	}
	
	// Use this for initialization
	void Start ()
	{
		
	}

	void Update ()
	{
		if(Time.timeScale>0.0f)
		{
			//Add ad counter
			adTimer += Time.deltaTime;
			
			//Check if current ad counter is larger than shortest
			if(adTimer > updateFrequency)
			{
				adTimer = 0.0f;
			}
			else
			{
				return;
			}
		}
	}

	public void HideAllAdsExclBanner()
	{
		showHeyzapInterstitial = false;
		showAdmobInters = false;
		showUnityAds = false;
		showAdmobNativeAdv = false;
		HideAdmobRectBanner ();
	}
	
	//Heyzap interstitial ad
	public void ShowHeyzapInterstitial()
	{
		if(HZInterstitialAd.IsAvailable())
		{
			HZInterstitialAd.Show();
			HZInterstitialAd.Fetch();
		}
		else
		{
			HZInterstitialAd.Fetch();
		}
	}
	
	public void HideHeyzapInterstitial()
	{
		showHeyzapInterstitial = false;
	}
	
	//Heyzap video
	public void ShowHeyzapVideoAd()
	{
		if(HZVideoAd.IsAvailable())
		{
			HZVideoAd.Show();
			HZVideoAd.Fetch();
		}
		else
		{
			HZVideoAd.Fetch();
		}
	}
	
	//Heyzap rewarded video
	public void ShowHeyzapRewardedVideoAd()
	{
		if(HZIncentivizedAd.IsAvailable())
		{
			HZIncentivizedAd.Show();
			HZIncentivizedAd.Fetch();
		}
		else
		{
			HZIncentivizedAd.Fetch();
		}
	}
	
	//Heyzap mediation test suite
	public void ShowMediationTestSuite()
	{
		HeyzapAds.ShowMediationTestSuite();
	}
	
	//------------------------------            admob banner ad
	void RequestBanner ()
	{
		#if UNITY_ANDROID
		
		string adUnitId1 = AdmobBannerID1;
		string adUnitId2 = AdmobBannerID2;
		
		#else
		
		string adUnitId1 = AdmobBannerID1;
		string adUnitId2 = AdmobBannerID2;
		
		#endif
		if(BannerPosition == BannerPos.Top)
		{
			// Create a 320x50 banner at the top of the screen.
			this.bannerView1 = new BannerView (adUnitId1, AdSize.Banner, AdPosition.TopLeft);
			bannerView2 = new BannerView(adUnitId2, AdSize.Banner, AdPosition.TopRight);
		}
		else
		{
			// Create a 320x50 banner at the bottom of the screen.
			this.bannerView1 = new BannerView (adUnitId1, AdSize.Banner, AdPosition.BottomLeft);
			this.bannerView2 = new BannerView (adUnitId2, AdSize.Banner, AdPosition.BottomRight);
		}
		
		AdRequest request = new AdRequest.Builder ().Build ();
		this.bannerView1.LoadAd (request);
		this.bannerView2.LoadAd (request);
	}

	void RequestRectBanner()
	{
		this.rectbannerView = new BannerView(AdmobRectBannerID,AdSize.MediumRectangle, AdPosition.TopRight);
		AdRequest request = new AdRequest.Builder().Build();
		this.rectbannerView.LoadAd (request);
		bannerView1.Hide ();
	}
	
	public void ShowAdmobBannerTopLeft()
	{
		this.bannerView1.Show ();
	}
	
	public void ShowAdmobBannerTopRight()
	{
		this.bannerView2.Show ();
	}

	public void ShowAdmobRectBanner()
	{
		if(rectbannerView !=null)
		{
			bannerView1.Hide ();
			this.rectbannerView.Show ();
		}
		else
		{
			RequestRectBanner ();
		}
	}
	
	public void HideAdmobBannerTopLeft()
	{
		this.bannerView1.Hide ();
	}
	
	public void HideAdmobBannerTopRight()
	{
		this.bannerView2.Hide ();
	}

	public void HideAdmobRectBanner()
	{
		if(rectbannerView!=null)
		{
			this.rectbannerView.Hide ();
		}
	}
	
	public void DestroyAdmobBanner()
	{
		this.bannerView1.Destroy ();
	}

	public void DestroyAdmobRectBanner()
	{
		if(rectbannerView!=null)
		{
			this.rectbannerView.Destroy ();
		}
	}
	
	//--------------------------         interstitial
	void RequestInterstitial ()
	{
		#if UNITY_ANDROID
		
		string adUnitId = AdmobIntersID;
		
		#else
		
		string adUnitId = AdmobIntersID;
		
		#endif
		
		// Initiaize an InterstitialAd
		this.interstitial = new InterstitialAd (adUnitId);
		
		AdRequest request = new AdRequest.Builder ().Build ();
		this.interstitial.LoadAd (request);
	}
	
	//show this statement to call interstitial
	public void ShowAdmobInterstitial()
	{
		if(interstitial.IsLoaded())
		{
			this.interstitial.Show ();
			RequestInterstitial ();
		}
		else
		{
			ShowHeyzapInterstitial();
			RequestInterstitial ();
		}
	}
	
	public void HideAdmobInterstitial()
	{
		showAdmobInters = false;
	}
	
	public void DestroyAdmobInterstitial()
	{
		showAdmobInters = false;
		this.interstitial.Destroy ();
	}
	
	public void HideAdmobNative()
	{
		
	}
	
	//Unity Ads------------------------------------------
	private void InitializeUnityAds()
	{
		string gameId = UnityGameID;
		bool testMode = false;
		
		if (string.IsNullOrEmpty(gameId))
		{
			Debug.LogError("Failed to initialize Unity Ads. Game ID is null or empty.");
			return;
		}

		if (!Monetization.isSupported)
		{
			Debug.LogWarning("Unable to initialize Unity Ads. Platform not supported.");
			return;
		}

		if (Monetization.isInitialized)
		{
			Debug.Log("Unity Ads is already initialized.");
			return;
		}

		Debug.Log(string.Format("Initialize Unity Ads using Game ID {0} with Test Mode {1}.", gameId,
			testMode ? "enabled" : "disabled"));
		Monetization.Initialize(gameId, testMode);
	}
	
	public void ShowUnityAds()
	{
		ShowAdPlacementContent ad = Monetization.GetPlacementContent(placementId) as ShowAdPlacementContent;
		
		if (ad != null) 
		{
			ad.Show();
		}
		else
		{
			ShowAdmobInterstitial ();
		}
	}
	
	public void HideUnityAds()
	{
		showUnityAds = false;
	}
	
	public void ShowUnityRewardedVideo()
	{
		var showAdCallbacks = new ShowAdCallbacks();
		showAdCallbacks.finishCallback = HandleShowResult;
 
		var ad = Monetization.GetPlacementContent("rewardedVideo") as ShowAdPlacementContent;
		if (ad != null)
		{
			ad.Show(showAdCallbacks);
		}
	}
	
	void HandleShowResult(ShowResult result)
	{
		if (result == ShowResult.Finished) 
		{
			Debug.Log("Video completed - Offer a reward to the player");
		}
		else if(result == ShowResult.Skipped)
		{
			Debug.LogWarning("Video was skipped - Do NOT reward the player");
		}
		else if(result == ShowResult.Failed)
		{
			Debug.LogError("Video failed to show");
		}
	}

	void SetHeyzapInterstitialListener()
	{
		HZInterstitialAd.AdDisplayListener listener = delegate(string adState, string adTag) {
			if( adState.Equals("show") ){
				Debug.Log("HZInterstitialAd show");
			}
			if( adState.Equals("hide") ){
				Debug.Log("HZInterstitialAd hide");
			}
			if( adState.Equals("click") ){
				Debug.Log("HZInterstitialAd click");
			}
			if( adState.Equals("failed") ){
				Debug.Log("HZInterstitialAd failed");
			}
			if( adState.Equals("available") ){
				Debug.Log("HZInterstitialAd available");
			}
			if( adState.Equals("fetch_failed") ){
				Debug.Log("HZInterstitialAd fetch_failed");
			}
			if( adState.Equals("audio_starting") ){
				Debug.Log("HZInterstitialAd audio_starting");
			}
			if( adState.Equals("audio_finished") ){
				Debug.Log("HZInterstitialAd audio_finished");
			}
		};
		HZInterstitialAd.SetDisplayListener( listener );
		
		HZBannerAd.AdDisplayListener listen = delegate(string adState, string adTag) {
			if( adState == "loaded" ){
				Debug.Log("Banner loaded");
			}
			if( adState == "error" ){
				Debug.Log("Banner error");    
			}
			if( adState == "click" ){
				Debug.Log("Banner click");   
			}
		};
		HZBannerAd.SetDisplayListener( listen );
	}
}
