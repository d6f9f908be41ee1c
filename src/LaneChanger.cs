using UnityEngine;

/// <summary>
/// Moves the car between lanes; LaneChangeAnimSpeedManager raises its speed lap by lap.
/// </summary>
public class LaneChanger : MonoBehaviour
{
	public float LaneChangingSpeed;
}
