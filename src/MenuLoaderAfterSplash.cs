/*
 * Loads the scene named SceneName once, LoadingDelay seconds after this object starts.
 */
using UnityEngine;

public class MenuLoaderAfterSplash : MonoBehaviour {
    public string SceneName = "Enter Scene Name Here!" ;
    public float LoadingDelay = 1;
    void Start() {

        Invoke("LM", LoadingDelay);

    }
    
    void LM() {
      Application.LoadLevel(SceneName);
    }

}
