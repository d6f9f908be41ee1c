using UnityEngine;

/// <summary>
/// Scales the start size of the dust particles with the player's path speed.
/// </summary>
public class DustIntensityManager : MonoBehaviour {
	
	public ParticleSystem PS;

	public hoMove PlayerHomove;


	void Start () {
		PS=gameObject.GetComponent<ParticleSystem>();
	}
	
	// Update is called once per frame
	void Update () {
		// Capped at 2, which is where speed/50 reaches at speed 100, so the size is continuous at
		// the cap; speed 50 gives 1.
		if( PlayerHomove.speed>100  )
		{
			PS.startSize=2;
		} 
		else
		{

			PS.startSize= (PlayerHomove.speed/50) ;

		}
	}
}
