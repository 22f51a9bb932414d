using UnityEngine;
/// <summary>
/// модуль отвечает за кнопку, которая делает твит
/// и поделиться результатом с друзьями
/// </summary>
public class TwitterShare : MonoBehaviour {

    public MouseManager mm; 
    /// <summary>
    /// The text is sent as the intent's "text" query parameter. The message includes the best score
    /// from "Record", and the score reads 0 if none is saved.
    /// </summary>
    public string addres = "https://twitter.com/intent/tweet";
    public string twitt1 = "Мой рекорд в игре Bubble Dash- ";
    public string twitt2 = " а сколько сможешь набрать ты? https://play.google.com/store/apps/details?id=com.ZalvoBex.BubbleDash";
    

    void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
        // Уничтожает объекты в игре 
        
        if (mm.startGame && gameObject != null)
        {
            Destroy(gameObject);
        }

        //Обработка нажатия кнопки
        
        if (Input.GetMouseButtonDown(0) && !mm.startGame && gameObject != null)
        {
            Vector3 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            Vector2 touchPos = new Vector2(pos.x, pos.y);
            Vector2 v_dir = Vector2.zero;
            var hit = Physics2D.Raycast(touchPos, v_dir);

            if (hit.collider != null && hit.collider.GetComponent<Rigidbody2D>() == gameObject.GetComponent<Rigidbody2D>() )
            {
                  // The whole message is URL-escaped, so the Cyrillic text, spaces and the
                  // embedded store link survive as one parameter.
                  Application.OpenURL(addres + "?text=" + WWW.EscapeURL(twitt1 + PlayerPrefs.GetInt("Record")+twitt2));
            }
        }
    }
}
