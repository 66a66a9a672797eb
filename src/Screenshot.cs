/*
 * Pressing space saves a PNG of the screen to the persistent data folder, named by the current
 * time.
 */
using UnityEngine;

public class Screenshot : MonoBehaviour
{
    void Update()
    {
        if(Input.GetKeyDown("space"))
        {
            string path;
            string screenshotName;

            path = Application.persistentDataPath + "/";
            // hh is a 12-hour clock with no AM/PM marker, so 14:05:09 gives 02_05_09.
            screenshotName = System.DateTime.Now.ToString("hh_mm_ss");
            path = path + screenshotName + ".png";


            ScreenCapture.CaptureScreenshot(path);
            Debug.Log(path);
            Debug.Log(Application.persistentDataPath);
        }
    }
}
