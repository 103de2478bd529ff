/// <summary>
/// The static flag is shared by every zone; any collider switches the view.
/// </summary>
public class CamChanger : UnityEngine.MonoBehaviour
{
    // Start is called before the first frame update
    public static bool CamChanged = false;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
       
    }

    void OnTriggerEnter(UnityEngine.Collider other)
    {
        EVP.VehicleCameraController.instacne.CamChangeFixed();
        CamChanged = true;
    }

    void OnTriggerStay(UnityEngine.Collider other)
    {
        // Set again on every physics step while any collider stays inside the zone.
        CamChanged = true;
    }

    void OnTriggerExit(UnityEngine.Collider other)
    {
        EVP.VehicleCameraController.instacne.CamChangeSmooth();
        CamChanged = false;
    }
}
