// Stand-in for the weapon system: fires the current weapon and says which one it fired.
using UnityEngine;

public class WeaponController : MonoBehaviour
{
	public int CurrentWeapon;

	public void LaunchWeapon()
	{
		Debug.Log("Weapon " + CurrentWeapon + " fired");
	}
}
