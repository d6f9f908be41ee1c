/*
 * Mirrors this object's active state onto ObjectToEnable: activation follows after DelayTime
 * seconds; deactivation cancels any pending activation and schedules deactivation.
 */
using UnityEngine;

public class EnableOtherObjectOnEnable : MonoBehaviour {

	public GameObject ObjectToEnable;

	public float DelayTime=1;

	private void OnEnable()
	{
		Invoke ("EnObject", DelayTime);
	}



	private void EnObject()
	{
		ObjectToEnable.SetActive (true);
	}


	private void OnDisable()
	{
		CancelInvoke ("EnObject");
		Invoke ("DisObject", 0f);
	}


	void DisObject()
	{
		ObjectToEnable.SetActive (false);
	}

}
