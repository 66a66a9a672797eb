using UnityEngine;

public class Lanzar : MonoBehaviour
{
    private Vector2 startPos;
    private Vector2 endPos;
    private Vector2 direction;
    private Vector2 comprobar;
    private float touchTimeStart, touchTimeFinish, timeInterval;
    //Posiciones de inicio y final, dirección, y calcular el intervalo de tiempo acto al lanzamiento.

    private Rigidbody rb;
    //Variable del rigidbody

    [SerializeField]
    private float throwForceInXandY = 0.5f;
    //La variable de lanzar, en este caso este punto de separacion, en un vector 3 es la intensidad con la que le damos en función de si mordemos mucho o poco.

    [SerializeField]
    private float throwForceInZ = 100f;
    //Fuerza en dentido z, ponerlo a 100 para que se vea mejor
    private GameObject scripter;
    //Vaariable scripter

    private ControlAxes cAxes;
    // Variable controlaxes


    private GameObject direccion;

    /// <summary>
    /// hijo is tilted according to the throw angle, and hijo2 must have an Animator with a "girar"
    /// bool.
    /// </summary>
    public GameObject hijo, hijo2;

    /// <summary>
    /// While true, no touches are read, so no throw can start.
    /// </summary>
    public bool menuactivo;

    // Bool para el menu

    string empezarUI, soltarUI;

    /// <summary>
    /// Needs a scene object named exactly "Scripter" carrying ControlAxes.
    /// </summary>
    void Start()
    {
      rb = GetComponent<Rigidbody>();
      scripter = GameObject.Find("Scripter");
      cAxes = GameObject.Find("Scripter").GetComponent<ControlAxes>();
    }


    public AudioSource lanzar;

    void Update()
    {
        if(menuactivo == false)
        {

            // Only the first touch is read. Began and Ended are checked separately, so a tap that
            // starts and ends in the same frame still throws.
            if (Input.touchCount > 0)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Began)
                {
                    touchTimeStart = Time.time;
                    startPos = Input.GetTouch(0).position; 
                    //Cuando toco la pantalla, 0 dedos en pantalla toco 0, si toqeu 2 dedos oi toco 1...
                }
            }

            if (Input.touchCount > 0)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Ended)
                {
                    touchTimeFinish = Time.time;
                    timeInterval = touchTimeFinish - touchTimeStart;
                    endPos = Input.GetTouch(0).position;
                    //Lo mismo pero cuando dejo de tocar

                    direction = (startPos - endPos);
                    // A kinematic body ignores AddForce, so it must be released before the force
                    // is applied.
                    rb.isKinematic = false;

                    // direction is start minus end, so an upward swipe has negative y. x is
                    // clamped to -300 to 400. y is only bounded below, which caps upward swipe
                    // length at 1000 pixels.
                    if (direction.x > 400)
                    {
                        direction.x = 400;
                    }

                    else if (direction.x < -300)
                    {
                        direction.x = -300;
                    }


                    if (direction.y < -1000)
                    {
                        direction.y = -1000;
                    }







                    //En vez de sustituir el lanzamiento con un force, le hago un -=force , - para que me inviertan los valores.


                    float auxZ = 500f;
                    double angulo = Mathf.Atan(direction.y / direction.x) * Mathf.Rad2Deg;


                    // The negation turns the force back along the swipe. Example: swiping from
                    // (500,200) to (600,1500) gives direction (-100,-1300), clamped to
                    // (-100,-1000). At 0.5 that is a force of (50, 500, 500).
                    rb.AddForce(-direction.x * throwForceInXandY, -direction.y * throwForceInXandY, auxZ);

                    hijo2.GetComponent<Animator>().SetBool("girar", true);


                    // Atan of y/x gives -90 to 90 degrees and drops the quadrant. In the example
                    // above it is about 84.3, so hijo tilts 10. Angles from -80 to 60 get no tilt.
                    if (angulo < -80)
                    {
                        hijo.transform.Rotate(0, 0, 10);


                    }

                    else if (angulo > 60 && angulo < 70)
                    {
                        hijo.transform.Rotate(0, 0, 30);

                    }

                    else if (angulo >= 70 && angulo < 80)
                    {
                        hijo.transform.Rotate(0, 0, 20);

                    }

                    else if (angulo >= 80 && angulo < 90)
                    {
                        hijo.transform.Rotate(0, 0, 10);
                    }

                    //Al soltar se aplica esta f´rumula y en función de donde muerdes se lanza la hacha.
                    Debug.Log("llegaste");

                    // The next axe is spawned when this one is released, so only the thrown axe is
                    // renamed below.
                    cAxes.GenerarAxe(); //Esta función es para que un hacha se instancie cada vez que suelto la mano, soy un monstruo xo.

                    gameObject.name = "AxeLanzada";


                    lanzar.Play();

                    Destroy(this.gameObject, 10);
                    // Removing just this script stops a thrown axe from reading later swipes. The
                    // object itself goes after 10 seconds.
                    Destroy(this);


                }
            }
        }
    }
}
