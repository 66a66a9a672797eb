/*
 * Sets up a play session from two PlayerPrefs values: the chosen axe under Axe and the level
 * number under nivel. Start reads both values. SpawnHacha then instantiates the matching axe
 * prefab and parents it to spot. ActualizaObjetivos instantiates one of four scene prefabs plus
 * that level's target prefab, and writes axeDisponibles and numObj into the ControlAxes component
 * on the same GameObject. Values outside the handled ranges fall through to empty default
 * branches, so nothing is created for them.
 */
using UnityEngine;

public class ControlNivel : MonoBehaviour
{
    /// <summary>
    /// Axe prefabs chosen by the stored string: prefAxe1 is used for "1" and so on, up to prefAxe7
    /// for "7".
    /// </summary>
    public GameObject prefAxe1;
    public GameObject prefAxe2;
    public GameObject prefAxe3;
    public GameObject prefAxe4;
    public GameObject prefAxe5;
    public GameObject prefAxe6;
    public GameObject prefAxe7;

    /// <summary>
    /// One prefab per level, prefDianaN for level N from 1 to 16; each is instantiated at the world
    /// origin alongside that level's scene.
    /// </summary>
    public GameObject prefDiana1;
    public GameObject prefDiana2;
    public GameObject prefDiana3;
    public GameObject prefDiana4;
    public GameObject prefDiana5;
    public GameObject prefDiana6;
    public GameObject prefDiana7;
    public GameObject prefDiana8;
    public GameObject prefDiana9;
    public GameObject prefDiana10;
    public GameObject prefDiana11;
    public GameObject prefDiana12;
    public GameObject prefDiana13;
    public GameObject prefDiana14;
    public GameObject prefDiana15;
    public GameObject prefDiana16;
    /// <summary>
    /// Instance created by SpawnHacha; it stays null when the stored axe string matches no case.
    /// </summary>
    GameObject axeInHand;
    /// <summary>
    /// Parent for the spawned axe, whose local position and rotation end up zero relative to it.
    /// </summary>
    public GameObject spot;
    /// <summary>
    /// Level read in Start; the handled values are 1 to 16.
    /// </summary>
    int nivelActual;
    /// <summary>
    /// Scene prefabs, each shared by four consecutive levels: escena1 for levels 1 to 4, escena2
    /// for 5 to 8, escena3 for 9 to 12 and escena4 for 13 to 16.
    /// </summary>
    public GameObject escena1;
    public GameObject escena2;
    public GameObject escena3;
    public GameObject escena4;
    /// <summary>
    /// Instances created by ActualizaObjetivos; both stay null for an unhandled level.
    /// </summary>
    GameObject escena;
    GameObject objetosescena;

    string hachaselec;

   
    void Start()
    {
        // A missing key, or any string other than "1" to "7", reaches the default case of
        // SpawnHacha, so no axe is created.
        hachaselec = PlayerPrefs.GetString("Axe");

        // The default of 0 matches no case in ActualizaObjetivos, so nothing is instantiated and
        // ControlAxes keeps whatever values it already had.
        nivelActual = PlayerPrefs.GetInt("nivel", 0);
        SpawnHacha();
        ActualizaObjetivos(nivelActual);
        Debug.Log(hachaselec);
    }

    /// <summary>
    /// Picks the axe prefab from hachaselec. All seven cases run the same steps with a different
    /// prefab, so adding an axe means a new field and a new case here, plus a matching string in
    /// SelectorMenu.
    /// </summary>
    void SpawnHacha()
    {
        switch (hachaselec)
        {
            case "1":

                axeInHand = Instantiate(prefAxe1, new Vector3(0 , 0 , 0 ), Quaternion.identity); 
                axeInHand.transform.Rotate(0, 0, 0);
                // Every case gives the instance this same name, so the name marks the held axe
                // without revealing which prefab it came from.
                axeInHand.name = ("Hacha(Clone)");


                // With worldPositionStays false, the world values set by Instantiate become local
                // values. Position (0,0,0) and identity rotation now place the axe exactly at spot
                // and aligned with it, and it moves with spot afterwards.
                axeInHand.transform.SetParent(spot.transform, false);

                break;

            case "2":

                axeInHand = Instantiate(prefAxe2, new Vector3(0 , 0 , 0 ), Quaternion.identity); 
                axeInHand.transform.Rotate(0, 0, 0);
                axeInHand.name = ("Hacha(Clone)");


                axeInHand.transform.SetParent(spot.transform, false);

                break;

            case "3":

                axeInHand = Instantiate(prefAxe3, new Vector3(0 , 0 , 0 ), Quaternion.identity); 
                axeInHand.transform.Rotate(0, 0, 0);
                axeInHand.name = ("Hacha(Clone)");


                axeInHand.transform.SetParent(spot.transform, false);

                break;

           case "4":

                axeInHand = Instantiate(prefAxe4, new Vector3(0 , 0 , 0 ), Quaternion.identity);
                axeInHand.name = ("Hacha(Clone)");
                axeInHand.transform.Rotate(0, 0, 0); 
                

                axeInHand.transform.SetParent(spot.transform, false);

                break;

           case "5":

                axeInHand = Instantiate(prefAxe5, new Vector3(0 , 0 , 0 ), Quaternion.identity);
                axeInHand.name = ("Hacha(Clone)"); 
                axeInHand.transform.Rotate(0, 0, 0);
                axeInHand.transform.SetParent(spot.transform, false);

                break;

           case "6":

                axeInHand = Instantiate(prefAxe6, new Vector3(0 , 0 , 0 ), Quaternion.identity); 
                axeInHand.name = ("Hacha(Clone)");
                axeInHand.transform.Rotate(0, 0, 0);
                axeInHand.transform.SetParent(spot.transform, false);

                break;

           case "7":

                axeInHand = Instantiate(prefAxe7, new Vector3(0 , 0 , 0 ), Quaternion.identity);
                axeInHand.transform.Rotate(0, 0, 0);   
                axeInHand.name = ("Hacha(Clone)");


                axeInHand.transform.SetParent(spot.transform, false);

                break;

            // An unmatched string leaves axeInHand null and spot without a new child.
            default:

                break; 


        }
    }

    /// <summary>
    /// Maps a level number to its scene prefab, its target prefab and two ControlAxes values. The
    /// axe count drops by tier: 25 for levels 1 to 4, 20 for 5 to 8, 10 for 9 to 12 and 5 for 13 to
    /// 16. numObj varies per level between 2 and 5.
    /// </summary>
    void ActualizaObjetivos(int i)
    {
        switch (i)
        {
            case 1:
                escena = Instantiate(escena1, new Vector3(0 , 0 , 0), Quaternion.identity); 
                objetosescena = Instantiate(prefDiana1, new Vector3(0 , 0 , 0 ), Quaternion.identity); 
                // Needs a ControlAxes component on this same GameObject; GetComponent is looked up
                // again for every assignment.
                this.gameObject.GetComponent<ControlAxes>().axeDisponibles = 25;
                this.gameObject.GetComponent<ControlAxes>().numObj = 2;
                break;

            case 2:
                escena = Instantiate(escena1, new Vector3(0 , 0 , 0), Quaternion.identity); 
                objetosescena = Instantiate(prefDiana2, new Vector3(0 , 0 , 0 ), Quaternion.identity); 
                this.gameObject.GetComponent<ControlAxes>().axeDisponibles = 25;
                this.gameObject.GetComponent<ControlAxes>().numObj = 2;
                break;

            case 3:
                escena = Instantiate(escena1, new Vector3(0 , 0 , 0), Quaternion.identity); 
                objetosescena = Instantiate(prefDiana3, new Vector3(0 , 0 , 0 ), Quaternion.identity); 
                this.gameObject.GetComponent<ControlAxes>().axeDisponibles = 25;
                this.gameObject.GetComponent<ControlAxes>().numObj = 2;
                break;

            case 4:
                escena = Instantiate(escena1, new Vector3(0 , 0 , 0), Quaternion.identity); 
                objetosescena = Instantiate(prefDiana4, new Vector3(0 , 0 , 0 ), Quaternion.identity); 
                this.gameObject.GetComponent<ControlAxes>().axeDisponibles = 25;
                this.gameObject.GetComponent<ControlAxes>().numObj = 2;
                break;

            // Levels 5 and 8 set numObj to 3 while levels 6 and 7 set it to 2, so numObj does not
            // follow the tier.
            case 5:
                escena = Instantiate(escena2, new Vector3(0 , 0 , 0), Quaternion.identity); 
                objetosescena = Instantiate(prefDiana5, new Vector3(0 , 0 , 0 ), Quaternion.identity); 
                this.gameObject.GetComponent<ControlAxes>().axeDisponibles = 20;
                this.gameObject.GetComponent<ControlAxes>().numObj = 3;
                break;

            case 6:
                escena = Instantiate(escena2, new Vector3(0 , 0 , 0), Quaternion.identity); 
                objetosescena = Instantiate(prefDiana6, new Vector3(0 , 0 , 0 ), Quaternion.identity); 
                this.gameObject.GetComponent<ControlAxes>().axeDisponibles = 20;
                this.gameObject.GetComponent<ControlAxes>().numObj = 2;
                break;

            case 7:
                escena = Instantiate(escena2, new Vector3(0 , 0 , 0), Quaternion.identity); 
                objetosescena = Instantiate(prefDiana7, new Vector3(0 , 0 , 0 ), Quaternion.identity); 
                this.gameObject.GetComponent<ControlAxes>().axeDisponibles = 20;
                this.gameObject.GetComponent<ControlAxes>().numObj = 2;
                break;

            case 8:
                escena = Instantiate(escena2, new Vector3(0 , 0 , 0), Quaternion.identity); 
                objetosescena = Instantiate(prefDiana8, new Vector3(0 , 0 , 0 ), Quaternion.identity); 
                this.gameObject.GetComponent<ControlAxes>().axeDisponibles = 20;
                this.gameObject.GetComponent<ControlAxes>().numObj = 3;
                break;

            case 9:
                escena = Instantiate(escena3, new Vector3(0 , 0 , 0), Quaternion.identity); 
                objetosescena = Instantiate(prefDiana9, new Vector3(0 , 0 , 0 ), Quaternion.identity); 
                this.gameObject.GetComponent<ControlAxes>().axeDisponibles = 10;
                this.gameObject.GetComponent<ControlAxes>().numObj = 2;
                break;

            case 10:
                escena = Instantiate(escena3, new Vector3(0 , 0 , 0), Quaternion.identity); 
                objetosescena = Instantiate(prefDiana10, new Vector3(0 , 0 , 0 ), Quaternion.identity); 
                this.gameObject.GetComponent<ControlAxes>().axeDisponibles = 10;
                this.gameObject.GetComponent<ControlAxes>().numObj = 2;
                break;

            case 11:
                escena = Instantiate(escena3, new Vector3(0 , 0 , 0), Quaternion.identity); 
                objetosescena = Instantiate(prefDiana11, new Vector3(0 , 0 , 0 ), Quaternion.identity); 
                this.gameObject.GetComponent<ControlAxes>().axeDisponibles = 10;
                this.gameObject.GetComponent<ControlAxes>().numObj = 3;
                break;

            case 12:
                escena = Instantiate(escena3, new Vector3(0 , 0 , 0), Quaternion.identity); 
                objetosescena = Instantiate(prefDiana12, new Vector3(0 , 0 , 0 ), Quaternion.identity); 
                this.gameObject.GetComponent<ControlAxes>().axeDisponibles = 10;
                // Level 12 has the largest numObj in its tier, 5, against 2, 2 and 3 for levels 9
                // to 11.
                this.gameObject.GetComponent<ControlAxes>().numObj = 5;
                break;

            case 13:
                // Last tier: from this level on, each level gets only 5 axes.
                escena = Instantiate(escena4, new Vector3(0 , 0 , 0), Quaternion.identity); 
                objetosescena = Instantiate(prefDiana13, new Vector3(0 , 0 , 0 ), Quaternion.identity); 
                this.gameObject.GetComponent<ControlAxes>().axeDisponibles = 5;
                this.gameObject.GetComponent<ControlAxes>().numObj = 3;
                break;

            case 14:
                escena = Instantiate(escena4, new Vector3(0 , 0 , 0), Quaternion.identity); 
                objetosescena = Instantiate(prefDiana14, new Vector3(0 , 0 , 0 ), Quaternion.identity); 
                this.gameObject.GetComponent<ControlAxes>().axeDisponibles = 5;
                this.gameObject.GetComponent<ControlAxes>().numObj = 4;
                break;

            case 15:
                escena = Instantiate(escena4, new Vector3(0 , 0 , 0), Quaternion.identity); 
                objetosescena = Instantiate(prefDiana15, new Vector3(0 , 0 , 0 ), Quaternion.identity); 
                this.gameObject.GetComponent<ControlAxes>().axeDisponibles = 5;
                this.gameObject.GetComponent<ControlAxes>().numObj = 4;
                break;

            case 16:
                escena = Instantiate(escena4, new Vector3(0 , 0 , 0), Quaternion.identity); 
                objetosescena = Instantiate(prefDiana16, new Vector3(0 , 0 , 0 ), Quaternion.identity); 
                this.gameObject.GetComponent<ControlAxes>().axeDisponibles = 5;
                this.gameObject.GetComponent<ControlAxes>().numObj = 5;
                break;



            // Levels below 1 or above 16, including the default of 0, create nothing here.
            default:
                break;
        }

    }
}
