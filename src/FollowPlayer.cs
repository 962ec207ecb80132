using UnityEngine;

/// <summary>
/// A camera-style follower that only ever moves up.
/// </summary>
public class FollowPlayer : MonoBehaviour {
	
	public Transform player;



	// Use this for initialization
	void Start () {
		
	}

	
	// Update is called once per frame
	void Update () {
		
		if (player!=null) {
			// It never moves down when the player falls, and x and z stay fixed.
			if (player.position.y>transform.position.y) {
				transform.position=new Vector3(transform.position.x,player.position.y,transform.position.z);
			}

		}

	}
}
