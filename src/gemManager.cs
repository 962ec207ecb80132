/*
 * Pulses the gem's scale every 0.1 s, reversing every 12 ticks, then from 7 s moves it upward
 * along (0,8), scaled by frame time, every 0.2 s. After 40 move ticks it switches to deathOut,
 * which shrinks it for 11 ticks and destroys it.
 */
using UnityEngine;

public class gemManager : MonoBehaviour {

    private int i;
    private int j;
    private int k;
    public float growFactor = 3;
    bool isMoving;
    Vector3 moveTo = new Vector3(0, 8, 0);

    void Start () {
        InvokeRepeating("zoomInOut", 0f, 0.1f);
        InvokeRepeating("gemForward", 7f, 0.2f);
    }
	
	void zoomInOut()
    {
        if (!isMoving)
        {
            i++;

            // zooming
            if (i >= 12)
            {
                growFactor = -growFactor;
                i = 0;
            }
            transform.localScale += new Vector3(1, 1, 1) * Time.deltaTime * growFactor ;
        }
    }

    void gemForward()
    {
        // Setting isMoving ends the pulse for good once movement starts.
        isMoving = true;
        j++;
        if(j >= 40)
        {
            CancelInvoke("gemForward");
            InvokeRepeating("deathOut", 0f, 0.05f);
        }
        else
            transform.Translate(moveTo * Time.deltaTime);
    }


    void deathOut()
    {
        float shrinkFactor = 2;
        if (k <= 10)
        {
            k++;
            transform.localScale -= new Vector3(1, 1, 1) * Time.deltaTime * shrinkFactor;
        }
        else
            Destroy(this.gameObject);
        }
}
