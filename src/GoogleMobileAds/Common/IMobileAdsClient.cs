namespace GoogleMobileAds.Common
{
    // Encapsulates the mobile ads SDK APIs. Implementations of this interface are responsible for
    // proper threading. All methods should be called on the Unity main thread only. Events, though,
    // may be raised on a different thread.
    public interface IMobileAdsClient
    {
        /// <summary>
        /// Per the threading rule above, handlers of events raised by these clients may not run on
        /// the Unity main thread.
        /// </summary>
        void Initialize(string appId);

        void SetApplicationVolume(float volume);

        void SetApplicationMuted(bool muted);

        void SetiOSAppPauseOnBackground(bool pause);
    }
}
