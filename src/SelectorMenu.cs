/*
 * Handles the axe-selection scene: it either goes back to the level menu, or stores the chosen axe
 * and starts play.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SelectorMenu : MonoBehaviour
{
  public void Volver()
  {
    SceneManager.LoadScene("MenuArcade");
  }

  public void Comenzar1()
  {

    // The stored strings "1" to "7" must match the cases in ControlNivel.SpawnHacha; any other
    // value there spawns no axe.
    PlayerPrefs.SetString("Axe", "1");
    // The level number stored earlier under nivel is left as is, so the play scene reads both
    // keys.
    SceneManager.LoadScene("EscenarioAxe");
  }

  public void Comenzar2()
  {

    PlayerPrefs.SetString("Axe", "2");
    SceneManager.LoadScene("EscenarioAxe");
  }

  public void Comenzar3()
  {

    PlayerPrefs.SetString("Axe", "3");
    SceneManager.LoadScene("EscenarioAxe");
  }

  public void Comenzar4()
  {

    PlayerPrefs.SetString("Axe", "4");
    SceneManager.LoadScene("EscenarioAxe");
  }

  public void Comenzar5()
  {

    PlayerPrefs.SetString("Axe", "5");
    SceneManager.LoadScene("EscenarioAxe");
  }

  public void Comenzar6()
  {

    PlayerPrefs.SetString("Axe", "6");
    SceneManager.LoadScene("EscenarioAxe");
  }

  public void Comenzar7()
  {

    PlayerPrefs.SetString("Axe", "7");
    SceneManager.LoadScene("EscenarioAxe");
  }



}
