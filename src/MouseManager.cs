/*
 * Starts a round on a tap that misses the menu buttons, plays a start sound once, keeps the camera
 * over the bubble during play, and shows ads. Other scripts read startGame to know that play has
 * begun, and destroyManager.hasLost turns it off again.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using GoogleMobileAds.Api;

public class MouseManager : MonoBehaviour
{   
    /// <summary>
    /// Static, so it survives scene loads. Start lowers it by 1 and shows a Unity Ads ad when it
    /// reaches 0; counting down from 7, the seventh Start shows one and resets it to 7.
    /// </summary>
    public static int counterForAds = counterReset;
    
    private const int counterReset = 7;

    public GameObject bubble;
    public bool startGame = false;
    private int startAu;
    public AudioClip bubbleStart;
    public float gravityScale;
    private float time;
    private Rigidbody2D rb;
    private BannerView bannerAd;
    public DestroyManager destroyManager;
    public Transform targetBubble, targetCamera;
    public BubbleEasyMove bem;
    
    public GameObject soundButton, shopButton, exitButton, twitterShare, vkShare;
    
    private void Awake () {
    }

    private void Start() {
        counterForAds -= 1;
        if (counterForAds <= 0) {
            Advertisement.Show();
            resetCounter();
        }
        RequestBanner();
    }

    void Update () {
        if (Input.GetMouseButtonDown(0) && startGame == false) {
            Vector3 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            Vector2 touchPos = new Vector2(pos.x, pos.y);
            Vector2 touchDir = Vector2.zero;
            // A zero direction makes the raycast test only the tapped point.
            RaycastHit2D hit  = Physics2D.Raycast(touchPos, touchDir);
            if (startGame == false) {
                // Taps on the share, sound, shop or exit buttons do not start the game. With
                // soundButton gone, no tap starts it. A tap on no collider starts it too.
                if (soundButton != null) {
                    if (hit.collider == null || hit.collider.GetComponent<Rigidbody2D>() != vkShare.GetComponent<Rigidbody2D>() && hit.collider.GetComponent<Rigidbody2D>() != soundButton.GetComponent<Rigidbody2D>() && hit.collider.GetComponent<Rigidbody2D>() != shopButton.GetComponent<Rigidbody2D>() && hit.collider.GetComponent<Rigidbody2D>() != exitButton.GetComponent<Rigidbody2D>() && hit.collider.GetComponent<Rigidbody2D>() != twitterShare.GetComponent<Rigidbody2D>())
                    startGame = true;
                }
            }
        }
        // startAu stays above 0 after the first play, so the clip sounds once per scene. It plays
        // only when the stored sound value is even, and an unset key reads as 0.
        if (startGame == true && startAu == 0 && PlayerPrefs.GetInt("sound") % 2 == 0) {
            AudioSource.PlayClipAtPoint(bubbleStart, transform.position);
            startAu += 1;
        }
        if (destroyManager.hasLost == true) {
            startGame = false;
        }
    }

    public static void resetCounter() {
        counterForAds = counterReset;
    }
    
    void LateUpdate () {
        if (targetBubble != null && destroyManager.hasLost == false) {
            // Keeps x at 0 and sits 3.5 units above the bubble; a z of -10 keeps the camera in
            // front of the 2D scene.
            targetCamera.transform.position = new Vector3(0, targetBubble.transform.position.y + 3.5f, -10);
        } else if (targetBubble == null || destroyManager.hasLost == true) {
            // After a loss, or once the bubble is gone, the camera stays where it is.
            targetCamera.transform.position = new Vector3(targetCamera.position.x, targetCamera.position.y, -10);
        }
    }

    void RequestBanner() {
        string adUnitID = "YOUR_AD_UNIT_ID";
        bannerAd = new BannerView(adUnitID, AdSize.Banner, AdPosition.Bottom);
        AdRequest request = new AdRequest.Builder().Build();
        bannerAd.LoadAd(request);
    }

    // Each load makes a new banner, so this scene's banner goes with it.
    void OnDestroy() {
        bannerAd.Destroy();
    }
}
