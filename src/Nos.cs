/*
 * Spins a pickup and awards a point when something enters its trigger. It tilts about local x
 * while the angle stays under 30 degrees, then rotates the other way from then on. After a pickup,
 * Bottle is hidden and NosCollected blocks further pickups until 15 seconds have passed.
 */
using UnityEngine;

public class Nos : MonoBehaviour
{
    GameObject Target;

    bool rotateUp;

    bool NosCollected;
    float hiddenTime;
    AudioClip impact;

    AudioSource audio;
    public GameObject Bottle;
    float dist;
    void Start()
    {
        audio = GetComponent<AudioSource>();
        // An AudioClip named "Nos" must sit in a Resources folder, otherwise the cast yields null.
        impact = Resources.Load("Nos") as AudioClip;


    }

    void Update()
    {
        BottleRotation();
    }

    void BottleRotation()
    {
        if (!rotateUp)
        {
            if (transform.localEulerAngles.x < 30 && transform.localEulerAngles.x > -1)
            {
                transform.Rotate(Vector3.right * 100 * Time.deltaTime);
                transform.Rotate(Vector3.up * 100 * Time.deltaTime, Space.World);
            }
            else
            {
                rotateUp = true;
            }

        }
        else
        {

            transform.Rotate(Vector3.left * 100 * Time.deltaTime);
            transform.Rotate(Vector3.back * 100 * Time.deltaTime, Space.World);
        }


        if (NosCollected)
        {
            hiddenTime += Time.deltaTime;
            // Frame times add up, so the bottle returns on the first frame past 15 seconds. The
            // counter is reset for the next pickup.
            if (hiddenTime > 15)
            {
                NosCollected = false;
                Bottle.SetActive(true);
                hiddenTime = 0;
            }
        }
    }




    void OnTriggerEnter()
    {
        if (!NosCollected)
        {


            // This is the same "MyScore" key that Destination raises by 1000 per completed level.
            PlayerPrefs.SetInt("MyScore", PlayerPrefs.GetInt("MyScore") + 1);
            print(PlayerPrefs.GetInt("MyScore"));

            audio.PlayOneShot(impact, 0.7F);

            Bottle.SetActive(false);
            NosCollected = true;
        }
    }
}
