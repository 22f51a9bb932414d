using UnityEngine;

/// <summary>
/// Sits on the bubble: a contact, trigger or collision, with an object tagged "Destroyer" ends the
/// round and bursts the bubble. MouseManager and ScoreManager read hasLost.
/// </summary>
public class DestroyManager : MonoBehaviour {
    public bool hasLost;

    void OnTriggerEnter2D(Collider2D col) {
        if (col.gameObject.tag == "Destroyer") {
            Lose();
        }
    }

    void OnCollisionEnter2D(Collision2D coll) {
        if (coll.gameObject.tag == "Destroyer") {
            Lose();
        }
    }

    void Lose() {
        hasLost = true;
        Destroy(gameObject);
    }
}
