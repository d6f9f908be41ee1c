/*
 * Spends in-game cash, kept in the TOTAL_CASH preference, on packs that add to the
 * SLOW_PICKUP_NUMBERS and BOOST_PICKUP_NUMBERS preference counters, and lets the player earn cash
 * by watching a rewarded video. Buy picks the pack by its ID string, checks the balance, updates
 * the counters and cash, then asks the scene's Game_Manager_CS to refresh its play screen objects.
 * The "revives" ID goes through PlayRewardedVideo instead, which grants cash from the ad callback
 * and closes the revive dialog. All this state lives in PlayerPrefs, so it persists between
 * sessions.
 */
using UnityEngine;

public class InappPurchases_Multiple : MonoBehaviour
{



    private string status = "NuLL";
    public string publicKey = "//DEVELOPER_PUBLIC_KEY//";

    void Start()
    {
    }

    void OnEnable()
    {
        
    }

    void OnDisable()
    {
        
    }


   
 
    /// <summary>
    /// Each pack has a fixed price and amount. For example, with TOTAL_CASH at 12000, boostpack10
    /// passes the 10000 check, adds 10 boosts and leaves 2000 cash. If the balance is short,
    /// nothing changes and no refresh happens, and an unknown ID does nothing.
    /// </summary>
    public void Buy(string currentID)
    {
        Debug.Log(555);

        if (currentID == "slowmotionspack5")
        {
            if (PlayerPrefs.GetInt("TOTAL_CASH") >= 3000)
            {

                PlayerPrefs.SetInt("SLOW_PICKUP_NUMBERS", PlayerPrefs.GetInt("SLOW_PICKUP_NUMBERS", 0) + 5);
                PlayerPrefs.SetInt("TOTAL_CASH", PlayerPrefs.GetInt("TOTAL_CASH", 0) - 3000);
                FindObjectOfType<Game_Manager_CS>().GetComponent<Game_Manager_CS>().ShowPlayScreenObjects();
            }
            Debug.Log(666);
       }else if (currentID == "boostpack10")
        {
            if (PlayerPrefs.GetInt("TOTAL_CASH") >= 10000)
            {

                PlayerPrefs.SetInt("BOOST_PICKUP_NUMBERS", PlayerPrefs.GetInt("BOOST_PICKUP_NUMBERS", 0) + 10);
                PlayerPrefs.SetInt("TOTAL_CASH", PlayerPrefs.GetInt("TOTAL_CASH", 0) - 10000);
                FindObjectOfType<Game_Manager_CS>().GetComponent<Game_Manager_CS>().ShowPlayScreenObjects();
            }
       }
        else if (currentID == "boostpack25")
        {
            if (PlayerPrefs.GetInt("TOTAL_CASH") >= 20000)
            {

                PlayerPrefs.SetInt("BOOST_PICKUP_NUMBERS", PlayerPrefs.GetInt("BOOST_PICKUP_NUMBERS", 0) + 25);
                PlayerPrefs.SetInt("TOTAL_CASH", PlayerPrefs.GetInt("TOTAL_CASH", 0) - 20000);
                FindObjectOfType<Game_Manager_CS>().GetComponent<Game_Manager_CS>().ShowPlayScreenObjects();
            }
        }
        else if (currentID == "slowmotionspack10")
        {
            if (PlayerPrefs.GetInt("TOTAL_CASH") >= 5000)
            {

                PlayerPrefs.SetInt("SLOW_PICKUP_NUMBERS", PlayerPrefs.GetInt("SLOW_PICKUP_NUMBERS", 0) + 10);
                PlayerPrefs.SetInt("TOTAL_CASH", PlayerPrefs.GetInt("TOTAL_CASH", 0) - 5000);
                FindObjectOfType<Game_Manager_CS>().GetComponent<Game_Manager_CS>().ShowPlayScreenObjects();
            }
        }
        else if (currentID == "slowmotionspack25")
        {
            if (PlayerPrefs.GetInt("TOTAL_CASH") >= 10000)
            {

                PlayerPrefs.SetInt("SLOW_PICKUP_NUMBERS", PlayerPrefs.GetInt("SLOW_PICKUP_NUMBERS", 0) + 25);
                PlayerPrefs.SetInt("TOTAL_CASH", PlayerPrefs.GetInt("TOTAL_CASH", 0) - 10000);
                FindObjectOfType<Game_Manager_CS>().GetComponent<Game_Manager_CS>().ShowPlayScreenObjects();
            }
        }
        else if (currentID == "boostandslowmotionspack")
        {
            // The bundle costs 50000 and adds 30 to both counters in one purchase.
            if (PlayerPrefs.GetInt("TOTAL_CASH", 0) >= 50000)
            {

                PlayerPrefs.SetInt("BOOST_PICKUP_NUMBERS", PlayerPrefs.GetInt("BOOST_PICKUP_NUMBERS", 0) + 30);
                PlayerPrefs.SetInt("SLOW_PICKUP_NUMBERS", PlayerPrefs.GetInt("SLOW_PICKUP_NUMBERS", 0) + 30);
                PlayerPrefs.SetInt("TOTAL_CASH", PlayerPrefs.GetInt("TOTAL_CASH", 0) - 50000);
                FindObjectOfType<Game_Manager_CS>().GetComponent<Game_Manager_CS>().ShowPlayScreenObjects();
            }
        }
        else if (currentID == "revives")
        {
            // Revives cost no cash here; the reward comes from the video callback.
            PlayRewardedVideo();
        }

    }







    void verify()
    {
        status = "Verify function";
    }

    void verification(string data, string signature)
    {

        status = "verificationverification";

    }

    public void PlayRewardedVideo()
    {
        // The delegate handed to ADManager adds 3000 to TOTAL_CASH and then closes the revive
        // dialog; the second argument is passed as null.
        ADManager._instance.showVideo(delegate ()
        {
            PlayerPrefs.SetInt("TOTAL_CASH", PlayerPrefs.GetInt("TOTAL_CASH", 0) + 3000);
            // GameObject.Find returns null when no active object is named ReviveTimeImage, so that
            // object must be active in the scene when the callback runs.
            GameObject.Find("ReviveTimeImage").GetComponent<ReviveCancelManagerCS>().DisableRevInappdialog();
        }, null);
    }



}
