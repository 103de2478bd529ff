/*
 * Fails the game on any trigger entry by setting GameManger's gameStop and gameFailed flags and
 * playing the attached sound. ConstructVehicle clears both flags, and the static instance is the
 * most recently enabled component.
 */
using UnityEngine;
using UnityStandardAssets.Vehicles.Car;
using EVP;

namespace EVP
{
    public class DestructVehicle : MonoBehaviour
    {
        GameObject FireEffect;
        AudioSource audio;
        public static DestructVehicle instance;
        void OnEnable()
        {
            instance = this;
        }


        void Start()
        {
            audio = GetComponent<AudioSource>();
        }


        void Update()
        {
        }

        void OnTriggerEnter(Collider Other)
        {
            GameManger.gameStop = true;
            GameManger.gameFailed = true;

            audio.Play();
        }

        public void ConstructVehicle()
        {
            GameManger.gameStop = false;
            GameManger.gameFailed = false;
        }
    }

}
