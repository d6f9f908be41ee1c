/*
 * Gives a driver model and its helmet one of six materials at random each time the object is
 * enabled, and never repeats the previous pick. ChooseRandomColor reads CurrentColor to know which
 * material is in use: with 0, the starting value, it draws from all six; otherwise it draws one of
 * five slots and maps them in ascending order onto the materials other than the current one. This
 * object's SkinnedMeshRenderer and HelmetRenderer always receive the same material, and
 * CurrentColor is updated to match, so the next call excludes it.
 */
using UnityEngine;

public class DriverColorManagerOpp : MonoBehaviour {

	/// <summary>
	/// Mat1 to Mat6 correspond to CurrentColor values 1 to 6, and each can be picked, so all six
	/// need assigning in the Inspector.
	/// </summary>
	public Material Mat1;
	public Material Mat2;
	public Material Mat3;
	public Material Mat4;
	public Material Mat5;
	public Material Mat6;

	/// <summary>
	/// Must be assigned; every branch that picks a color writes the same material to it as to the
	/// body renderer.
	/// </summary>
	public SkinnedMeshRenderer HelmetRenderer;


	/// <summary>
	/// Holds the number of the material last applied, 1 to 6, or 0 before the first pick; it is not
	/// reset on disable, so re-enabling still avoids the last color.
	/// </summary>
	private int CurrentColor;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Rolls a new color on every activation, including the first, so a driver that is deactivated
	/// and reactivated changes look each time.
	/// </summary>
	void OnEnable()
	{
		ChooseRandomColor ();	
	}

	public void ChooseRandomColor()
	{
		if (CurrentColor == 0) {

						// Random.Range with integers excludes the upper bound, so this yields 1 to
						// 6 and picks the material of the same number.
						switch (Random.Range (1, 7)) {
						case 1:
								// The body material goes on the SkinnedMeshRenderer attached to
								// this same GameObject, which is looked up again on each
								// assignment.
								gameObject.GetComponent<SkinnedMeshRenderer> ().material = Mat1;
								HelmetRenderer.material = Mat1;
			
								CurrentColor = 1;    

								break;
						case 2:
			gameObject.GetComponent<SkinnedMeshRenderer>().material=Mat2; 
			HelmetRenderer.material = Mat2;
			CurrentColor = 2;
								break;
						case 3:
			gameObject.GetComponent<SkinnedMeshRenderer>().material=Mat3;
			HelmetRenderer.material = Mat3;
			CurrentColor = 3;
								break;
						case 4:
			gameObject.GetComponent<SkinnedMeshRenderer>().material=Mat4;
			HelmetRenderer.material = Mat4;
			CurrentColor = 4;
								break;
						case 5:
			gameObject.GetComponent<SkinnedMeshRenderer>().material=Mat5;
			HelmetRenderer.material = Mat5;
			CurrentColor = 5;
								break;
						case 6:
			gameObject.GetComponent<SkinnedMeshRenderer>().material=Mat6;
			HelmetRenderer.material = Mat6;
			CurrentColor = 6;
			break;

						default:

								break;
						}
				} else if (CurrentColor == 1) {

			// Five slots for five remaining materials: with the current color 1, slots 1 to 5 map
			// to Mat2 to Mat6.
			switch (Random.Range (1, 6)) {
			case 1:
				gameObject.GetComponent<SkinnedMeshRenderer> ().material = Mat2;
				HelmetRenderer.material = Mat2;
				
				CurrentColor = 2;    
				
				break;
			case 2:
				gameObject.GetComponent<SkinnedMeshRenderer> ().material = Mat3;
				HelmetRenderer.material = Mat3;
				
				CurrentColor = 3;        
				
				break;
			case 3:
				gameObject.GetComponent<SkinnedMeshRenderer> ().material = Mat4;
				HelmetRenderer.material = Mat4;
				
				CurrentColor = 4;                
				break;
			case 4:
				gameObject.GetComponent<SkinnedMeshRenderer> ().material = Mat5;
				HelmetRenderer.material = Mat5;
				
				CurrentColor = 5;                
				break;
			case 5:
				gameObject.GetComponent<SkinnedMeshRenderer> ().material = Mat6;
				HelmetRenderer.material = Mat6;
				
				CurrentColor = 6;                
				break;
			default:
				
				break;
			}

		} else if (CurrentColor == 2) {

			// With 2 in use, slot 1 still gives Mat1 and slots 2 to 5 shift up by one to Mat3 to
			// Mat6.
			switch (Random.Range (1, 6)) {
			case 1:
				gameObject.GetComponent<SkinnedMeshRenderer> ().material = Mat1;
				HelmetRenderer.material = Mat1;
				
				CurrentColor = 1;    
				
				break;
			case 2:
				gameObject.GetComponent<SkinnedMeshRenderer> ().material = Mat3;
				HelmetRenderer.material = Mat3;
				
				CurrentColor = 3;        
				
				break;
			case 3:
				gameObject.GetComponent<SkinnedMeshRenderer> ().material = Mat4;
				HelmetRenderer.material = Mat4;
				
				CurrentColor = 4;                
				break;
			case 4:
				gameObject.GetComponent<SkinnedMeshRenderer> ().material = Mat5;
				HelmetRenderer.material = Mat5;
				
				CurrentColor = 5;                
				break;
			case 5:
				gameObject.GetComponent<SkinnedMeshRenderer> ().material = Mat6;
				HelmetRenderer.material = Mat6;
				
				CurrentColor = 6;                
				break;
			default:
				
				break;
			}
		}

		else if (CurrentColor == 3) {
						
						// Worked case: current 3 and a roll of 3 skip Mat3 and give Mat4, while a
						// roll of 2 gives Mat2.
						switch (Random.Range (1, 6)) {
						case 1:
								gameObject.GetComponent<SkinnedMeshRenderer> ().material = Mat1;
				HelmetRenderer.material = Mat1;

								CurrentColor = 1;    
				
								break;
						case 2:
								gameObject.GetComponent<SkinnedMeshRenderer> ().material = Mat2;
				HelmetRenderer.material = Mat2;

								CurrentColor = 2;        
				
								break;
						case 3:
								gameObject.GetComponent<SkinnedMeshRenderer> ().material = Mat4;
				HelmetRenderer.material = Mat4;
				
								CurrentColor = 4;                
								break;
						case 4:
								gameObject.GetComponent<SkinnedMeshRenderer> ().material = Mat5;
				HelmetRenderer.material = Mat5;
				
								CurrentColor = 5;                
								break;
						case 5:
								gameObject.GetComponent<SkinnedMeshRenderer> ().material = Mat6;
				HelmetRenderer.material = Mat6;
				
								CurrentColor = 6;                
								break;
						default:
								
								break;
						}
		}

		else if (CurrentColor == 4) {
			
			// Slots below 4 keep their number; slots 4 and 5 become Mat5 and Mat6.
			switch (Random.Range (1, 6)) {
			case 1:
				gameObject.GetComponent<SkinnedMeshRenderer> ().material = Mat1;
				HelmetRenderer.material = Mat1;
				
				CurrentColor = 1;    
				
				break;
			case 2:
				gameObject.GetComponent<SkinnedMeshRenderer> ().material = Mat2;
				HelmetRenderer.material = Mat2;
				
				CurrentColor = 2;        
				
				break;
			case 3:
				gameObject.GetComponent<SkinnedMeshRenderer> ().material = Mat3;
				HelmetRenderer.material = Mat3;
				
				CurrentColor = 3;                
				break;
			case 4:
				gameObject.GetComponent<SkinnedMeshRenderer> ().material = Mat5;
				HelmetRenderer.material = Mat5;
				
				CurrentColor = 5;                
				break;
			case 5:
				gameObject.GetComponent<SkinnedMeshRenderer> ().material = Mat6;
				HelmetRenderer.material = Mat6;
				
				CurrentColor = 6;                
				break;
			default:
				
				break;
			}
		}
		
		else if (CurrentColor == 5) {
			
			// Only slot 5 shifts here, to Mat6, leaving Mat5 out.
			switch (Random.Range (1, 6)) {
			case 1:
				gameObject.GetComponent<SkinnedMeshRenderer> ().material = Mat1;
				HelmetRenderer.material = Mat1;
				
				CurrentColor = 1;    
				
				break;
			case 2:
				gameObject.GetComponent<SkinnedMeshRenderer> ().material = Mat2;
				HelmetRenderer.material = Mat2;
				
				CurrentColor = 2;        
				
				break;
			case 3:
				gameObject.GetComponent<SkinnedMeshRenderer> ().material = Mat3;
				HelmetRenderer.material = Mat3;
				
				CurrentColor = 3;                
				break;
			case 4:
				gameObject.GetComponent<SkinnedMeshRenderer> ().material = Mat4;
				HelmetRenderer.material = Mat4;
				
				CurrentColor = 4;                
				break;
			case 5:
				gameObject.GetComponent<SkinnedMeshRenderer> ().material = Mat6;
				HelmetRenderer.material = Mat6;
				
				CurrentColor = 6;                
				break;
			default:
				
				break;
			}
		}
		
		else if (CurrentColor == 6) {
			
			// With the last material in use no shift is needed: slots 1 to 5 map straight to Mat1
			// to Mat5.
			switch (Random.Range (1, 6)) {
			case 1:
				gameObject.GetComponent<SkinnedMeshRenderer> ().material = Mat1;
				HelmetRenderer.material = Mat1;
				
				CurrentColor = 1;    
				
				break;
			case 2:
				gameObject.GetComponent<SkinnedMeshRenderer> ().material = Mat2;
				HelmetRenderer.material = Mat2;
				
				CurrentColor = 2;        
				
				break;
			case 3:
				gameObject.GetComponent<SkinnedMeshRenderer> ().material = Mat3;
				HelmetRenderer.material = Mat3;
				
				CurrentColor = 3;                
				break;
			case 4:
				gameObject.GetComponent<SkinnedMeshRenderer> ().material = Mat4;
				HelmetRenderer.material = Mat4;
				
				CurrentColor = 4;                
				break;
			case 5:
				gameObject.GetComponent<SkinnedMeshRenderer> ().material = Mat5;
				HelmetRenderer.material = Mat5;
				
				CurrentColor = 5;                
				break;
			default:
				
				break;
			}
		}
	}
}
