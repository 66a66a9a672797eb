using UnityEngine;

/// <summary>
/// On an axe; on hitting a trigger it counts a hit, spawns particles and removes itself.
/// </summary>
public class Chocar : MonoBehaviour
{       
    Rigidbody rb;
    Vector3 poslocal1;
    Vector3 poslocal2;
    public GameObject particula;
    GameObject scripter;
    ControlAxes cAxes;
    bool chocado;
 
    void Start() //Start called before first frame
    {
        scripter = GameObject.Find("Scripter");
        // Needs an object named "Scripter" carrying ControlAxes in the scene.
        cAxes = GameObject.Find("Scripter").GetComponent<ControlAxes>();
    }

    void OnTriggerEnter(Collider other) //When in contact with Trigger
    {
        // Counts one hit only: the axe is destroyed at the end of the frame, so a second trigger
        // in the same frame still reaches it.
        if (chocado)
        {
            return;
        }
        chocado = true;
        cAxes.Acertar();
        rb = gameObject.GetComponent<Rigidbody>();
        Debug.Log("entered  " + other);
        Destroy(rb);
        // Particles appear one unit above the axe's local position.
        poslocal1 = new Vector3(gameObject.transform.localPosition.x, gameObject.transform.localPosition.y + 1, gameObject.transform.localPosition.z);
        Debug.Log("pos1: " + poslocal1 + "    pos2: " + poslocal2);
        Instantiate(particula, poslocal1, Quaternion.identity);
        Destroy(gameObject);
    }
}
