using UnityEngine;

// Codigo para que la diana gire en Y 
public class Rotar2 : MonoBehaviour
{
    /// <summary>
    /// One degree per frame around Y, so 30 fps halves the speed seen at 60 fps.
    /// </summary>
    void Update()
    {
        this.gameObject.transform.Rotate(0f, 1f, 0f);
    }
}
