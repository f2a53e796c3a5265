/*
 * Keeps one persistent ad manager across scenes and shows Unity Ads on request, pausing game time
 * until an ad closes. Awake enforces a single instance and initializes the ad service; Update
 * shows a plain ad when a PlayerPrefs flag is set, while showRewardedVideo adds 100 to the stored
 * TotalCoins when a rewarded video finishes.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using System.Collections;

public class UnityAdsController : MonoBehaviour {

    public static UnityAdsController instance;

    public string UnityAdID = "YOUR_UNITY_GAME_ID";

    // Use this for initialization

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(gameObject);
            return;
        }

        DontDestroyOnLoad(gameObject);

        // The second argument turns on test mode.
        Advertisement.Initialize(UnityAdID, true);
    }

    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// ShowUnity acts as a one-shot request: it is reset to 0 after one ShowAd call whether or
		// not an ad was ready.
		if(PlayerPrefs.GetInt("ShowUnity") == 1)
        {
            ShowAd();

            PlayerPrefs.SetInt("ShowUnity", 0);
        }
	}

   public void ShowAd()
    {
        if (Advertisement.IsReady())
        {
            Advertisement.Show();
            StartCoroutine(WaitForAd());
        }
    }

    public void showRewardedVideo()
    {
        ShowOptions options = new ShowOptions();
        options.resultCallback = AdCallbackhandler;

        if (Advertisement.IsReady("rewardedVideo"))
        {
            Advertisement.Show("rewardedVideo", options);
            StartCoroutine(WaitForAd());
        }
    }

    void AdCallbackhandler(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("Ad Finished. Rewarding player...");
                PlayerPrefs.SetInt("TotalCoins", (PlayerPrefs.GetInt("TotalCoins") + 100));
                break;
            case ShowResult.Skipped:
                Debug.Log("Ad skipped. Son, I am dissapointed in you");
                break;
            case ShowResult.Failed:
                Debug.Log("I swear this has never happened to me before");
                break;
        }
    }

    IEnumerator WaitForAd()
    {
        float currentTimeScale = Time.timeScale;

        // Game time is frozen while the ad plays; the first yield gives the ad a frame to start
        // before isShowing is polled, and the saved scale is restored afterwards.
        Time.timeScale = 0f;

        yield return null;

        while(true)
        {
            if (!Advertisement.isShowing) 
                break;

            yield return null;
        }

        Time.timeScale = currentTimeScale;
    }
}
