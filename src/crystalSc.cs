/*
 * On collision or trigger contact with a Bubble-tagged object, hides its sprite, adds one to the
 * stored "crystal" count, plays crystalCrash when sound is on, then destroys itself.
 */
using UnityEngine;

public class crystalSc : MonoBehaviour {

public AudioClip crystalCrash;


	void OnCollisionEnter2D(Collision2D coll)
	{
		if(coll.gameObject.tag == "Bubble")
		{
			gameObject.GetComponent<SpriteRenderer>().enabled = false;
			PlayerPrefs.SetInt("crystal", PlayerPrefs.GetInt("crystal") + 1);
			// An even "sound" count, including the unset default of 0, means sound is on.
			if (PlayerPrefs.GetInt("sound") % 2 ==0)
			{
				AudioSource.PlayClipAtPoint(crystalCrash, transform.position);
			}
			Destroy(gameObject);
		}
	}
    void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.gameObject.tag == "Bubble")
        {
            gameObject.GetComponent<SpriteRenderer>().enabled = false;
            PlayerPrefs.SetInt("crystal", PlayerPrefs.GetInt("crystal") + 1);
            if (PlayerPrefs.GetInt("sound") % 2 == 0)
            {
                AudioSource.PlayClipAtPoint(crystalCrash, transform.position);

            }
            Destroy(gameObject);
        }
    }
}
