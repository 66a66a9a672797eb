using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Static holder for AdMob IDs, the single banner and the single interstitial, shared by every
/// scene through static calls.
/// </summary>
public class AdmobController : MonoBehaviour
{

    public static  string BANNER_ANDROID = "YOUR_ANDROID_BANNER_AD_UNIT_ID";
    public static  string INTER_ANDROID = "YOUR_ANDROID_INTERSTITIAL_AD_UNIT_ID";
    public static string INCENTIVADO_ANDROID = "ca-app-pub-3940256099942544/5224354917";

    public static string BANNER_IOS = "ca-app-pub-3940256099942544/6300978111";
    public static string INTER_IOS = "ca-app-pub-3940256099942544/1033173712";
    public static string INCENTIVADO_IOS = "ca-app-pub-3940256099942544/5224354917";

    public static string APPID_ANDROID = "YOUR_ANDROID_ADMOB_APP_ID";
    public static string APPID_IOS = "YOUR_IOS_ADMOB_APP_ID";

    public static BannerView bannerView;
    public static InterstitialAd interstitial;

    /// <summary>
    /// Unix seconds of the last shown interstitial; zero means none shown yet, so the first check
    /// always passes the 60-second gap.
    /// </summary>
    private static int tiempo_ultimo_inter = 0;

    // Start is called before the first frame update
    void Start()
    {
        // Usual startup settings for AdMob App and ad unit IDs
        MobileAds.Initialize(APPID_ANDROID);

        // Cache interstitial so it can be shown when required.
        RequestInterstitial();
    }

    /// <summary>
    /// Cleared by ocultarBanner; a banner that finishes loading while this is false is destroyed on
    /// arrival.
    /// </summary>
    public static bool cargarBanner = true;
    //Pone el banner
    public static void MostrarBanner()
    {
        // Destroys any previous banner first so only one BannerView exists at a time.
        ocultarBanner();
        cargarBanner = true;
        //Crear y activar Banner
        bannerView = new BannerView(BANNER_ANDROID, AdSize.Banner, AdPosition.Bottom);

        bannerView.OnAdLoaded += HandleOnAdLoadedBanner;
        bannerView.OnAdFailedToLoad += HandleOnAdFailedToLoadBanner;
        bannerView.OnAdOpening += HandleOnAdOpenedBanner;
        bannerView.OnAdClosed += HandleOnAdClosedBanner;
        bannerView.OnAdLeavingApplication += HandleOnAdLeavingApplicationBanner;

        AdRequest request = new AdRequest.Builder().Build();
        //Cargar el banner
        bannerView.LoadAd(request);
    }

    /// <summary>
    /// Clears the flag before destroying so a load still in flight is also dropped when it
    /// completes.
    /// </summary>
    public static void ocultarBanner()
    {
        cargarBanner = false;
        if (bannerView != null)
        {
            bannerView.Destroy();
        }
    }

    private static void RequestInterstitial()
    {

        interstitial = new InterstitialAd(INTER_ANDROID);

        //Añadir eventos al interstitial.
        interstitial.OnAdLoaded += HandleOnAdLoaded;
        interstitial.OnAdFailedToLoad += HandleOnAdFailedToLoad;
        interstitial.OnAdOpening += HandleOnAdOpened;
        interstitial.OnAdClosed += HandleOnAdClosed;
        interstitial.OnAdLeavingApplication += HandleOnAdLeavingApplication;

        // Create an empty ad request.
        AdRequest request = new AdRequest.Builder().Build();
        // Load the interstitial with the request.
        interstitial.LoadAd(request);
    }

    //Comprobar si desde el ultimo inter ha pasado el mínimo de tiempo (o si no se ha mostrado ninguno anteriormente)
    public static void cargarInter()
    {
        // Example: last inter at 1000 and now 1061 gives 61 elapsed, so it may show; at 1060 it
        // may not.
        int tiempo_actual = Time_now();
        int t_Transcurrido = tiempo_actual - tiempo_ultimo_inter;

        // Strictly more than 60 seconds must pass between interstitials.
        if (t_Transcurrido > 60)
        {
            if (interstitial.IsLoaded())
            {
                // The time is stamped only when an ad is actually shown, so an unloaded ad does
                // not restart the wait.
                tiempo_ultimo_inter = tiempo_actual;
                interstitial.Show();
                // An interstitial can be shown once, so a fresh one is requested straight after
                // showing.
                RequestInterstitial();
            }
            else
            {
                print("aaa El inter no está cargado");
            }
        }
    }


    //Event handlers para inters
    #region Interstitial callback handlers

    public static void HandleOnAdLoaded(object sender, System.EventArgs args)
    {
    }

    public static void HandleOnAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
    }

    public static void HandleOnAdOpened(object sender, System.EventArgs args)
    {
    }

    public static void HandleOnAdClosed(object sender, System.EventArgs args)
    {
        // A closed interstitial is not shown again, so it is destroyed; cargarInter requests the next one.
        ((InterstitialAd)sender).Destroy();
    }

    public static void HandleOnAdLeavingApplication(object sender, System.EventArgs args)
    {
    }

    #endregion

    public static void HandleOnAdLoadedBanner(object sender, System.EventArgs args)
    {
        // Handles a load that completes after the banner was asked to hide.
        if (!cargarBanner)
        {
            ocultarBanner();
        }
    }

    public static void HandleOnAdFailedToLoadBanner(object sender, AdFailedToLoadEventArgs args)
    {
    }

    public static void HandleOnAdOpenedBanner(object sender, System.EventArgs args)
    {
    }

    public static void HandleOnAdClosedBanner(object sender, System.EventArgs args)
    {
    }

    public static void HandleOnAdLeavingApplicationBanner(object sender, System.EventArgs args)
    {
    }

    //Función para saber cuando es la última vez que se ha pillado un inter
    public static int Time_now()
    {
        System.DateTime dateTime = new System.DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc);
        // Seconds since the Unix epoch in UTC, truncated to int.
        int timeStamp = (int)(System.DateTime.UtcNow - dateTime).TotalSeconds;
        print("aaa Tiempo desde ultimo inter: " + (timeStamp - tiempo_ultimo_inter));
        return timeStamp;

    }
}
