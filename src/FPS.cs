using UnityEngine;
using System;

public class FPS : MonoBehaviour
{
    public GameObject fpscounter; 
    //Variable fpscounter, la variable fpscounter ha de ser un gameobject con componente text.



    public float m_refreshTime = 0.5f;
    //Refresco del texto con los FPS, en este caso 0.5f mediomargen para que no se actualice tohooo el rato y se pueda leer.
    private int m_frameCounter;
    private float m_timeCounter;
    private float m_lastFramerate;

  
    private double fpsrounded;

  


    /// <summary>
    /// Frames are averaged over windows of at least m_refreshTime seconds, so the shown number
    /// changes at most about twice a second with the default 0.5.
    /// </summary>
    void Update()
    {
        if (m_timeCounter < m_refreshTime)
        {
            m_timeCounter += Time.deltaTime;
            m_frameCounter++;
            //Esta parte del código lo que hace es cambiar el valor del contador, es decir
            // si tenemos un refresco de 0.5f por ejemplo, hasta que no llegue a 0.5 no se refrescará.

        }

        else
        {
            // The frame that closes a window is not counted. For example, 31 frames over 0.52 s
            // gives 59.62 after rounding to two decimals.
            m_lastFramerate = m_frameCounter / m_timeCounter;
            m_frameCounter = 0;
            m_timeCounter = 0.0f;
            //Estas variables lo que hacen es reseteo, tanto del contador como del tiempo y actualizo la variable lastFramerate con las actualizaciones.

            fpsrounded = Math.Round(m_lastFramerate, 2);

            // fpscounter must carry a UI Text component, or this line throws on every refresh.
            fpscounter.GetComponent<UnityEngine.UI.Text>().text = "" + fpsrounded;


        }


         
    }
}
