using UnityEngine;

/// <summary>
/// No behaviour. It can be attached to objects without side effects.
/// </summary>
public class StoneCrash : MonoBehaviour {
	

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
