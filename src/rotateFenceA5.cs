using UnityEngine;

public class rotateFenceA5 : MonoBehaviour {

    public float sideMoveSpeed;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Same as A4, but the right bound is 15, so this fence travels further to the right.
        if (transform.position.x >= 15 || transform.position.x <= -8.5)
            sideMoveSpeed = -sideMoveSpeed;
        transform.position = new Vector3(transform.position.x + sideMoveSpeed, transform.position.y, transform.position.z);
    }
}
