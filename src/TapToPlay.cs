using UnityEngine;

/// <summary>
/// Sits on the "tap to play" sprite, which ScoreManager shows on the menu and hides in play. No
/// script calls its members, so it has none.
/// </summary>
public class TapToPlay : MonoBehaviour {
    
}
