using UnityEngine;
/// <summary>
/// Switches the assigned Siren object on once, when the scene starts.
/// </summary>
public class PoliceSiren : MonoBehaviour {
	public GameObject Siren;
	// Use this for initialization
	void Start () {
		Siren.SetActive (true);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
