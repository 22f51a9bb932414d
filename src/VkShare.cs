using UnityEngine;

public class VkShare : MonoBehaviour {
    
    // переменные в которые вносится фраза, которая будет отображатся при постинге
    public MouseManager mm;
        public string twitt1 = "Мой рекорд в игре Bubble Dash - ";
        public string twitt2 = " а сколько сможешь набрать ты? https://play.google.com/store/apps/details?id=com.ZalvoBex.BubbleDash";

    // Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        // Отрабатывает уничтожение надписи, если начинается игра
        
        if (mm.startGame && gameObject != null)
        {
            Destroy(gameObject);
        }

        //Обработка нажатия
        if (Input.GetMouseButtonDown(0) && !mm.startGame && gameObject != null)
        {
            Vector3 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            Vector2 touchPos = new Vector2(pos.x, pos.y);
            Vector2 v_dir = Vector2.zero;
            var hit = Physics2D.Raycast(touchPos, v_dir);

            if (hit.collider != null && hit.collider.GetComponent<Rigidbody2D>() == gameObject.GetComponent<Rigidbody2D>() )
            {
                // The message is URL-escaped, as on the Twitter share button, so spaces, Cyrillic
                // text and the link's "?" and "=" stay in the title.
                Application.OpenURL("http://m.vk.com/share.php?url=&title="+ WWW.EscapeURL(twitt1 + PlayerPrefs.GetInt("Record") + twitt2));
            }
        }
    }
}
