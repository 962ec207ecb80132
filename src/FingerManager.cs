using UnityEngine;

/// <summary>
/// Pulses the scale of this object by repeatedly flipping the growth direction.
/// </summary>
public class FingerManager : MonoBehaviour {

	int i = 0;
	public float growFactor = 1.0f;
	// Use this for initialization
	void Start () {

		// Runs every 0.1 s. Five calls make one half-cycle of 0.5 s.
		InvokeRepeating ("zoomInOut", 0.0f, 0.1f);
	
	}
	
	void zoomInOut () {

		if (++this.i >= 5) {
			growFactor = -growFactor;
			//Revert the counter to zero.
			i = 0;
		}
		// The step is scaled by the frame's deltaTime, so the pulse size varies with frame rate.
		transform.localScale += new Vector3(1f,1f,1f)*Time.deltaTime*growFactor;
	}
}
