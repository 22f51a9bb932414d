/*
 * Swaps this object's sprite to monstr_1_2 when a collider tagged Bubble enters its trigger.
 */
using UnityEngine;

public class Monstr_1 : MonoBehaviour {
    public Sprite monstr_1_2;
    
	private void Start () {

    }

    private void OnTriggerEnter2D(Collider2D col) { 
	    if (col.gameObject.tag == "Bubble") {
            GetComponent<SpriteRenderer>().sprite = monstr_1_2;
        }
    }
}
