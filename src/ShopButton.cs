/*
 * A title-screen shop button that destroys itself once MouseManager reports the game has started,
 * and before that loads the "Shop" scene when a click or tap lands on its own collider.
 */
using UnityEngine;

public class ShopButton : MonoBehaviour {
    public MouseManager mm;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if (mm.startGame)
        {
            if (this.gameObject != null)
            {
                Destroy(this.gameObject);
            }
        }
	    if(Input.GetMouseButtonDown(0) && !mm.startGame && this.gameObject != null)
        {
            Vector3 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);

            Vector2 touchPos = new Vector2(pos.x, pos.y);

            // A ray with zero direction finds only the collider under the pointer, and comparing
            // Rigidbody2D components checks whether that collider belongs to this object.
            RaycastHit2D hit = Physics2D.Raycast(touchPos, Vector2.zero);
            if(hit.collider != null && hit.collider.GetComponent<Rigidbody2D>() == this.gameObject.GetComponent<Rigidbody2D>())
            {
                Application.LoadLevel("Shop");
            }
        }
	}
}
