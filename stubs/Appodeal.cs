// A stand-in for the ad SDK, whose ad service can't be reached here: only the members that the
// game's scripts call. No video can play here, so a rewarded video is reported as shown, finished
// and closed at once, and an interstitial as a line on standard output.
using AppodealAds.Unity.Common;
using UnityEngine;

namespace AppodealAds.Unity.Common
{
    public interface IRewardedVideoAdListener
    {
        void onRewardedVideoLoaded();

        void onRewardedVideoFailedToLoad();

        void onRewardedVideoShown();

        void onRewardedVideoFinished(int amount, string name);

        void onRewardedVideoClosed(bool finished);
    }
}

namespace AppodealAds.Unity.Api
{
    public class Appodeal
    {
        public const int INTERSTITIAL = 1;
        public const int REWARDED_VIDEO = 128;

        static int initializedTypes;
        static IRewardedVideoAdListener rewardedVideoListener;

        /// <summary>There is no location to check here.</summary>
        public static void disableLocationPermissionCheck() { }

        /// <summary>Remembers the ad types to load; the app key is not checked.</summary>
        public static void initialize(string appKey, int adTypes)
        {
            initializedTypes = adTypes;
        }

        public static void setRewardedVideoCallbacks(IRewardedVideoAdListener listener)
        {
            rewardedVideoListener = listener;
        }

        public static bool isLoaded(int adTypes)
        {
            return (initializedTypes & adTypes) == adTypes;
        }

        /// <summary>Shows an ad of an initialized type; one of another type shows nothing.</summary>
        public static bool show(int adTypes)
        {
            if (!isLoaded(adTypes))
            {
                return false;
            }
            if (adTypes == REWARDED_VIDEO)
            {
                rewardedVideoListener.onRewardedVideoShown();
                rewardedVideoListener.onRewardedVideoFinished(0, "");
                rewardedVideoListener.onRewardedVideoClosed(true);
            }
            else
            {
                Debug.Log("Interstitial shown");
            }
            return true;
        }
    }
}
