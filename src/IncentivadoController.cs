/*
 * Loads and shows a rewarded video through the shared RewardBasedVideoAd instance. Start requests
 * a video and the event handlers log each ad event. Closing the video or earning the reward
 * requests the next video. Each component adds its handlers to the singleton once and removes them
 * in OnDestroy, because the shared instance outlives the component.
 */
using UnityEngine;

using GoogleMobileAds.Api;

public class IncentivadoController : MonoBehaviour
{
    //ADS INCENTIVADOS

    private static RewardBasedVideoAd rewardBasedVideo;

    /// <summary>
    /// Per component; OnDestroy takes this instance's handlers off the shared singleton again.
    /// </summary>
    private bool eventosRegistrados = false;

    void Start()
    {
        cargarIncentivado();
        actualizarEstado();
    }

    private void cargarIncentivado()
    {
        Debug.Log("aaa: cargarIncentivado();");

        // The same instance is returned each time, so handlers added on it persist across reloads
        // until OnDestroy removes them.
        rewardBasedVideo = RewardBasedVideoAd.Instance;

        // The Android rewarded ad unit from AdmobController is used on every platform here.
        string adUnitId = AdmobController.INCENTIVADO_ANDROID;
       

        // The flag belongs to each component, so a second instance of this script adds its own
        // handlers as well. Within one component, later reloads skip this block.
        if (!eventosRegistrados)
        {
            eventosRegistrados = true;

            // RewardBasedVideoAd is a singleton, so handlers should only be registered once.
            rewardBasedVideo.OnAdLoaded += HandleRewardBasedVideoLoaded;
            rewardBasedVideo.OnAdFailedToLoad += HandleRewardBasedVideoFailedToLoad;
            rewardBasedVideo.OnAdOpening += HandleRewardBasedVideoOpened;
            rewardBasedVideo.OnAdStarted += HandleRewardBasedVideoStarted;
            rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
            rewardBasedVideo.OnAdClosed += HandleRewardBasedVideoClosed;
            rewardBasedVideo.OnAdLeavingApplication += HandleRewardBasedVideoLeftApplication;
        }

        AdRequest request = new AdRequest.Builder().Build();
        // This request runs on every call, unlike the handler registration above, so each reload
        // issues a new request.
        rewardBasedVideo.LoadAd(request, adUnitId);

        actualizarEstado();
    }

    void OnDestroy()
    {
        // Removing a handler that was never added does nothing for C# events. However,
        // rewardBasedVideo must already be set, which cargarIncentivado does in Start.
        rewardBasedVideo.OnAdLoaded -= HandleRewardBasedVideoLoaded;
        rewardBasedVideo.OnAdFailedToLoad -= HandleRewardBasedVideoFailedToLoad;
        rewardBasedVideo.OnAdOpening -= HandleRewardBasedVideoOpened;
        rewardBasedVideo.OnAdStarted -= HandleRewardBasedVideoStarted;
        rewardBasedVideo.OnAdRewarded -= HandleRewardBasedVideoRewarded;
        rewardBasedVideo.OnAdClosed -= HandleRewardBasedVideoClosed;
        rewardBasedVideo.OnAdLeavingApplication -= HandleRewardBasedVideoLeftApplication;
    }

    private void HandleRewardBasedVideoLoaded(object sender, System.EventArgs args)
    {
        print("aaa: HandleRewardBasedVideoLoaded event received");
        actualizarEstado();
    }

    private void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        print(
            "aaa: HandleRewardBasedVideoFailedToLoad event received with message: " + args.Message);
        actualizarEstado();
    }

    private void HandleRewardBasedVideoOpened(object sender, System.EventArgs args)
    {
        print("aaa: HandleRewardBasedVideoOpened event received");
        actualizarEstado();
    }

    private void HandleRewardBasedVideoStarted(object sender, System.EventArgs args)
    {
        print("aaa: HandleRewardBasedVideoStarted event received");
        actualizarEstado();
    }

    private void HandleRewardBasedVideoClosed(object sender, System.EventArgs args)
    {
        print("aaa: HandleRewardBasedVideoClosed event received");
        // Requests the next video once the current one closes, so mostrarVídeoIncentivado can show
        // one again later.
        cargarIncentivado();

        actualizarEstado();
    }

    private void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        // Runs before the logging, and darRecompensa requests a new video through
        // cargarIncentivado.
        darRecompensa();
        
        string type = args.Type;
        double amount = args.Amount;
        print(
            "aaa: HandleRewardBasedVideoRewarded event received for "
                        + amount.ToString() + " " + type);
        actualizarEstado();
    }

    private void HandleRewardBasedVideoLeftApplication(object sender, System.EventArgs args)
    {
        print("aaa: HandleRewardBasedVideoLeftApplication event received");
        actualizarEstado();
    }

    //Estado del incentivado
    public void actualizarEstado()
    {
        rewardBasedVideo.IsLoaded();

    }

    public void darRecompensa()
    {
        cargarIncentivado();
    }

    //Mostrar vídeo incentivado
    public void mostrarVídeoIncentivado()
    {
        // If no video has loaded yet, the call does nothing and requests nothing.
        if (rewardBasedVideo.IsLoaded())
        {
            rewardBasedVideo.Show();
        }
    }


}
