/*
 * Keeps one ad manager alive across scenes. At start it loads a Google Mobile Ads banner, an
 * interstitial and a rewarded video. On every scene load it shows or hides the banner, counts
 * toward an interstitial and requests a video, each decided by whether the active scene's name is
 * in the matching list. A closed interstitial is reloaded at once. Rewarded-video events are
 * passed to GameCore, which receives the reward amount and has its loading panel hidden.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using UnityEngine.SceneManagement;

public class Admob : MonoBehaviour {

    public static Admob instance;

    public string ad_banner_id;         //banner id
    public string ad_interstitial_id;   //interstitial id
    public string ad_video_id;          //video id

    public string ad_banner_ios_id;         //banner id ios
    public string ad_interstitial_ios_id;   //interstitial id ios
    public string ad_video_ios_id;          //video id  ios

    public string[] banner_levels;          //name of scenes where the banner should appear
    public string[] interstitial_levels;   //name of scenes where the interstitial shows up
    public string[] request_video_levels;

    public bool use_banners;

    private bool rewardBasedEventHandlersSet = false;
    BannerView bannerView;
    InterstitialAd interstitial;
    public RewardBasedVideoAd rewardBasedVideo;

    public int first_after;
    public int then_every;

    private int views_count;

	void Start () {
        // Keeping the object alive keeps the ads and the interstitial counters across scene
        // changes, which OnLevelWasLoaded relies on.
        DontDestroyOnLoad(this.gameObject);
        instance = this;
        

        if (use_banners)
        {
            // The banner exists only when use_banners is set, and every later banner call checks
            // the same flag.
            bannerView = new BannerView(ad_banner_id, AdSize.Banner, AdPosition.Bottom);
            AdRequest request = new AdRequest.Builder()
                .AddTestDevice("YOUR_TEST_DEVICE_ID")
                .Build();
            bannerView.LoadAd(request);
        }

        interstitial = new InterstitialAd(ad_interstitial_id);
        AdRequest request2 = new AdRequest.Builder()
                .AddTestDevice("YOUR_TEST_DEVICE_ID")
                .Build();
        interstitial.LoadAd(request2);
        interstitial.OnAdClosed += HandleAdClosed;

        // The rewarded video is a shared instance, so the flag keeps this component from attaching
        // its handlers twice.
        this.rewardBasedVideo = RewardBasedVideoAd.Instance;
        if(!rewardBasedEventHandlersSet){
            this.rewardBasedVideo.OnAdLoaded += this.HandleRewardBasedVideoLoaded;
            this.rewardBasedVideo.OnAdFailedToLoad += this.HandleRewardBasedVideoFailedToLoad;
            this.rewardBasedVideo.OnAdOpening += this.HandleRewardBasedVideoOpened;
            this.rewardBasedVideo.OnAdStarted += this.HandleRewardBasedVideoStarted;
            this.rewardBasedVideo.OnAdRewarded += this.HandleRewardBasedVideoRewarded;
            this.rewardBasedVideo.OnAdClosed += this.HandleRewardBasedVideoClosed;
            this.rewardBasedVideo.OnAdLeavingApplication += this.HandleRewardBasedVideoLeftApplication;
            rewardBasedEventHandlersSet = true;
        }
    }

    // Update is called once per frame
    void Update () {

    }

    /// <summary>
    /// Reloads the interstitial after it closes so ShowInterstitial finds an ad loaded next time.
    /// </summary>
    public void HandleAdClosed(object sender, System.EventArgs args)
    {
        AdRequest request = new AdRequest.Builder()
                .AddTestDevice("YOUR_TEST_DEVICE_ID")
                .Build();
        interstitial.LoadAd(request);
    }

    public void LoadInterstitial()
    {
        AdRequest request = new AdRequest.Builder()
            .AddTestDevice("YOUR_TEST_DEVICE_ID")
            .Build();
        interstitial.LoadAd(request);
    }

    /// <summary>
    /// The first first_after calls only count down. After that an ad is shown and views_count is
    /// set to then_every, so then_every calls are skipped before the next ad. With first_after 2
    /// and then_every 3, calls 1 and 2 count down, call 3 shows an ad, calls 4 to 6 count down and
    /// call 7 shows one. If no ad is loaded when the count is zero, nothing changes and the next
    /// call tries again.
    /// </summary>
    public void ShowInterstitial()
    {
        if(first_after == 0)
        {
            if (views_count == 0)
            {
                if (interstitial.IsLoaded())
                {
                    interstitial.Show();

                    views_count = then_every;
                }
            }
            else
            {
                views_count--;
            }
        }
        else
        {
            first_after--;
        }
    }

    /// <summary>
    /// Unity calls this after a scene loads, and each list is matched against the active scene's
    /// exact name.
    /// </summary>
    void OnLevelWasLoaded(int level) {
		if(use_banners) {
			if (IsOnList (SceneManager.GetActiveScene ().name, banner_levels)) {
				bannerView.Show ();
			} else {
				bannerView.Hide ();
			}
		}
        if (IsOnList(SceneManager.GetActiveScene().name, interstitial_levels))
        {
            ShowInterstitial();
        }

        if (IsOnList(SceneManager.GetActiveScene().name, request_video_levels))
        {
            RequestRewardBasedVideo();
        }
    }
    
    void OnApplicationQuit()
    {
        if (use_banners)
        {
            bannerView.Destroy();
        }
    }

    /// <summary>
    /// Returns true when any entry equals str exactly, which is case-sensitive; an empty list gives
    /// false.
    /// </summary>
    private bool IsOnList(string str, string[] list) {
		bool value = false;
		foreach (string s in list) {
			if(s.Equals(str)) {
				value = true;
			}
		}
		return value;
	}
    private void RequestRewardBasedVideo()
    {
        string adUnitId = ad_video_id;
        // A video that is already loaded is kept rather than replaced by a new request.
        if (!this.rewardBasedVideo.IsLoaded())
        {
            AdRequest request = new AdRequest.Builder().Build();
            rewardBasedVideo.LoadAd(request, adUnitId);
        }
    }

    /// <summary>
    /// Does nothing when no video is ready.
    /// </summary>
    public void ShowVideo()
    {
        if (this.rewardBasedVideo.IsLoaded())
        {
            this.rewardBasedVideo.Show();
        }
    }
    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        // The amount is floored, so 2.9 becomes 2; GameCore picks up the stored amount and the
        // flag.
        int amt = Mathf.FloorToInt((float)args.Amount);

        if (GameCore.instance != null)
        {
            GameCore.instance.video_award_amt = amt;
            GameCore.instance.video_award = true;
        }
    }
    public void HandleRewardBasedVideoLoaded(object sender, System.EventArgs args)
    {

    }

    public void HandleRewardBasedVideoClosed(object sender, System.EventArgs args)
    {
        // Every video outcome, from failing to load to closing, hides GameCore's loading panel.
        if (GameCore.instance != null) { GameCore.instance.HideVideoAdLoadingPanel(); }
    }
    public void HandleRewardBasedVideoFailedToLoad(object sender, System.EventArgs args) {
        if (GameCore.instance != null) { GameCore.instance.HideVideoAdLoadingPanel(); }
    }
    public void HandleRewardBasedVideoOpened(object sender, System.EventArgs args) {
        if (GameCore.instance != null) { GameCore.instance.HideVideoAdLoadingPanel(); }
    }
    public void HandleRewardBasedVideoStarted(object sender, System.EventArgs args) {
        if (GameCore.instance != null) { GameCore.instance.HideVideoAdLoadingPanel(); }
    }
    public void HandleRewardBasedVideoLeftApplication(object sender, System.EventArgs args) {
        if (GameCore.instance != null) { GameCore.instance.HideVideoAdLoadingPanel(); }
    }
}
