/*
 * Runs Unity Ads rewarded videos and AdMob interstitials; ShowUnityAds records which reward to
 * grant in adsType, and OnShowResult pays it out only when the video finishes.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using GoogleMobileAds.Api;


public class Ads : MonoBehaviour
{
	InterstitialAd interstitial;
	bool show;
	public Player player;
	public GameObject freeCoinBtn;
	public GameObject resultPanel;
	public Menu menu;
	
	public House house;
	public Timer timer;
	/// <summary>
	/// Reward kind set by ShowUnityAds and read by OnShowResult: 0 gives 50 coins, 1 resumes play,
	/// 2 calls house.AutoDeliveryStatus(7).
	/// </summary>
	int adsType;

	// Use this for initialization
	void Start()
	{
		menu.AdsTimeStart();
		Advertisement.Initialize("YOUR_UNITY_GAME_ID", false);

		interstitial = new InterstitialAd("YOUR_ADMOB_INTERSTITIAL_UNIT_ID");

		AdRequest request = new AdRequest.Builder().Build();
		interstitial.LoadAd(request);
	}

	public bool CheckAds(){
		if (Advertisement.IsReady())
        {  
			// Range(0, 10) yields 0 to 9, so only 7, 8 or 9 opens the free-coin offer, a 3 in 10
			// chance.
			int ranValue = UnityEngine.Random.Range(0, 10);
			if(ranValue > 6){
				freeCoinBtn.SetActive(true);
				resultPanel.SetActive(true);
				menu.ResultPanelMove();

			}	
            
		}
		
		// Reports rewarded-video readiness whether or not the offer was shown.
		return Advertisement.IsReady("rewardedVideo");
	}
	public void showAds(){
		ShowUnityAds(0);
	}
	public bool ShowUnityAds(int adsValue)
    {
		adsType = adsValue;
        if (Advertisement.IsReady("rewardedVideo"))
        {
            var options = new ShowOptions { resultCallback = OnShowResult  };
            Advertisement.Show("rewardedVideo", options);
            return true;
        }

        return false;
    }
	public void OnShowResult(ShowResult ret)
    {
        // Failed and Skipped grant nothing; only Finished pays out.
        switch (ret)
        {
            case ShowResult.Failed:
                break;

            case ShowResult.Skipped:
                break;

            case ShowResult.Finished:
				if(adsType == 0){
					freeCoinBtn.SetActive(false);
					resultPanel.SetActive(false);
					player.CoinAdd(50);
					menu.CoinCheck();
					menu.AdsTimeStart();
					menu.ResultPanelReMove();
				}
				else if(adsType == 1){
					// Restores normal time speed before resuming.
					Time.timeScale = 1;
					menu.ContinueMovieReturn();
				}
				else if(adsType == 2){
					Time.timeScale = 1;
					house.AutoDeliveryStatus(7);

				}
                break;
        }
    }
	public void Show_Interstitial(){
		if (interstitial.IsLoaded()){
            interstitial.Show();
			menu.AdsTimeStart();
		}

		// A new interstitial is built and loaded on every call, shown or not, so the next call has
		// one ready.
		interstitial = new InterstitialAd("YOUR_ADMOB_INTERSTITIAL_UNIT_ID");
		AdRequest request = new AdRequest.Builder().Build();
		interstitial.LoadAd(request);
	}
}
