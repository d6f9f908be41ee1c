using UnityEngine;

/// <summary>
/// Counts the player's laps; a race starts on lap 1.
/// </summary>
public class LapCountManager : MonoBehaviour
{
	public int CurrentLap = 1;
}
