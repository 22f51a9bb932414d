/*
 * Shows and toggles a sound button from the parity of the stored "sound" counter, and removes the
 * button once mm.startGame is set.
 */
using UnityEngine;

public class SoundScript : MonoBehaviour {
    public MouseManager mm;
    public Sprite onSound;
    public Sprite offSound;
    // Use this for initialization
    void Start()
    {
        // Odd counts mean off and even counts mean on; an unset key reads 0, so sound starts on.
        // crystalSc checks the same parity before playing its clip.
        if (PlayerPrefs.GetInt("sound") % 2 != 0)
        {
            gameObject.GetComponent<SpriteRenderer>().sprite = offSound;

        }
       
        if (PlayerPrefs.GetInt("sound") % 2 == 0)
        {
            gameObject.GetComponent<SpriteRenderer>().sprite = onSound;

        }
    }

    // Update is called once per frame
    void Update()
    {
        
        // Уничтожает объекты в игре 
        
        if(mm.startGame && gameObject != null)
        {
            // The button is destroyed once the game starts, so later taps never reach the toggle.
            Destroy(gameObject);
        }
        
        // Связанно с нажатием на объекты
        
        if (Input.GetMouseButtonDown(0) && !mm.startGame && gameObject != null)
        {
            Vector3 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            Vector2 touchPos = new Vector2(pos.x, pos.y);
            Vector2 v_dir = Vector2.zero;
            var hit = Physics2D.Raycast(touchPos, v_dir);

            if (hit.collider != null && hit.collider.GetComponent<Rigidbody2D>() == gameObject.GetComponent<Rigidbody2D>() )
            {
                 // Toggling increments the counter and only its parity is read: 3 becomes 4, and
                 // the sprite switches back to onSound.
                 PlayerPrefs.SetInt("sound", PlayerPrefs.GetInt("sound") + 1);
                
                if (PlayerPrefs.GetInt("sound") % 2 != 0)
                {
                    gameObject.GetComponent<SpriteRenderer>().sprite = offSound;

                }
               
                if (PlayerPrefs.GetInt("sound") % 2 == 0)
                {
                    gameObject.GetComponent<SpriteRenderer>().sprite = onSound;

                }
                
            }
        }


    }
}
