using UnityEngine;

// Código para que la diana gire en Z 
public class Rotar : MonoBehaviour
{
    /// <summary>
    /// One degree per frame, so the spin speed follows frame rate: 60 fps gives 60 degrees per
    /// second.
    /// </summary>
    void Update()
    {
        this.gameObject.transform.Rotate(0f, 0f, 1f);


    }
}
