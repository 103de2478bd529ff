/*
 * Deactivates its own GameObject TimeToHide seconds after Start, using a coroutine launched there.
 */
using UnityEngine;
using System.Collections;

public class HideAfterSec : MonoBehaviour
{
    public float TimeToHide;
    void Start()
    {
        StartCoroutine(HideAfterDelay());
    }
    void Update()
    {
    }
    IEnumerator HideAfterDelay()
    {
        yield return new WaitForSeconds(TimeToHide);
        gameObject.SetActive(false);
    }
}
