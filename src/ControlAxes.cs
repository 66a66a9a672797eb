/*
 * Runs one throwing level: it counts the axes left and the targets remaining, spawns the chosen
 * axe model under the spot object, and ends the level with the win or lose menu. GenerarAxe runs
 * once per throw and schedules either the next spawn or the loss, and Acertar runs once per hit
 * from the axe's collision script. Both end states stop play by setting Time.timeScale to 0. Each
 * spawned axe is named Hacha(Clone) so other scripts can find and destroy it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ControlAxes : MonoBehaviour
{
    public GameObject prefAxe1;
    public GameObject prefAxe2;
    public GameObject prefAxe3;
    public GameObject prefAxe4;
    public GameObject prefAxe5;
    public GameObject prefAxe6;
    public GameObject prefAxe7;
    public GameObject spot;
    GameObject axeInHand;
    /// <summary>
    /// Axes still available. GenerarAxe decrements it before checking, and Update shows it in the
    /// counter text every frame.
    /// </summary>
    public int axeDisponibles;
    public GameObject contadorAxe;
    public GameObject menuperder;
    public GameObject menuganar;
    public GameObject panel;
    string hachaselec;
    /// <summary>
    /// Targets still to hit, set in the Inspector. The level is won only when Acertar brings it to
    /// exactly 0.
    /// </summary>
    public int numObj;
    GameObject axe;
    int nivelActual;

    public void Start()
    {
        hachaselec = PlayerPrefs.GetString("Axe");
        nivelActual = PlayerPrefs.GetInt("nivel", 0);

        // Time is reset here because the win, lose and pause states leave timeScale at 0, and
        // moving to the next level reloads this scene without resetting it.
        Time.timeScale = 1;
    }

    public void Update()
    {
        contadorAxe.GetComponent<Text>().text = "x " + axeDisponibles.ToString();
    }

    public void Acertar()
    {
        numObj--;
        if (numObj == 0)
        {
            menuganar.SetActive(true);
            panel.SetActive(false);
            Time.timeScale = 0;
            // Example: with nivel 3 stored, the key LP_level-4 is set to 1.
            PlayerPrefs.SetInt("LP_level-" + (nivelActual + 1), 1); //Al terminar el nivel se pondrá a true el siguiente nivel si se termina el nivel actual
            axe = GameObject.Find("Hacha(Clone)");
            Destroy(axe);
        }
    }

    /// <summary>
    /// The count is decremented first. With 2 axes, a throw leaves 1 and a new axe spawns 0.5 s
    /// later. With 1 axe, the count reaches 0 and Lost runs 3 s later. Both delays are in scaled
    /// time.
    /// </summary>
    public void GenerarAxe()
    {
        axeDisponibles = axeDisponibles - 1;
        if (axeDisponibles > 0)
        {
            Debug.Log("Debugeaste");
            Invoke("SpawnAxe", 0.5f);
            contadorAxe.GetComponent<Text>().text = "x " + axeDisponibles.ToString();

        }
        if (axeDisponibles <= 0)
        {
            Invoke("Lost", 3);
        }
    }

    public void Lost()
    {
        Time.timeScale = 0;
        menuperder.SetActive(true);
        panel.SetActive(false);
    }
    
    public void SpawnAxe()
    {
        // The choice is the string stored under the Axe key, and any value other than 1 to 7
        // spawns nothing. Each case parents the clone to spot while keeping its local transform,
        // so it sits at the spot's origin.
        switch (hachaselec)
        {
            case "1":
                axeInHand = Instantiate(prefAxe1, new Vector3(0f, 0f, 0f), Quaternion.identity);
                axeInHand.transform.Rotate(0f, 0f, 0f);
                axeInHand.name = "Hacha(Clone)";
                axeInHand.transform.SetParent(spot.transform, false);
                break;

            case "2":
                axeInHand = Instantiate(prefAxe2, new Vector3(0f, 0f, 0f), Quaternion.identity);
                axeInHand.transform.Rotate(0f, 0f, 0f);
                axeInHand.name = "Hacha(Clone)";
                axeInHand.transform.SetParent(spot.transform, false);
                break;

            case "3":
                axeInHand = Instantiate(prefAxe3, new Vector3(0f, 0f, 0f), Quaternion.identity);
                axeInHand.transform.Rotate(0f, 0f, 0f);
                axeInHand.name = "Hacha(Clone)";
                axeInHand.transform.SetParent(spot.transform, false);
                break;

            case "4":
                axeInHand = Instantiate(prefAxe4, new Vector3(0f, 0f, 0f), Quaternion.identity);
                axeInHand.name = "Hacha(Clone)";
                axeInHand.transform.Rotate(0f, 0f, 0f);
                axeInHand.transform.SetParent(spot.transform, false);
                break;

            case "5":
                axeInHand = Instantiate(prefAxe5, new Vector3(0f, 0f, 0f), Quaternion.identity);
                axeInHand.name = "Hacha(Clone)";
                axeInHand.transform.Rotate(0f, 0f, 0f);
                axeInHand.transform.SetParent(spot.transform, false);
                break;

            case "6":
                axeInHand = Instantiate(prefAxe6, new Vector3(0f, 0f, 0f), Quaternion.identity);
                axeInHand.name = "Hacha(Clone)";
                axeInHand.transform.Rotate(0f, 0f, 0f);
                axeInHand.transform.SetParent(spot.transform, false);
                break;

            case "7":
                axeInHand = Instantiate(prefAxe7, new Vector3(0f, 0f, 0f), Quaternion.identity);
                axeInHand.transform.Rotate(0f, 0f, 0f);
                axeInHand.name = "Hacha(Clone)";
                axeInHand.transform.SetParent(spot.transform, false);
                break;
        }
    }
}
