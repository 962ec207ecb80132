/*
 * Swings the object about Z in 2-degree steps every 0.1 s, reversing when the rotation
 * quaternion's z reaches 0.7, about 89 degrees, or goes negative.
 */
using UnityEngine;

public class RotateFenceC1: MonoBehaviour {

    public float rotateSpeed;
    private float rorateZ;
    private float rotateFactor = 2;

    // Use this for initialization
    void Start () {

        InvokeRepeating("rotateArroundZ", 0f, 0.1f);
    }
	private void rotateArroundZ()
    {
            if (transform.rotation.z >= 0.7f || transform.rotation.z < 0)
                rotateFactor = -rotateFactor;
            rorateZ += rotateFactor;
            transform.rotation = Quaternion.Euler(0f, 0f, rorateZ);
    }
}
