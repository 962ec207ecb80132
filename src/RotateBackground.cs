/*
 * Drifts the object back and forth along the diagonal (2,2), one step every 0.1 s, reversing after
 * 15 steps.
 */
using UnityEngine;

public class RotateBackground : MonoBehaviour {

    Vector3 target = new Vector3(2, 2, 0);
    int i;

	void Start () {
        InvokeRepeating("move", 0f, 0.1f);
    }

    // Update is called once per frame
    void Update () {
  
    }

    void move()
    {
        i++;
        if (i >= 15)
        {
            target = -target;
            i = 0;
        }
        transform.Translate(target * Time.deltaTime);
    }
}
