/*
 * Plays the assigned click AudioSource whenever Click is called.
 */
using UnityEngine;

public class Audio : MonoBehaviour
{    
    public AudioSource click;

    public void Click()
    {
        click.Play();
    }


}
