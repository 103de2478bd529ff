/*
 * Unlocks a level button when PlayerPrefs stores 1 under the object's name; otherwise it disables
 * the Button.
 */
using UnityEngine;
using UnityEngine.UI;
public class LockUnLock : MonoBehaviour
{

    void Start()
    {
        if (PlayerPrefs.GetInt(this.name) == 1)
        {
            transform.FindChild("Lock").GetComponent<Image>().enabled = false;

        }
        else {

            transform.GetComponent<Button>().enabled = false;
        }
       
    }
    void Update()
    {
    }
}
