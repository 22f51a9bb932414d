/*
 * Destroys its own object on entering a Destroyer-tagged trigger.
 */
using UnityEngine;

public class SpikeDestroy : MonoBehaviour {

	


	// Use this for initialization
	void Start () {
	
	}
	
	void OnTriggerEnter2D(Collider2D col) {
		if(col.gameObject.tag == "Destroyer")
		{
			Destroy(gameObject);
		}
	}
	}
