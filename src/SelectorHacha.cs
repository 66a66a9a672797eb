/*
 * Button handlers that show one of seven axe objects at a time: each SelectAxeN activates its own
 * object and deactivates the other six.
 */
using UnityEngine;

public class SelectorHacha : MonoBehaviour
{

  /// <summary>
  /// Seven scene objects, one per selectable axe; every handler writes all seven, so the result
  /// never depends on which one was active before.
  /// </summary>
  public GameObject axe1;
  public GameObject axe2;
  public GameObject axe3;
  public GameObject axe4;
  public GameObject axe5;
  public GameObject axe6;
  public GameObject axe7;


  /// <summary>
  /// If the seven fields reference distinct objects, only the named object is active after any of
  /// these calls; for example, SelectAxe3 leaves axe3 on and axe1, axe2 and axe4 to axe7 off.
  /// </summary>
  public void SelectAxe1()
  {

    axe1.SetActive(true);
    axe2.SetActive(false);
    axe3.SetActive(false);
    axe4.SetActive(false);
    axe5.SetActive(false);
    axe6.SetActive(false);
    axe7.SetActive(false);
  }

  public void SelectAxe2()
  {

    axe1.SetActive(false);
    axe2.SetActive(true);
    axe3.SetActive(false);
    axe4.SetActive(false);
    axe5.SetActive(false);
    axe6.SetActive(false);
    axe7.SetActive(false);
  }


  public void SelectAxe3()
  {

    axe1.SetActive(false);
    axe2.SetActive(false);
    axe3.SetActive(true);
    axe4.SetActive(false);
    axe5.SetActive(false);
    axe6.SetActive(false);
    axe7.SetActive(false);
  }

  public void SelectAxe4()
  {

    axe1.SetActive(false);
    axe2.SetActive(false);
    axe3.SetActive(false);
    axe4.SetActive(true);
    axe5.SetActive(false);
    axe6.SetActive(false);
    axe7.SetActive(false);
  }


  public void SelectAxe5()
  {

    axe1.SetActive(false);
    axe2.SetActive(false);
    axe3.SetActive(false);
    axe4.SetActive(false);
    axe5.SetActive(true);
    axe6.SetActive(false);
    axe7.SetActive(false);
  }


  public void SelectAxe6()
  {

    axe1.SetActive(false);
    axe2.SetActive(false);
    axe3.SetActive(false);
    axe4.SetActive(false);
    axe5.SetActive(false);
    axe6.SetActive(true);
    axe7.SetActive(false);
  }

  public void SelectAxe7()
  {

    axe1.SetActive(false);
    axe2.SetActive(false);
    axe3.SetActive(false);
    axe4.SetActive(false);
    axe5.SetActive(false);
    axe6.SetActive(false);
    axe7.SetActive(true);
  }

  void setAxe()
  {
  }



}
