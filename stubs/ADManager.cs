// Stand-in for the ad service: says which ad it shows; a rewarded video counts as watched to its end.
using System;
using UnityEngine;

public class ADManager : MonoBehaviour
{
	public static ADManager _instance;

	void Awake()
	{
		_instance = this;
	}

	public void showInsert()
	{
		Debug.Log("Interstitial ad shown");
	}

	public void showVideo(Action onRewarded, Action onFailed)
	{
		Debug.Log("Rewarded video shown");
		onRewarded();
	}
}
