/*
 * Callbacks for a non-skippable video ad: loaded, failed to load, shown, finished, and closed with
 * a flag saying whether it finished.
 */
namespace AppodealAds.Unity.Common {
    public interface INonSkippableVideoAdListener {
        void onNonSkippableVideoLoaded();

        void onNonSkippableVideoFailedToLoad();

        void onNonSkippableVideoShown();

        void onNonSkippableVideoFinished();

        void onNonSkippableVideoClosed(bool finished);
    }
}
