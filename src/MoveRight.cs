/*
 * Keeps global gravity at zero until the game starts. From then on, every frame sets gravity to
 * 0.5 upward and moves this body right at speed 1.
 */
using UnityEngine;

public class MoveRight : MonoBehaviour {
    
    private Rigidbody2D rb;
    
	private void Start () {
        rb = GetComponent<Rigidbody2D>();
	    Physics2D.gravity = new Vector2(0, 0);
    }

    private void Update () {
	    if (FindObjectOfType<MouseManager>().startGame == true) {
	        Physics2D.gravity = new Vector2(0, .5f);
            rb.velocity = new Vector2(1, 0);
	    }
    }
}
