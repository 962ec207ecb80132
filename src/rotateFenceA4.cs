/*
 * Slides the object sideways by sideMoveSpeed each frame, reversing at x 10 or -8.5; the step is
 * per frame, not per second.
 */
using UnityEngine;

public class rotateFenceA4 : MonoBehaviour {

    public float sideMoveSpeed;

    // Update is called once per frame
    void Update () {
        if (transform.position.x >= 10 || transform.position.x <= -8.5)
            sideMoveSpeed = -sideMoveSpeed;
        transform.position = new Vector3(transform.position.x + sideMoveSpeed, transform.position.y, transform.position.z);
    }
}
