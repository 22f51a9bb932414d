/*
 * Runs timed obstacle phases. While the game is started, Update counts seconds, and once past 30
 * it picks one of two spawn routines at random. The chosen routine calls itself again every 0.6
 * seconds through Invoke and sets the mod1Active preference to 1 until second 35. From 35 to 55
 * each call spawns a row of objects. At 55 it clears the preference, zeroes time and clears
 * modStarted, so the cycle starts over. modStarted stops Update from starting a second chain while
 * one is running.
 */
using UnityEngine;

public class Mod_1_Spawn : MonoBehaviour {
    public Transform mod1Spawner_1, mod1Spawner_2, mod1Spawner_3, mod2Spawner_1, mod2Spawner_2, mod2Spawner_3, mod2Spawner_4;
    public GameObject spike, stone, crystal, crystal2;
    private Vector2 generatePos;
    private Vector2 generatePos2;
    private int posOx;
    /// <summary>
    /// Lane of the previous row. It is kept across phases, so the first row of a later phase also
    /// avoids the last lane of the phase before.
    /// </summary>
    private int lastPosOx;
    private int randomMod;
    private Vector2 newPos;
    /// <summary>
    /// Seconds of started play since the last phase ended. Only the phase routines reset it, when
    /// they reach 55.
    /// </summary>
    public float time;
    /// <summary>
    /// True from the moment a routine is picked until that routine's chain ends at 55.
    /// </summary>
    private bool modStarted;
    
    public MouseManager mm;
    
    private void Start () {
        modStarted = false;
        // PlayerPrefs persists between runs, so this stops a mod1Active value left from an earlier
        // session from carrying into this scene.
        PlayerPrefs.SetInt("mod1Active", 0);
    }
    private void Update () {
        if (mm.startGame == true) {
            time += Time.deltaTime;
        } 
        if (time > 30 && !modStarted) {
            // Integer Range excludes the max, so this gives -6..5, then -15..14 on each re-roll
            // until it is not 0, so a phase always runs.
            // Negative runs Mod1Activate and positive runs Mod2Activate.
            randomMod = Random.Range(-6,6);
            while (randomMod == 0) {
                randomMod = Random.Range(-15, 15);
            }
            if (randomMod < 0) {
                Mod1Activate();
            }
            if (randomMod > 0) {
                Mod2Activate();
            }
            modStarted = true;
        }
    }
    
    /// <summary>
    /// Each call checks the window again, so the Invoke chain ends on the first call at or after
    /// 55. A call that lands while startGame is false does nothing and queues no further call, so
    /// modStarted stays true.
    /// </summary>
    private void Mod1Activate () {
        if (mm.startGame == true) {
            if (time > 30 && time < 55) {
                // From 30 to 35 no objects spawn; the chain only raises the mod1Active flag.
                if (time < 35) {
                    PlayerPrefs.SetInt("mod1Active", 1);
                }
                if (time > 35) {
                    // insideUnitCircle times 3.5 gives an x between -3.5 and 3.5. Only x is used,
                    // so each spawner keeps its y and moves sideways; for example, x 1.2 puts the
                    // spike at (1.2, y).
                    generatePos = Random.insideUnitCircle * 3.5f;
                    mod1Spawner_1.position = new Vector2(generatePos.x, mod1Spawner_1.position.y);
                    generatePos = Random.insideUnitCircle * 3.5f;
                    mod1Spawner_2.position = new Vector2(generatePos.x, mod1Spawner_2.position.y);
                    generatePos = Random.insideUnitCircle * 3.5f;
                    mod1Spawner_3.position = new Vector2(generatePos.x, mod1Spawner_3.position.y);
                    Instantiate(spike, mod1Spawner_1.position, Quaternion.identity);
                    Instantiate(spike, mod1Spawner_2.position, Quaternion.identity);
                    Instantiate(spike, mod1Spawner_3.position, Quaternion.identity);
                    // The crystal appears at spawner 1's spot, together with a spike.
                    Instantiate(crystal, mod1Spawner_1.position, Quaternion.identity);
                }
                // Queued again only while time is below 55, so the 0.6 second spacing gives about
                // 33 rows across the 20 seconds from 35 to 55.
                Invoke("Mod1Activate", 0.6f);
            }
            // Resetting time to 0 makes Update wait another 30 seconds of play, and clearing
            // modStarted lets it pick a routine again.
            if (time >= 55) {
                PlayerPrefs.SetInt("mod1Active", 0);
                time = 0;
                modStarted = false;
            }
        }
    }

    /// <summary>
    /// Same timing and reset as Mod1Activate, but each row fills four fixed lanes: crystal2 goes in
    /// lane posOx and stone in the other three.
    /// </summary>
    private void Mod2Activate () {
        if (mm.startGame == true) {
            if (time > 30 && time < 55) {
                if (time < 35) {
                    PlayerPrefs.SetInt("mod1Active", 1);
                }
                if (time > 35) {
                    // Re-roll until the crystal lane differs from the previous row's. lastPosOx
                    // starts at 0, so the very first row never uses lane 0.
                    posOx = Random.Range(0, 4);
                    while (posOx == lastPosOx) {
                        posOx = Random.Range(0, 4);
                    }
                    if (posOx == 0) {
                        Instantiate(crystal2, mod2Spawner_1.position, Quaternion.identity);
                        Instantiate(stone, mod2Spawner_2.position, Quaternion.identity);
                        Instantiate(stone, mod2Spawner_3.position, Quaternion.identity);
                        Instantiate(stone, mod2Spawner_4.position, Quaternion.identity);
                    }
                    if (posOx == 1) {
                        Instantiate(stone, mod2Spawner_1.position, Quaternion.identity);
                        Instantiate(crystal2, mod2Spawner_2.position, Quaternion.identity);
                        Instantiate(stone, mod2Spawner_3.position, Quaternion.identity);
                        Instantiate(stone, mod2Spawner_4.position, Quaternion.identity);
                    }
                    if (posOx == 2) {
                        Instantiate(stone, mod2Spawner_1.position, Quaternion.identity);
                        Instantiate(stone, mod2Spawner_2.position, Quaternion.identity);
                        Instantiate(crystal2, mod2Spawner_3.position, Quaternion.identity);
                        Instantiate(stone, mod2Spawner_4.position, Quaternion.identity);
                    }
                    if (posOx == 3) {
                        Instantiate(stone, mod2Spawner_1.position, Quaternion.identity);
                        Instantiate(stone, mod2Spawner_2.position, Quaternion.identity);
                        Instantiate(stone, mod2Spawner_3.position, Quaternion.identity);
                        Instantiate(crystal2, mod2Spawner_4.position, Quaternion.identity);
                    }
                    lastPosOx = posOx;
                }
                Invoke("Mod2Activate", 0.6f);
            }
            if (time >= 55) {
                PlayerPrefs.SetInt("mod1Active", 0);
                time = 0;
                modStarted = false;
            }
        }
    }
}
