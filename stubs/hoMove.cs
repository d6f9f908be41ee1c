// Stand-in for the path follower that moves a car along its path; the scripts read its speed.
using UnityEngine;

public class hoMove : MonoBehaviour
{
	public float speed;
}
