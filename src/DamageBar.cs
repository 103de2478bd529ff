/*
 * Tracks a vehicle's health as the x scale of a UI bar found by the name "DamageBar", lowering it
 * on hard collisions and ending the game once it falls below 0.2. A shared damagePaused flag is
 * set at Start and after each accepted collision, and ResumeDamage clears it 3 seconds later.
 * Collisions count only while GameManger's gameStop and gameFailed flags are both false. The
 * lowest step sets both flags, and ImproveHealth refills the bar, hides the effects and clears
 * them. The static instance is the most recently enabled component.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using EVP;
using UnityEngine.SceneManagement;

public class DamageBar : MonoBehaviour
{

    AudioSource audio;

    public AudioClip Blast;
    RectTransform DamageBarimg;
    public GameObject[] DamageEffects;

    bool damagePaused;




    public static DamageBar instance;
    void OnEnable()
    {
        instance = this;
    }

    void Start()
    {
        damagePaused = true;

        StartCoroutine(ResumeDamage());
        audio = GetComponent<AudioSource>();

        // The bar object must be active when Start runs, because GameObject.Find skips inactive
        // objects.
        DamageBarimg = GameObject.Find("DamageBar").GetComponent<RectTransform>();
    }

    /// <summary>
    /// Clears damagePaused after 3 seconds. Collisions therefore cost no health for 3 seconds after Start
    /// and for 3 seconds after each accepted hit.
    /// </summary>
    IEnumerator ResumeDamage()
    {
        yield return new WaitForSeconds(3);
        damagePaused = false;

    }

    void Update()
    {

    }
    void OnCollisionEnter(Collision collision)
    {
        if (damagePaused == false && GameManger.gameStop == false && GameManger.gameFailed == false)
        {
            // The pause starts before the speed check, so a slow bump that costs no health still
            // opens a new 3 second grace period.
            damagePaused = true;
            StartCoroutine(ResumeDamage());

            foreach (ContactPoint contact in collision.contacts)
            {
                Debug.DrawRay(contact.point, contact.normal, Color.white);
            }
            if (collision.relativeVelocity.magnitude > 2)
            {

                audio.Play();
                // Each hit takes 0.2 off a full scale of 1. The bar passes through the 0.4 to 0.2
                // warning band, where the first effect shows, before going below 0.2 and failing
                // the game.
                DamageBarimg.localScale = new Vector3(DamageBarimg.localScale.x - 0.2f, 1, 1);
                if (DamageBarimg.localScale.x <= 0.4f && DamageBarimg.localScale.x >= 0.2f)
                {
                    DamageEffects[0].SetActive(true);
                }
                if (DamageBarimg.localScale.x < 0.2f)
                {
                    DamageEffects[1].SetActive(true);
                    DamageBarimg.gameObject.SetActive(false);
                    audio.clip = Blast;
                    audio.Play();
                    GameManger.gameStop = true;
                    GameManger.gameFailed = true;
                }
            }
        }

    }

    public void ImproveHealth()
    {
        DamageEffects[0].SetActive(false);
        DamageEffects[1].SetActive(false);
        DamageBarimg.gameObject.SetActive(true);
        DamageBarimg.localScale = Vector3.one;
        GameManger.gameStop = false;
        GameManger.gameFailed = false;
        // Clearing the pause here lets the next collision count at once.
        damagePaused = false;
    }
}
