using UnityEngine;

/// <summary>
/// Shows the banner for as long as this object is active in the scene.
/// </summary>
public class CargarBanner : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        AdmobController.MostrarBanner();
    }

    private void OnDisable()
    {
        // Hides the banner when the object is disabled or the scene unloads.
        AdmobController.ocultarBanner();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
