// Stand-in for the Unity Ads service: no ad is fetched; one shows from Show until the host's Close.
using System;

namespace UnityEngine.Advertisements;

public enum ShowResult { Failed, Skipped, Finished }

public class ShowOptions
{
    public Action<ShowResult> resultCallback;
}

public static class Advertisement
{
    static bool initialized;
    static ShowOptions options;
    public static bool isShowing;

    public static void Initialize(string gameId, bool testMode) => initialized = true;
    public static bool IsReady() => initialized && !isShowing;
    public static bool IsReady(string placementId) => IsReady();
    public static void Show() => Show(null, null);

    public static void Show(string placementId, ShowOptions showOptions)
    {
        isShowing = true;
        options = showOptions;
    }

    // The host ends the showing ad with the result it passes.
    public static void Close(ShowResult result)
    {
        if (isShowing)
        {
            isShowing = false;
            options?.resultCallback?.Invoke(result);
        }
    }
}
