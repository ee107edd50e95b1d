using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class Stamina_Health : MonoBehaviour
{
    public Image BreathingBar;
    float a,bx, by;
    bool starting;
    public GamePlayManager _manager;
    public GameObject Controller;
    float bz;
    bool done1 = true;
    bool done = true;
    float barScaleX;

    // Start is called before the first frame update
    void Start()
    {
        barScaleX = BreathingBar.GetComponent < RectTransform>().localScale.x ;
    }

    // Update is called once per frame
    void Update()
    {
        // done1 lets only one drain run at a time. Losing 0.1 every 2 seconds empties a full bar
        // in about 20 seconds.
        if (done1 == true)
        {
            if (GetComponent<FlightScript>().startBreathing == true)
            {
                StartCoroutine(takeBreath());
            }
        }
        if (GetComponent<FlightScript>().startBreathing == false)
        {
            BreathingBar.gameObject.SetActive(false);
            // This is set just before the check, so a refill coroutine starts every frame while
            // surfaced. Each one refills the bar 3 seconds later, unless the shark has dived again.
            starting = true;
            if (starting == true)
            {
                StartCoroutine(resumingEnergy());
            }


        }
        // This is checked every frame, whether diving or not.
        if(BreathingBar.fillAmount < 0.05f)
        {
            _manager.GameIsPased = true;
            _manager._FailDialouge.SetActive(true);
            Controller.SetActive(false);
        }
    }

    IEnumerator takeBreath()
    {
        done1 = false;
        BreathingBar.gameObject.SetActive(true);
        yield return new WaitForSeconds(2);

        BreathingBar.fillAmount -= 0.1f;
        done1 = true;
    }
    IEnumerator resumingEnergy()
    {
        starting = false;
        yield return new WaitForSeconds(3);

        if (GetComponent<FlightScript>().startBreathing == false)
            BreathingBar.fillAmount = 1;
    }
}
