/*
 * Moves two named child fences sideways on their own speeds, each bouncing between x 10 and -8.5.
 * Start places them 1 and 2.2 units above the parent, offset in x by their speeds.
 */
using UnityEngine;

public class rotateFenceDualA : MonoBehaviour {

    public float sideMoveSpeed1, sideMoveSpeed2;
    Transform t1, t2;
	// Use this for initialization
	void Start () {
        // GetComponentInChildren<Transform>() returns this object's own transform, so Find looks
        // up its direct children by name.
        t1 = GetComponentInChildren<Transform>().Find("plasmaFenceA41");
        t2 = GetComponentInChildren<Transform>().Find("plasmaFenceA42");
        t1.position=new Vector3(transform.position.x + sideMoveSpeed1, transform.position.y+1, transform.position.z);
        t2.position = new Vector3(transform.position.x + sideMoveSpeed2, transform.position.y + 2.2f, transform.position.z);

    }
	
	// Update is called once per frame
	void Update () {
        if (t1.position.x >= 10 || t1.position.x <= -8.5)
            sideMoveSpeed1 = -sideMoveSpeed1;
        t1.position = new Vector3(t1.position.x + sideMoveSpeed1, t1.position.y, t1.position.z);

        if (t2.position.x >= 10 || t2.position.x <= -8.5)
            sideMoveSpeed2 = -sideMoveSpeed2;
        t2.position = new Vector3(t2.position.x + sideMoveSpeed2, t2.position.y, t2.position.z);
    }
}
