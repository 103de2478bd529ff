// Stand-in for EVP, a vehicle-physics asset (not its code): only the members the scripts call. The
// truck's speed comes from the velocity the host sets; camera views are a name printed on change.
using UnityEngine;

namespace EVP
{
    public class VehicleController : MonoBehaviour
    {
        /// <summary>
        /// Velocity along the truck's heading, negative when reversing.
        /// </summary>
        public float speed
        {
            get { return Vector3.Dot(GetComponent<Rigidbody>().velocity, transform.forward); }
        }

        /// <summary>
        /// Stops the truck and sets it upright on its heading.
        /// </summary>
        public void ResetVehicle()
        {
            GetComponent<Rigidbody>().velocity = Vector3.zero;
            transform.rotation = Quaternion.Euler(0, transform.rotation.eulerAngles.y, 0);
        }
    }

    public class VehicleCameraController : MonoBehaviour
    {
        public static VehicleCameraController instacne;
        static readonly string[] views = { "smooth follow", "fixed" };
        int view;

        void OnEnable()
        {
            instacne = this;
        }

        public void CamChangeFixed()
        {
            ShowView(1);
        }

        public void CamChangeSmooth()
        {
            ShowView(0);
        }

        public void ChangeCamView()
        {
            ShowView((view + 1) % views.Length);
        }

        /// <summary>
        /// The camera jumps back onto the truck.
        /// </summary>
        public void TargerAftersaveMe()
        {
            transform.position = GameObject.FindWithTag("Player").transform.position;
            print("camera back on the truck");
        }

        void ShowView(int next)
        {
            view = next;
            print("camera view " + views[view]);
        }
    }

    public class VehicleStandardInput : MonoBehaviour
    {
        public static bool TiltControl;
    }
}

// Only imported by DestructVehicle.
namespace UnityStandardAssets.Vehicles.Car
{
}
