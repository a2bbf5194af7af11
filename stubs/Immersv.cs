// Stand-in for the Immersv ad SDK: no network and no ads shown. Init succeeds at once, a loaded
// ad is ready at once, and a started ad completes at once.
using System;

namespace Immersv
{
    public class AdViewResult { }

    public static class ImmersvSDK
    {
        public static bool IsInit { get; private set; }
        public static event Action OnInitSuccess;

        public static void Init(string applicationId)
        {
            IsInit = true;
            OnInitSuccess?.Invoke();
        }

        internal static void Reset()
        {
            IsInit = Ads.IsAdReady = false;
            OnInitSuccess = null;
            Ads.OnAdReady = null;
            Ads.OnAdComplete = null;
        }

        public static class Ads
        {
            public static bool IsAdReady { get; internal set; }
            public static Action OnAdReady;
            public static Action<AdViewResult> OnAdComplete;

            public static void LoadAd(string placementId)
            {
                IsAdReady = true;
                OnAdReady?.Invoke();
            }

            public static void StartAd()
            {
                IsAdReady = false;
                OnAdComplete?.Invoke(new AdViewResult());
            }
        }
    }
}
