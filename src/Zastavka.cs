using UnityEngine;

public class Zastavka : MonoBehaviour {
    
    //Время заставки
    
    private float time;

    // Use this for initialization
    void Start ()
	{
	    
	}
	
	// Update is called once per frame
	void Update () 
    {
	    // Time accumulated since this splash screen started. It is scaled time, so a timeScale of
	    // 0 would stop it.
	    time += Time.deltaTime;

	    // About five seconds after the first frame, the scene changes. The load call repeats every
	    // frame until the scene actually switches.
	    if (time > 5)
	    {
	        // "Level_1" must be in the build settings under exactly this name.
	        Application.LoadLevel("Level_1");
	    }
	}
}
