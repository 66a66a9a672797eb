/*
 * Handles the level's pause, resume, retry, next-level and menu buttons, and works with
 * ControlAxes on the Scripter object to remove the axe and spawn it again.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class ControlMenu : MonoBehaviour
{
    public GameObject barrasuperior;
    public GameObject panelPausa;
    GameObject axe;
    ControlAxes cAxes;
    int nivelActual;

    private void Start()
    {
        nivelActual = PlayerPrefs.GetInt("nivel", 0);

        cAxes = GameObject.Find("Scripter").GetComponent<ControlAxes>();
    }

    public void PausaPulsado()
    {
        Time.timeScale = 0;
        panelPausa.SetActive(true);
        barrasuperior.SetActive(false);
        // Removes the axe in hand, and the one still due after a throw; one is spawned again on
        // resume.
        axe = GameObject.Find("Hacha(Clone)");
        Destroy(axe);
        cAxes.CancelInvoke("SpawnAxe");
    }

    public void VolverAlJuego()
    {
        Time.timeScale = 1;
        panelPausa.SetActive(false);
        barrasuperior.SetActive(true);
        if (cAxes.axeDisponibles > 0)
        {
            // Respawns the axe removed on pause, but only while axes remain.
            cAxes.SpawnAxe();
        }
    }

    public void Siguiente()
    {
        // Levels go up to 16: a stored nivel of 15 advances to 16 and reloads the level scene,
        // while 16 or more returns to the menu.
        if (nivelActual <= 15)
        {
            PlayerPrefs.SetInt("nivel", nivelActual + 1);
            SceneManager.LoadScene("EscenarioAxe");
        }
        else
        {
            SceneManager.LoadScene("MenuArcade");
            // Resetting after LoadScene still takes effect because the scene change happens on the
            // next frame.
            Time.timeScale = 1;
        }
    }

    public void VolverAlMenu()
    {
        SceneManager.LoadScene("MenuArcade");
        Time.timeScale = 1;
    }

    public void ReiniciarNivel()
    {
        SceneManager.LoadScene("EscenarioAxe");
        Time.timeScale = 1;
    }
}
