using UnityEngine;

/// <summary>
/// Sits on the bubble; MouseManager holds it as bem. No script calls its members, so it has none.
/// </summary>
public class BubbleEasyMove : MonoBehaviour {
    
}
