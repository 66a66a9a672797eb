/*
 * On any trigger entry, plays the hit sound and destroys itself plus doble and triple.
 */
using UnityEngine;

public class Destruido : MonoBehaviour
{
    public GameObject doble, triple;
    public AudioSource golpeo;

    private void OnTriggerEnter(Collider other)
    {
        golpeo.Play();
        Destroy(doble);
        Destroy(triple);
        Destroy(this.gameObject);
    }


}
