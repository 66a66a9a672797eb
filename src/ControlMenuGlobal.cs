/*
 * Button handlers that each load one scene by name: VolverSplash loads Splash and LanzarGo loads
 * MenuArcade.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ControlMenuGlobal : MonoBehaviour
{
    public void VolverSplash()
    {

        SceneManager.LoadScene("Splash");



    }

    public void LanzarGo()
    {

        SceneManager.LoadScene("MenuArcade");


    }

}
