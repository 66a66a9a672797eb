/*
 * Builds the level-select grid of sixteen buttons under the Spacer object. Each button reads or
 * seeds its unlock flag in PlayerPrefs, and only unlocked buttons respond to clicks. A click
 * stores the level number under nivel and opens the axe-selection scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelManager : MonoBehaviour
{
    
    Button button;
    public Button buttonPrefab1;
    // Start is called before the first frame update
    void Start()
    {

        FillGrid();

    }

    



    public void Volver()
    {

        SceneManager.LoadScene("Splash");



    }

    void FillGrid()
    {
        GameObject spacer = GameObject.Find("Spacer");

       

        // Levels are numbered 1 to 16 while i runs from 0 to 15.
        for (int i = 0; i < 16; i++)
        {
            button = Instantiate(buttonPrefab1);
            button.transform.SetParent(spacer.transform, false);



        

            LevelButton levelbutton = button.GetComponent<LevelButton>();
            GameObject lockImage = button.transform.Find("LockImage").gameObject;

           
            // level is declared inside the loop, so each listener captures its own copy; for i = 2
            // the button loads level 3 rather than the final loop value.
            int level = i + 1;
            string key = "LP_level-" + level;



            int value = 0;

            // On first run every key is seeded, level 1 as unlocked (1) and the rest as locked
            // (0), and written so later runs read them back.
            if (!PlayerPrefs.HasKey(key))
            {



                if (i == 0)
                {
                    value = 1;
                }





                PlayerPrefs.SetInt(key, value);

            }
            else
            {

                value = PlayerPrefs.GetInt(key);

            }

            button.GetComponentInChildren<Text>().text = level.ToString();

            

            // Locked buttons keep their lock image and get no click listener.
            if (value == 1)
            {

                lockImage.SetActive( false);




                button.onClick.AddListener(delegate { LoadLevel(level); });

            }



        }
    }

    void LoadLevel(int level)
    {

        SceneManager.LoadScene("SeleccionHachaArcade");
        Debug.Log("Cargando");

        // This still runs after LoadScene returns, so the level number is stored for the next
        // scene to read.
        PlayerPrefs.SetInt("nivel", level);

    }
}
