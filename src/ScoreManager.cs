/*
 * Counts a score of one point per second of play, stores the best score and moves collected
 * crystals into a lasting total in PlayerPrefs, and draws the HUD and the end-of-run panel. Update
 * reads MouseManager's start flag and DestroyManager's loss flag and sets stopGame, and OnGUI uses
 * that flag to switch from the running score to the retry panel.
 */
using UnityEngine;

public class ScoreManager : MonoBehaviour {

    /// <summary>
    /// Seconds counted toward the next point; it is set back to 0 when a point is given, so any
    /// time past 1 is lost.
    /// </summary>
    private float time;
    private int Score;
    /// <summary>
    /// Seconds since the loss was detected.
    /// </summary>
    public float time2;
    public GUIStyle styleBox;
    public GUIStyle styleBox2;
    public GUIStyle styleButton;
    public bool stopGame;
    public Texture retryBut, scoreBut;

    public GUIStyle menuButStyle;
   
    public GameObject bubbleDash;
    public MouseManager mouseManager;
    public DestroyManager destroyManager;
    public TapToPlay taptoPlay;

    public Texture crystalTex;
    public GUIStyle crystalScoreStyle, crystalScoreStyle2, crystalScoreStyle3;

    private bool menuBut;

    void Start()
    {
        // Lowercase "crystal" holds this run's crystals and is cleared on every scene load;
        // "Crystal" holds the total kept across runs, since PlayerPrefs keys are case-sensitive.
        PlayerPrefs.SetInt("crystal", 0);
        Time.timeScale = 1;
    }

	void Update () {
        if (mouseManager.startGame)
        {
            Time.timeScale = 1;
            time += Time.deltaTime;
        }

        // Example: with 0.02 s frames, time reaches 1 after 50 frames, Score goes up by 1 and
        // counting starts again.
        if (this.time >= 1 && !destroyManager.hasLost)
        {
            Score++;
            time = 0;
        }

        if (Score > PlayerPrefs.GetInt("Record"))
        {
            PlayerPrefs.SetInt("Record", Score);
        }

        if (destroyManager.hasLost)
        {
            this.stopGame = true;
            this.time2 += Time.deltaTime;
            
            // Play continues for three seconds after the loss before time is frozen.
            if (this.time2 >= 3f)
            {
                Time.timeScale = 0;
            }
        }

      

        if(stopGame)
        {
            // Setting "crystal" back to 0 means later frames add the run's crystals to the total
            // only once.
            if(PlayerPrefs.GetInt("crystal") != 0)
            {
                PlayerPrefs.SetInt("Crystal", PlayerPrefs.GetInt("Crystal") + PlayerPrefs.GetInt("crystal"));
                PlayerPrefs.SetInt("crystal", 0);
            }
          
        }

        // If the game has stopped and startGame is false, neither branch runs and the sprites keep
        // their current state.
        if (!mouseManager.startGame && !stopGame)
        {
            bubbleDash.GetComponent<SpriteRenderer>().enabled = true;
            taptoPlay.GetComponent<SpriteRenderer>().enabled = true;
        }
        else if (mouseManager.startGame)
        {
            bubbleDash.GetComponent<SpriteRenderer>().enabled = false;
            taptoPlay.GetComponent<SpriteRenderer>().enabled = false;
        }
	}

    void OnGUI()
    {
        GUI.Box(new Rect(Screen.width - 120, 0, 64, 64), crystalTex, GUIStyle.none);
            GUI.Label(new Rect(Screen.width - 30, 0, 30, 30), "" + PlayerPrefs.GetInt("crystal"), this.crystalScoreStyle);

            
        
        if (this.mouseManager.startGame)
        {

            GUI.Box(new Rect(Screen.width / 2 - 10, 0, 100, 20), "" + this.Score, this.styleBox);

        }

        if (this.stopGame)
        {
          
            // Reloading the scene runs Start again, which clears the run's crystal count.
            if (GUI.Button(new Rect(Screen.width / 2 - 75, Screen.height / 2, 150, 150), this.retryBut, this.styleButton))
            {
                Application.LoadLevel(Application.loadedLevel);
            }

            GUI.Box(new Rect(Screen.width / 2 - 100, Screen.height / 2 - 150, 200, 200), this.scoreBut, this.styleButton);

            GUI.Box(new Rect(Screen.width / 2 - 10, Screen.height / 2 - 125, 20, 20), "" + this.Score, this.styleBox);

            GUI.Box(new Rect(Screen.width / 2 - 10, Screen.height / 2 - 60, 20, 20), "" + PlayerPrefs.GetInt("Record"), this.styleBox);


            GUI.Box(new Rect(Screen.width / 2, Screen.height / 2, 64, 64), crystalTex, this.crystalScoreStyle3);
            // Shows the total crystal count kept across runs.
            GUI.Label(new Rect(Screen.width / 2, Screen.height / 2, 30, 30), "" + PlayerPrefs.GetInt("Crystal"), this.crystalScoreStyle2);
        }
        
     
    }
}
