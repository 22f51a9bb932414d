/*
 * Stacks background copies upward in pairs. Start places two, and whenever check becomes true,
 * Update places two more and clears the flag.
 */
using UnityEngine;

public class RightBackGroundSpawn : MonoBehaviour {
    public Transform spawner;
    public GameObject backGround;
    public bool check;
    
    /// <summary>
    /// Y for the next copy. After Start, copies sit at the spawner's first spot and at (6.3, 36),
    /// and the spawner waits at 54.
    /// </summary>
    private float distance = 18;
    
	private void Start () {
        BackGround();
    }

    private void Update () {
	    if (check == true) {
            BackGround();
            check = false;
	    }
    }
    
    private void BackGround () {
        Instantiate(backGround, spawner.transform.position, Quaternion.identity);
        distance += 18;
        spawner.transform.position = new Vector2(6.3f, distance);
        Instantiate(backGround, spawner.transform.position, Quaternion.identity);
        distance += 18;
        spawner.transform.position = new Vector2(6.3f, distance);
    }
}
