using UnityEngine;

/// <summary>
/// Asks for an interstitial on scene start; the 60-second rule may silently skip it.
/// </summary>
public class CargarInter : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        AdmobController.cargarInter();
    }
    private void OnDisable()
    {
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
