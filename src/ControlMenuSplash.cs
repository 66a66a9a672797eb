/*
 * Drives the splash screen. On start it restores the saved mute state, and its button toggles
 * sound for the whole app through AudioListener.volume, storing the result under the volume key.
 * It also swaps between the splash and options panels and opens external links.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ControlMenuSplash : MonoBehaviour
{

    public Button audio_button;
    public Sprite spON;
    public Sprite spOff;

    public GameObject menu;
    public GameObject splash;

    // Start is called before the first frame update
    void Start()
    {
        AudioListener.volume = 1;

        // Volume is only ever stored as 1 or 0; the default of 1 means a player with no saved
        // value starts with sound on.
        if (PlayerPrefs.GetFloat("volume", 1) == 0)
        {
            AudioListener.volume = 0;
            audio_button.image.overrideSprite = Resources.Load<Sprite>("sound_off");



        }

    }


    public void OnOffPulsado()
    {

        // Volume is only toggled between exactly 0 and 1, so this equality check against 0 is
        // reliable.
        if (AudioListener.volume == 0) //On off buttons
        {
            AudioListener.volume = 1;
            audio_button.image.overrideSprite = spON;

        }

        else
        {
            AudioListener.volume = 0;
            audio_button.image.overrideSprite = spOff;
        }
        // Saving after either branch lets Start restore the same state in a later session.
        PlayerPrefs.SetFloat("volume", AudioListener.volume);
    }

    public void AbrirMenuJuego()
    {

   

            SceneManager.LoadScene("MenuArcade");

      

    }

    public void PulsarOpciones()
    {

        // The two panels are shown one at a time, and SalirOpciones reverses these two calls.
        menu.SetActive(true);
        splash.SetActive(false);

    }

    public void SalirOpciones()
    {
        menu.SetActive(false);
        splash.SetActive(true);
    }

    public void PoliticasPrivacidad()
    {

        Application.OpenURL("http://seltabex.example/htmls/syvorio_privacy.html");



    }

    public void RateUs()
    {

        Application.OpenURL("market://details?id=com.syvorio.kingtoss");
    }
}
