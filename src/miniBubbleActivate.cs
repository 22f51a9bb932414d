using UnityEngine;

public class miniBubbleActivate : MonoBehaviour {

    //Обращения к другим модулям
    
    public MouseManager mouseManager;
    public ScoreManager scoreManager;
    
    //Материалы из которых будет состоять минирезиньки
    
    public Material[] bubbles;
    // Use this for initialization
    
    void Start () {
        //Выключаем эмиссию в начале экрана, чтобы она не излучала резинки вначале
        
        gameObject.GetComponent<ParticleSystem>().enableEmission = false;

        // Unlike the shop, here the saved value indexes the array directly: value n uses
        // bubbles[n], and 0 uses bubbles[0]. So this array needs ten materials, ordered by saved
        // value, not by shop slot.
        switch (PlayerPrefs.GetInt("materials"))
        {
            case 1:
                gameObject.GetComponent<ParticleSystemRenderer>().sharedMaterial = bubbles[1];
                break;
            case 2:
                gameObject.GetComponent<ParticleSystemRenderer>().sharedMaterial = bubbles[2];
                break;
            case 3:
                gameObject.GetComponent<ParticleSystemRenderer>().sharedMaterial = bubbles[3];
                break;
            case 4:
                gameObject.GetComponent<ParticleSystemRenderer>().sharedMaterial = bubbles[4];
                break;
            case 5:
                gameObject.GetComponent<ParticleSystemRenderer>().sharedMaterial = bubbles[5];
                break;
            case 6:
                gameObject.GetComponent<ParticleSystemRenderer>().sharedMaterial = bubbles[6];
                break;
            case 7:
                gameObject.GetComponent<ParticleSystemRenderer>().sharedMaterial = bubbles[7];
                break;
            case 8:
                gameObject.GetComponent<ParticleSystemRenderer>().sharedMaterial = bubbles[8];
                break;
            case 9:
                gameObject.GetComponent<ParticleSystemRenderer>().sharedMaterial = bubbles[9];
                break;
        }
        
        // 0 has no case in the switch, so it is handled here. A missing key also reads as 0, which
        // gives the default material. Values above 9 change nothing and keep the renderer's
        // existing material.
        if (PlayerPrefs.GetInt("materials")== 0)
        {
            gameObject.GetComponent<ParticleSystemRenderer>().sharedMaterial = bubbles[0];
        }
       
    }
	
	// Update is called once per frame
	void Update ()
    {
        // Запускаем эмиссию если заранее выполняются все условия: начало игры, конец игры

        if (mouseManager.startGame && !scoreManager.stopGame)
        {
             // Emission is set on every frame while playing. It starts off in Start, so no
             // particles appear before the game begins.
             gameObject.GetComponent<ParticleSystem>().enableEmission = true;
        }
        
        // если игра закончилась - уничтожаем объект
        
        else if(scoreManager.stopGame)
        {
            // When stopGame is set, the emitter is destroyed even if startGame is false, and this
            // check wins over the emission branch.
            Destroy(gameObject);
        }
	}
}
