/*
 * Turns hits into ship damage. Each trigger contact from an attack object lowers the health bar
 * image by 0.05, and the new fill then sets how large the fire and smoke effects are drawn. Below
 * 0.05 the ship gets gravity, heavy mass and drag so it sinks, is flagged destroyed, and the
 * manager is paused with its success dialog shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class shipHealth : MonoBehaviour
{
    public GameObject fire;
    public Transform fire1, fire2, smoke;

    public bool shipDestroyed;

    Rigidbody shipRigidbody;
    public GamePlayManager _manager;
    float barScaleX;

    public GameObject shipHealthbarObject;

    // Start is called before the first frame update
    void Start()
    {
        shipRigidbody = GetComponent<Rigidbody>();
        barScaleX = shipHealthbarObject.GetComponent<RectTransform>().localScale.x;
        fire.SetActive(true);
          
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter(Collider cd)
    {
        // Other colliders skip the damage but still fall through to the band checks below, which
        // reapply the current scale.
        if (cd.gameObject.tag == "attack" || cd.gameObject.name == "AttackObject")
        {
            shipHealthbarObject.GetComponent<Image>().fillAmount -= 0.05f;

        }
        if (shipHealthbarObject.GetComponent<Image>().fillAmount > 0.9f)
        {
            noFire();
        }
        // Bands are checked in order without else, so a fill of exactly 0.8 passes this test and
        // the next and ends at scale 10, while exactly 0.9 matches none and keeps the previous
        // scale.
        if (shipHealthbarObject.GetComponent<Image>().fillAmount < 0.9f && shipHealthbarObject.GetComponent<Image>().fillAmount >= 0.8f)
        {
            increaseFire1();
        }
        if (shipHealthbarObject.GetComponent<Image>().fillAmount <= 0.8f && shipHealthbarObject.GetComponent<Image>().fillAmount >= 0.4f)
        {
            increaseFire2();
        }
        if (shipHealthbarObject.GetComponent<Image>().fillAmount <= 0.4f && shipHealthbarObject.GetComponent<Image>().fillAmount > 0.05f)
        {
            increaseFire3();
        }
        // Once the bar is this low, this runs again on every later trigger entry.
        if (shipHealthbarObject.GetComponent<Image>().fillAmount < 0.05f)
        {
     
            destroyShip();
        }

    }
    void increaseFire1()
    {
        fire1.localScale = new Vector3(5, 5, 5);
        fire2.localScale = new Vector3(5, 5, 5);
        smoke.localScale = new Vector3(5, 5, 5);

    }
    void noFire()
    {
        fire1.localScale = new Vector3(0, 0, 0);
        fire2.localScale = new Vector3(0, 0, 0);
        smoke.localScale = new Vector3(0, 0, 0);

    }
    void increaseFire2()
    {
        fire1.localScale = new Vector3(10, 10, 10);
        fire2.localScale = new Vector3(10, 10, 10);
        smoke.localScale = new Vector3(10, 10, 10);
    }
    void increaseFire3()
    {
        fire1.localScale = new Vector3(15, 15, 15);
        fire2.localScale = new Vector3(15, 15, 15);
        smoke.localScale = new Vector3(15, 15, 15);
    }
    void destroyShip()
    {
        shipRigidbody.useGravity = true;
        shipRigidbody.mass = 1000;
        shipRigidbody.drag = 15;
        shipDestroyed = true;

        _manager.GameIsPased = true;
        _manager._SuccessDialouge.SetActive(true);

    }
}
