/*
 * Holds only data: a star sprite and an array of star objects, with no methods.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelButton : MonoBehaviour
{

    public Sprite star;
    public GameObject[] stars;

}
