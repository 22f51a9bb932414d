/*
 * Runs a shop screen where stored PlayerPrefs values decide which of ten bubble skins is owned and
 * which is selected. Start reads the "materials" selection and the "bubble_1" to "bubble_9"
 * ownership flags to place galka and remove the price objects of owned skins. Update turns each
 * click into a 2D raycast, then either selects an owned skin or buys an unowned one by deducting
 * "Crystal" and setting its flag. OnGUI draws the current "Crystal" balance on every GUI pass. The
 * shop shares state with other scripts, such as miniBubbleActivate reading "materials", only
 * through these PlayerPrefs keys.
 */
using GoogleMobileAds.Api;
using UnityEngine;

public class ShopScript : MonoBehaviour
{
    /// <summary>
    /// Ten skin objects indexed 0 to 9: entries 0 to 8 are bought with crystals and entry 9 is
    /// free. Clicks are matched against each entry's Rigidbody2D, and all ten indices are read, so
    /// the array needs at least ten elements.
    /// </summary>
    public GameObject[] bubbles;
    private Rigidbody2D rb;

    /// <summary>
    /// Icon drawn beside the balance in OnGUI.
    /// </summary>
    public Texture crystalTex;
    /// <summary>
    /// Style applied to the balance label in OnGUI.
    /// </summary>
    public GUIStyle crystalScoreStyle;
    /// <summary>
    /// Price objects for bubbles 0 to 8 in the same order; an entry is destroyed once its skin is
    /// owned, and nine elements are read.
    /// </summary>
    public GameObject[] prices;
    /// <summary>
    /// Moved onto whichever bubble is currently selected, both on entry and after each tap that
    /// changes the selection.
    /// </summary>
    public GameObject galka;
    // Use this for initialization
    void Start ()
    {

        // A selection code N from 1 to 9 means bubbles[N-1], and 0 means bubbles[9]. Any other
        // stored value leaves galka where the scene placed it.
        if (PlayerPrefs.GetInt("materials") == 1)
        {
            galka.transform.position = bubbles[0].transform.position;
            
        }
        
        if (PlayerPrefs.GetInt("materials") == 2)
        {
            galka.transform.position = bubbles[1].transform.position;
            
        }
        
        if (PlayerPrefs.GetInt("materials") == 3)
        {
            galka.transform.position = bubbles[2].transform.position;
            
        }
        
        if (PlayerPrefs.GetInt("materials") == 4)
        {
            galka.transform.position = bubbles[3].transform.position;
            
        }
        
        if (PlayerPrefs.GetInt("materials") == 5)
        {
            galka.transform.position = bubbles[4].transform.position;
            
        }
        
        if (PlayerPrefs.GetInt("materials") == 6)
        {
            galka.transform.position = bubbles[5].transform.position;
            
        }
        
        if (PlayerPrefs.GetInt("materials") == 7)
        {
            galka.transform.position = bubbles[6].transform.position;
            
        }
        
        if (PlayerPrefs.GetInt("materials") == 8)
        {
            galka.transform.position = bubbles[7].transform.position;
            
        }

        if (PlayerPrefs.GetInt("materials") == 9)
        {
            galka.transform.position = bubbles[8].transform.position;
            
        }
       
        // A first launch lands here because PlayerPrefs.GetInt returns 0 for a key that was never
        // set, which selects the free bubble.
        if (PlayerPrefs.GetInt("materials") == 0)
        {
            galka.transform.position = bubbles[9].transform.position;
            
        }
        
        // A bubble_N flag equal to 1 marks skin N-1 as owned, so its price object is removed on
        // entry; unowned skins read 0 and keep their price shown.
        if (PlayerPrefs.GetInt("bubble_1") == 1)
        {
            Destroy(prices[0]);
        }
        
        if (PlayerPrefs.GetInt("bubble_2") == 1)
        {
            Destroy(prices[1]);
        }
        
        if (PlayerPrefs.GetInt("bubble_3") == 1)
        {
            Destroy(prices[2]);
        }
        
        if (PlayerPrefs.GetInt("bubble_4") == 1)
        {
            Destroy(prices[3]);
        }
        
        if (PlayerPrefs.GetInt("bubble_5") == 1)
        {
            Destroy(prices[4]);
        }
        
        if (PlayerPrefs.GetInt("bubble_6") == 1)
        {
            Destroy(prices[5]);
        }
        
        if (PlayerPrefs.GetInt("bubble_7") == 1)
        {
            Destroy(prices[6]);
        }
         
        if (PlayerPrefs.GetInt("bubble_8") == 1)
        {
            Destroy(prices[7]);
        }
         
        if (PlayerPrefs.GetInt("bubble_9") == 1)
        {
            Destroy(prices[8]);
        }
        
        
        
        
    }
	
	// Update is called once per frame
	void Update () 
    {

        // Only the frame in which the primary button goes down is handled, so holding it does not
        // repeat a purchase.
        if (Input.GetMouseButtonDown(0))
        {
            // The click is converted to world space and cast with a zero direction, which returns
            // the collider lying under that point, if any.
            Vector3 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            Vector2 touchPos = new Vector2(pos.x, pos.y);
            Vector2 v_dir = Vector2.zero;

            var hit = Physics2D.Raycast(touchPos, v_dir);

            if (hit.collider != null)
            {
                
                // A hit counts as a tap on this bubble when the collider's Rigidbody2D is the same
                // component as the bubble's; each block below repeats this test for one index.
                if (hit.collider.GetComponent<Rigidbody2D>()== bubbles[0].GetComponent<Rigidbody2D>())
                {
                     // Owned skin: the tap only changes the selection and moves galka, with no
                     // charge.
                     if (PlayerPrefs.GetInt("bubble_1") == 1)
                     {
                         
                         PlayerPrefs.SetInt("materials", 1);
                         galka.transform.position = bubbles[0].transform.position;
                         
                     }
                    
                     // Unowned skin costing 100: with a balance of 130 the purchase leaves 30,
                     // sets the selection to 1 and sets the flag; with 99 nothing changes, not
                     // even the selection. The flag is read by the branch above before this one
                     // sets it, so each click takes only one of the two branches.
                     if (PlayerPrefs.GetInt("bubble_1") == 0 && PlayerPrefs.GetInt("Crystal")>= 100)
                     {
                         PlayerPrefs.SetInt("materials", 1);
                         // The balance is reread and written back after the check, so a purchase
                         // cannot take it below zero.
                         PlayerPrefs.SetInt("Crystal", PlayerPrefs.GetInt("Crystal") - 100);
                         Destroy(prices[0]);
                         // Setting the flag makes later taps and later Start calls treat this skin
                         // as owned and keeps this branch from charging again.
                         PlayerPrefs.SetInt("bubble_1", 1);
                         
                         galka.transform.position = bubbles[0].transform.position;
                     }
                }
            }

            // Each index has its own null check, so every block tests the same hit; with a
            // distinct Rigidbody2D on each bubble, at most one block matches.
            if (hit.collider != null)
            {
                
                if (hit.collider.GetComponent<Rigidbody2D>()== bubbles[1].GetComponent<Rigidbody2D>())
                {
                    if (PlayerPrefs.GetInt("bubble_2") == 1)
                    {
                        PlayerPrefs.SetInt("materials", 2);
                        galka.transform.position = bubbles[1].transform.position;

                    }
                    

                     if (PlayerPrefs.GetInt("bubble_2") == 0 && PlayerPrefs.GetInt("Crystal") >= 100)
                     {
                         PlayerPrefs.SetInt("materials", 2);
                         PlayerPrefs.SetInt("Crystal", PlayerPrefs.GetInt("Crystal") - 100);
                         Destroy(prices[1]);
                         PlayerPrefs.SetInt("bubble_2", 1);
                                             
                         galka.transform.position = bubbles[1].transform.position;
                     }
                }
            }
            
            if (hit.collider != null)
            {
                
                if (hit.collider.GetComponent<Rigidbody2D>()== bubbles[2].GetComponent<Rigidbody2D>())
                {
                    if (PlayerPrefs.GetInt("bubble_3") == 1)
                    {
                        PlayerPrefs.SetInt("materials", 3);
                        galka.transform.position = bubbles[2].transform.position;

                    }
                    

                     if (PlayerPrefs.GetInt("bubble_3") == 0 && PlayerPrefs.GetInt("Crystal") >= 100)
                     {
                         PlayerPrefs.SetInt("materials", 3);
                         PlayerPrefs.SetInt("Crystal", PlayerPrefs.GetInt("Crystal") - 100);
                         Destroy(prices[2]);
                         PlayerPrefs.SetInt("bubble_3", 1);
                                             
                         galka.transform.position = bubbles[2].transform.position;
                     }
                }
            }
            
            if (hit.collider != null)
            {
                
                if (hit.collider.GetComponent<Rigidbody2D>()== bubbles[3].GetComponent<Rigidbody2D>())
                {
                    if (PlayerPrefs.GetInt("bubble_4") == 1)
                    {
                        PlayerPrefs.SetInt("materials", 4);
                        galka.transform.position = bubbles[3].transform.position;

                    }
                    

                     // Bubbles 3 to 5 cost 250 crystals each; the logic otherwise matches the
                     // 100-crystal skins.
                     if (PlayerPrefs.GetInt("bubble_4") == 0 && PlayerPrefs.GetInt("Crystal") >= 250)
                     {
                         PlayerPrefs.SetInt("materials", 4);
                         PlayerPrefs.SetInt("Crystal", PlayerPrefs.GetInt("Crystal") - 250);
                         Destroy(prices[3]);
                         PlayerPrefs.SetInt("bubble_4", 1);
                                             
                         galka.transform.position = bubbles[3].transform.position;
                     }
                }
            }
            
            if (hit.collider != null)
            {
                
                if (hit.collider.GetComponent<Rigidbody2D>()== bubbles[4].GetComponent<Rigidbody2D>())
                {
                    if (PlayerPrefs.GetInt("bubble_5") == 1)
                    {
                        PlayerPrefs.SetInt("materials", 5);
                        galka.transform.position = bubbles[4].transform.position;

                    }
                    

                     if (PlayerPrefs.GetInt("bubble_5") == 0 && PlayerPrefs.GetInt("Crystal") >= 250)
                     {
                         PlayerPrefs.SetInt("materials", 5);
                         PlayerPrefs.SetInt("Crystal", PlayerPrefs.GetInt("Crystal") - 250);
                         Destroy(prices[4]);
                         PlayerPrefs.SetInt("bubble_5", 1);
                                             
                         galka.transform.position = bubbles[4].transform.position;
                     }
                }
            }
            
            if (hit.collider != null)
            {
                
                if (hit.collider.GetComponent<Rigidbody2D>()== bubbles[5].GetComponent<Rigidbody2D>())
                {
                    if (PlayerPrefs.GetInt("bubble_6") == 1)
                    {
                        PlayerPrefs.SetInt("materials", 6);
                        galka.transform.position = bubbles[5].transform.position;

                    }
                    

                     if (PlayerPrefs.GetInt("bubble_6") == 0 && PlayerPrefs.GetInt("Crystal") >= 250)
                     {
                         PlayerPrefs.SetInt("materials", 6);
                         PlayerPrefs.SetInt("Crystal", PlayerPrefs.GetInt("Crystal") - 250);
                         Destroy(prices[5]);
                         PlayerPrefs.SetInt("bubble_6", 1);
                                             
                         galka.transform.position = bubbles[5].transform.position;
                     }
                }
            }
            
            if (hit.collider != null)
            {
                
                if (hit.collider.GetComponent<Rigidbody2D>()== bubbles[6].GetComponent<Rigidbody2D>())
                {
                    if (PlayerPrefs.GetInt("bubble_7") == 1)
                    {
                        PlayerPrefs.SetInt("materials", 7);
                        galka.transform.position = bubbles[6].transform.position;

                    }
                    

                     // Bubbles 6 to 8 cost 500 crystals each: with 480 crystals the tap does
                     // nothing, and with 600 it leaves 100.
                     if (PlayerPrefs.GetInt("bubble_7") == 0 && PlayerPrefs.GetInt("Crystal") >= 500)
                     {
                         PlayerPrefs.SetInt("materials", 7);
                         PlayerPrefs.SetInt("Crystal", PlayerPrefs.GetInt("Crystal") - 500);
                         Destroy(prices[6]);
                         PlayerPrefs.SetInt("bubble_7", 1);
                                             
                         galka.transform.position = bubbles[6].transform.position;
                     }
                }
            }
            
            if (hit.collider != null)
            {
                
                if (hit.collider.GetComponent<Rigidbody2D>()== bubbles[7].GetComponent<Rigidbody2D>())
                {
                    if (PlayerPrefs.GetInt("bubble_8") == 1)
                    {
                        PlayerPrefs.SetInt("materials", 8);
                        galka.transform.position = bubbles[7].transform.position;

                    }
                    

                     if (PlayerPrefs.GetInt("bubble_8") == 0 && PlayerPrefs.GetInt("Crystal") >= 500)
                     {
                         PlayerPrefs.SetInt("materials", 8);
                         PlayerPrefs.SetInt("Crystal", PlayerPrefs.GetInt("Crystal") - 500);
                         Destroy(prices[7]);
                         PlayerPrefs.SetInt("bubble_8", 1);
                                             
                         galka.transform.position = bubbles[7].transform.position;
                     }
                }
            }
            
            if (hit.collider != null)
            {
                
                if (hit.collider.GetComponent<Rigidbody2D>()== bubbles[8].GetComponent<Rigidbody2D>())
                {
                    if (PlayerPrefs.GetInt("bubble_9") == 1)
                    {
                        PlayerPrefs.SetInt("materials", 9);
                        galka.transform.position = bubbles[8].transform.position;

                    }
                    

                     if (PlayerPrefs.GetInt("bubble_9") == 0 && PlayerPrefs.GetInt("Crystal") >= 500)
                     {
                         PlayerPrefs.SetInt("materials", 9);
                         PlayerPrefs.SetInt("Crystal", PlayerPrefs.GetInt("Crystal") - 500);
                         Destroy(prices[8]);
                         PlayerPrefs.SetInt("bubble_9", 1);
                                             
                         galka.transform.position = bubbles[8].transform.position;
                     }
                }
            }
            
            if (hit.collider != null)
            {
                
                // bubbles[9] has no price or flag, so tapping it selects code 0 for free.
                if (hit.collider.GetComponent<Rigidbody2D>()== bubbles[9].GetComponent<Rigidbody2D>())
                {
                    PlayerPrefs.SetInt("materials", 0);
                    galka.transform.position = bubbles[9].transform.position;
                }
            }
        }

    }

    /// <summary>
    /// Runs on every GUI event, so the label shows a new balance as soon as a purchase writes it to
    /// PlayerPrefs.
    /// </summary>
    private void OnGUI()
    {
        // Icon and label are anchored to the right edge: on a 1080-pixel-wide screen the 64x64
        // icon starts at x 960 and the 30x30 label at x 1050, both at the top.
        GUI.Box(new Rect(Screen.width-120, 0, 64, 64), crystalTex, GUIStyle.none);

        // Concatenating with an empty string turns the integer balance into label text; an unset
        // key shows 0.
        GUI.Label(new Rect(Screen.width - 30, 0, 30, 30), "" + PlayerPrefs.GetInt("Crystal"), crystalScoreStyle);
    }
}
