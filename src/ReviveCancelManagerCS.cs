using UnityEngine;

/// <summary>
/// Holds the revive screen's shop dialog and closes it once a revive is paid for.
/// </summary>
public class ReviveCancelManagerCS : MonoBehaviour
{
	public GameObject RevInappDialog;

	public void DisableRevInappdialog()
	{
		RevInappDialog.SetActive(false);
	}
}
