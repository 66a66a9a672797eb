// Stand-in for the Google Mobile Ads Unity plugin (GoogleMobileAds.Api), written from what the game
// calls; not Google's code. No network: an ad loads at once when asked, and each load, show and
// destroy prints one line.
using System;

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        public static void Initialize(string appId) => Console.WriteLine("[ads] MobileAds.Initialize " + appId);
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public enum AdPosition { Bottom }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message;
    }

    public class Reward : EventArgs
    {
        public string Type;
        public double Amount;
    }

    // What the three kinds of ad share.
    public abstract class Anuncio
    {
        protected string adUnitId;
        bool cargado;

        public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdClosed;
#pragma warning disable CS0067 // no network here: a load never fails, and no ad is clicked
        public event EventHandler<EventArgs> OnAdLeavingApplication;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
#pragma warning restore CS0067

        protected void Cargar()
        {
            cargado = true;
            Log("loaded");
            OnAdLoaded?.Invoke(this, EventArgs.Empty);
        }

        protected void Log(string que) => Console.WriteLine("[ads] " + GetType().Name + " " + adUnitId + " " + que);

        public bool IsLoaded() => cargado;

        public void Show()
        {
            Log("shown");
            OnAdOpening?.Invoke(this, EventArgs.Empty);
            Visto();
            cargado = false;
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }

        protected virtual void Visto() { }

        public void Destroy() => Log("destroyed");
    }

    public class BannerView : Anuncio
    {
        public BannerView(string adUnitId, AdSize adSize, AdPosition position) => this.adUnitId = adUnitId;

        public void LoadAd(AdRequest request) => Cargar();
    }

    public class InterstitialAd : Anuncio
    {
        public InterstitialAd(string adUnitId) => this.adUnitId = adUnitId;

        public void LoadAd(AdRequest request) => Cargar();
    }

    public class RewardBasedVideoAd : Anuncio
    {
        static RewardBasedVideoAd instancia;

        public static RewardBasedVideoAd Instance => instancia ??= new RewardBasedVideoAd();

        public event EventHandler<EventArgs> OnAdStarted;
        public event EventHandler<Reward> OnAdRewarded;

        public void LoadAd(AdRequest request, string adUnitId)
        {
            this.adUnitId = adUnitId;
            Cargar();
        }

        protected override void Visto()
        {
            OnAdStarted?.Invoke(this, EventArgs.Empty);
            OnAdRewarded?.Invoke(this, new Reward { Type = "reward", Amount = 1 });
        }
    }
}
