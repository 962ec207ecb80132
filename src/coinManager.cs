/*
 * Animates a collectible: its scale pulses every 0.1 s, with growth reversing every 8 ticks, and
 * after a random 1 to 4 seconds it shrinks over 11 ticks and is destroyed. Contact with PlasmaMain
 * stops the pulse.
 */
using UnityEngine;

public class coinManager : MonoBehaviour {

    private int i;
    public float growFactor = 1;
    bool isCollided;
    bool isDying;
    int j;
    public Rigidbody2D rb;
    void Start()
    {
        InvokeRepeating("zoomInOut", 0f, 0.1f);
        Invoke("autoDestroy", Random.Range(1.0f, 4.0f));
    }
	
	void zoomInOut()
    {
        if (!isCollided && !isDying)
        {
            i++;

            // zooming
            if (i >= 8)
            {
                growFactor = -growFactor;
                i = 0;
            }
            transform.localScale += new Vector3(1, 1, 1) * Time.deltaTime * growFactor ;
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "PlasmaMain")
            isCollided = true;
    }

    void autoDestroy()
    {
        isDying = true;
        // Zeroing growFactor and setting isDying stop the pulse, so only deathOut changes the
        // scale from here on.
        growFactor = 0;
        InvokeRepeating("deathOut", 0f, 0.05f);
    }


    void deathOut()
    {
        float shrinkFactor = 2;
        // j runs from 0 to 10, giving 11 shrink steps before destruction.
        if (j <= 10)
        {
            j++;
            transform.localScale -= new Vector3(1, 1, 1) * Time.deltaTime * shrinkFactor;
        }
        else
            Destroy(this.gameObject);
        }
}
