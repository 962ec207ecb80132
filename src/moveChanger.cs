/*
 * Bobs the changer up and down, one step every 0.2 s, reversing after 15 steps.
 */
using UnityEngine;

public class moveChanger : MonoBehaviour {

    Vector3 target = new Vector3(0, 2, 0);
    int i;

    void Start () {

        InvokeRepeating("move", 0f, 0.2f);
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
