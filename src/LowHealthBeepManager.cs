using UnityEngine;
using UnityEngine.UI;

public class LowHealthBeepManager : MonoBehaviour {

    public AudioSource MyAudio;
    public float MinVolume;
    public float MaxVolume = 1;



    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {


        // Quieted when the saved pause flag is set or time is stopped; checked every frame.
        if ((PlayerPrefs.GetInt("IS_PAUSED", 0) == 0) && (Time.timeScale != 0))
        {


            MyAudio.volume = MaxVolume;

        }
        else
        {

            MyAudio.volume = MinVolume;

        }


        
    }
}
