/*
 * Runs the player ball for one play session: taps or the Jump button launch it upward, and trigger
 * contacts with tagged objects award points, recolour the ball, spawn the next fence and changer,
 * or end the run. A fence counts as passed only when the touched part's tag equals the ball's
 * current colour name, and each pass places one changer, whose pickup builds the next fence and
 * picks a new colour. Every frame the points feed a static stage value and the nine-digit score
 * text. On death the ball is hidden, and one second later the run's counters go to PlayerPrefs and
 * the next scene is chosen.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using GoogleMobileAds.Api;

public class PlasmaController : MonoBehaviour {

    /// <summary>
    /// Kinds of scoring event; rewardPoints maps each to a point value, and Jump has no case, so it
    /// adds nothing.
    /// </summary>
    enum Reward { Jump, ConsumeChanger, GoldCoin, Gem, PassFence, PassFenceDual, PassFenceRotate };
    public enum Stage { Stage1, Stage2, Stage3, Stage4, Stage5, Stage6 };


    private Rigidbody2D rb;
    public float jumpForce = 10f;
    /// <summary>
    /// Colour name compared against collider tags to decide whether touching a fence part is a pass
    /// or a death.
    /// </summary>
    public string currentColor;
    /// <summary>
    /// Starts at 2 so setRandomColor, which never repeats the previous index, cannot pick Blue
    /// first.
    /// </summary>
    private int currentColorIndex = 2; // Blue 
    public SpriteRenderer sr;
    public Color colorGreen;
    public Color colorRed;
    public Color colorBlue;
    public Color colorPink;
    public Color colorYellow;
    public GameObject changer;
    /// <summary>
    /// Fence ahead of the ball, built when a changer is consumed and destroyed once it is passed.
    /// </summary>
    private GameObject fence;
    /// <summary>
    /// Copy of the last passed fence, kept on screen until the next changer is picked up.
    /// </summary>
    private GameObject fenceOld;
    public GameObject goldCoin;
    public GameObject gem;
    int points;
    int fenceCount;
    int jumpCount;
    int goldCoinCount;
    int gemCount;
    public Text txtPoints;
    /// <summary>
    /// Static, so its value outlives a scene reload; Start resets it to Stage1.
    /// </summary>
    public static Stage stage;
    public Level.Id currentLevelId;


    /// <summary>
    /// Set on touching a matching part of a dual fence; FixedUpdate then waits for the ball to rise
    /// past it before scoring.
    /// </summary>
    bool dual;
    /// <summary>
    /// Allows one changer per fence: putChanger sets it and consuming a changer clears it.
    /// </summary>
    bool changerPlaced;
    /// <summary>
    /// Keeps several colliders of one fence from counting the same pass more than once.
    /// </summary>
    bool fencePassActionsTaken;
    public GameObject deathParticle;
    public bool deathEffectOn;
    public AudioClip pass;
    public AudioClip explosion;
    public AudioClip getFortune;

    /// <summary>
    /// Seconds without a jump before the run ends; Update applies it only after the first fence is
    /// passed.
    /// </summary>
    private float timeOut = 5f; //timer if the ball dont jump fo this time
    bool isHighestScore;
    float timer; // curent time
    float posYGoldCoin;


    void Start()
    {
        stage = PlasmaController.Stage.Stage1;
        // With no saved "Level" key the run starts at Level1; deathAndQuickStat writes this key.
        if (PlayerPrefs.HasKey("Level"))
        {
            currentLevelId = (Level.Id)PlayerPrefs.GetInt("Level");
        }
        else
        {
            currentLevelId = Level.Id.Level1;
        }
        rb = GetComponent<Rigidbody2D>();
        setRandomColor();
        RequestBannerAds();
    }

    // Update is called once per frame
    void Update()
    {
        // Timer for move auto down and destroy if player does not jump
        timer += Time.deltaTime;
        // The fenceCount test means there is no timeout before the first pass; once it fires,
        // deathEffect runs every frame but acts only once.
        if (timer > timeOut && fenceCount>0)
            deathEffect();
        else
        {
            // for diffirent platform
            if (Input.GetButtonDown("Jump") || Input.GetMouseButtonDown(0))
            {
                rb.velocity = Vector2.up * jumpForce;
                jumpCount++;
                rewardPoints(Reward.Jump); 
                timer = 0; // reset the timer
            }
            // D9 pads to nine digits, so 250 points shows as 000000250.
            txtPoints.text = points.ToString("D9");
            assignStage();
        }
		// Exit Game
		if(Input.GetKeyDown(KeyCode.Escape)) {
			SceneManager.LoadScene ("Menu");
		}
     
    }


    private void FixedUpdate()
    {
       //For dual fence Control
        if (dual)
        {
            // The pass counts once the ball is 3.5 units above the fence origin; the new changer
            // goes 5 units above it.
            if (this.transform.position.y >= fence.transform.position.y + 3.5f)
            {
                putChanger(fence.transform.position.y + 5);
                if (fence != null)
                {
                    Destroy(fence);
                    fenceCount++;
                }
                rewardPoints(Reward.PassFenceDual);
                dual = false;
            }
        }
    }

    void RequestBannerAds()
    {
        string adUnitId = "YOUR_BANNER_AD_UNIT_ID";
        BannerView bv = new BannerView(adUnitId, AdSize.Banner, AdPosition.Bottom);
        AdRequest request = new AdRequest.Builder().Build();
        bv.LoadAd(request);
        bv.Show();
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        // Tags are tested in order and the first match wins; the touched object's y anchors where
        // a new fence or changer is placed.
        var yCollision = collision.gameObject.transform.position.y;
        // Touching the base gives a fixed upward bounce of 4 instead of ending the run.
        if (collision.gameObject.tag == "Base")
            rb.velocity = Vector2.up * 4;
        else if (collision.gameObject.tag == "GoldCoin" )
        {
            goldCoinCount++;
            Destroy(collision.gameObject);
            AudioSource.PlayClipAtPoint(getFortune, transform.position);
            rewardPoints(Reward.GoldCoin);
        }
        else if (collision.gameObject.tag == "Gem")
        {
            gemCount++;
            Destroy(collision.gameObject);
            AudioSource.PlayClipAtPoint(getFortune, transform.position);
            rewardPoints(Reward.Gem);
        }
        else if (collision.gameObject.tag == "Changer" )
        {
            // A fence is built only when none is pending, 3 units above the changer, and this also
            // lets fencePassActions score the new fence.
            if (fence == null)
            {
                fence = FenceManager.buildNextFence(yCollision + 3);
                fencePassActionsTaken = false;
            }
            // Removes the copy left by the previous pass now that the ball has reached the
            // changer.
            if (fenceOld != null)
                Destroy(fenceOld);
            setRandomColor();
            Destroy(collision.gameObject);
            // Lets the next fence pass place a new changer.
            changerPlaced = false;
            AudioSource.PlayClipAtPoint(pass, transform.position);
            rewardPoints(Reward.ConsumeChanger);
        }
        else if (collision.gameObject.transform.root.tag == "Dual" && collision.gameObject.tag == currentColor)
            dual = true;
		else if (collision.gameObject.tag == currentColor || collision.gameObject.tag == "C1Collider") 
        {
            // A matching colour part, or a C1Collider whatever the colour, counts as a pass; the
            // changer goes 3 units above the touched object.
            putChanger(yCollision+ 3);
            if (fence != null)
            {
                // The fence is copied before being destroyed so it stays on screen, except after a
                // C1Collider pass, which removes it outright.
                if (collision.gameObject.tag != "C1Collider")
                    fenceOld = Instantiate(fence);
                Destroy(fence);
            }
            fencePassActions();
        }
        else if (collision.gameObject.tag != currentColor) 
			deathEffect ();
       
    }

    private void fencePassActions()
    {
        // Cleared when the next fence is built in the Changer branch, so each fence scores at most
        // once.
        if (!fencePassActionsTaken)
        {
            fenceCount++;
            AudioSource.PlayClipAtPoint(pass, transform.position);
            rewardPoints(Reward.PassFence);
            fencePassActionsTaken = true;
        }
    }

    private void setRandomColor()
    {
        int randNum;
        do
        {
            // The int overload excludes the upper bound, giving 0 to 4; the loop rejects the
            // current index so the colour always changes.
            randNum = UnityEngine.Random.Range(0, 5);
        } while (currentColorIndex == randNum);

        currentColorIndex = randNum;
        // The index sets both the tag-matching name and the sprite tint, and the two must stay in
        // step.
        switch (randNum)
        {
            case 0:
                currentColor = "Green";
                sr.color = colorGreen;
                break;
            case 1:
                currentColor = "Red";
                sr.color = colorRed;
                break;
            case 2:
                currentColor = "Blue";
                sr.color = colorBlue;
                break;
            case 3:
                currentColor = "Pink";
                sr.color = colorPink;
                break;
            case 4:
                currentColor = "Yellow";
                sr.color = colorYellow;
                break;
        }
    }
    

    private void putChanger(float posY)
    {
        // Without this guard, each collider of one fence would spawn its own changer and rewards.
        if (!changerPlaced)
        {
            Instantiate(changer, new Vector3(0, posY),Quaternion.identity);
            changerPlaced = true;
            // Rewards sit 2 units above the changer.
            decideAndPlaceFortune(posY + 2);
        }
    }

    void decideAndPlaceFortune(float posY)
    {
        // Judged on the score at placement time: 1500 exceeds 1000 and divides by 500, so a gem
        // appears 4 units higher; 1000 fails the strict test but divides by 200, so it gets coins,
        // and a score of 0 gets coins too.
        if (points > 1000 && points % 500 == 0)
            Instantiate(gem, new Vector3(0, posY + 4), Quaternion.identity);
        else if (points % 150 == 0 || points % 160 == 0 || points % 170 == 0 || points % 180 == 0 || points % 190 == 0 || points % 200 == 0 || points % 210 == 0 || points % 220 == 0)
        {
            // Eight coins, i from 0 to 7, spaced 0.7 apart, form a column 4.9 units tall.
            for (int i = 0; i <= 7; i++)
            {
                Instantiate(goldCoin, new Vector3(0, posY + (i * 0.7f)), Quaternion.identity);
            }
        }
    }

    private void rewardPoints(Reward rewardType)
    {
        // Points only ever rise here; jumps are counted elsewhere but add nothing.
        switch (rewardType)
        {
            //reward jump : 0
            case Reward.ConsumeChanger:
                points += 5;
                break;
            case Reward.GoldCoin:
                points += 10;
                break;
            case Reward.PassFence:
                points += 50;
                break;
            case Reward.PassFenceDual:
                points += 200;
                break;
            case Reward.PassFenceRotate:
                points += 400;
                break;
            case Reward.Gem:
                points += 500;
                break;
        }
    }
    


    private void assignStage()
    {
        // Highest threshold first, and stage stays Stage1 up to 170 points; for example 1500 gives
        // Stage3, while exactly 1000 gives Stage2 because the tests are strict.
        if (points > 5000)
            stage = PlasmaController.Stage.Stage6;
        else if (points > 4000)
            stage = PlasmaController.Stage.Stage5;
        else if (points > 2000)
            stage = PlasmaController.Stage.Stage4;
        else if (points > 1000)
            stage = PlasmaController.Stage.Stage3;
        else if (points > 170)
            stage = PlasmaController.Stage.Stage2;
    }

    private void deathEffect()
    {
        // The sound, particle, hiding of the ball and the save happen only once per death.
        if(!deathEffectOn)
        {
            AudioSource.PlayClipAtPoint(explosion, transform.position);
            Instantiate(deathParticle, transform.position, Quaternion.identity);
            // Only the sprite is hidden; the object and its colliders stay active during the
            // one-second delay.
            gameObject.GetComponent<SpriteRenderer>().enabled = false;
            deathEffectOn = true;
            // Delays the save and the scene change by one second after the explosion.
            Invoke("deathAndQuickStat", 1);
        }
    }

    private void deathAndQuickStat()
    {
        // Last-run values are overwritten every death, so the results screen shows this run.
        PlayerPrefs.SetInt("LastScore", points);
        PlayerPrefs.SetInt("LastFenceCount", fenceCount);
        PlayerPrefs.SetInt("LastJumpCount", jumpCount);
        PlayerPrefs.SetInt("LastGoldCoinCount", goldCoinCount);
        PlayerPrefs.SetInt("LastGemCount", gemCount);

        // GetInt returns 0 for a missing key, so the first run with any score sets each best; a
        // tie does not replace a best.
        if (points > PlayerPrefs.GetInt("HighestScore"))
        {
            PlayerPrefs.SetInt("HighestScore", points);
            isHighestScore = true;
        }
        if (fenceCount > PlayerPrefs.GetInt("HighestFenceCount"))
        {
            PlayerPrefs.SetInt("HighestFenceCount", fenceCount);
        }
        if (jumpCount > PlayerPrefs.GetInt("HighestJumpCount"))
        {
            PlayerPrefs.SetInt("HighestJumpCount", jumpCount);
        }
        if (goldCoinCount > PlayerPrefs.GetInt("HighestGoldCoinCount"))
        {
            PlayerPrefs.SetInt("HighestGoldCoinCount", goldCoinCount);
        }
        if (gemCount > PlayerPrefs.GetInt("HighestGemCoinCount"))
        {
            PlayerPrefs.SetInt("HighestGemCoinCount", gemCount);
        }
        // Lifetime totals add this run's counts to the stored sums.
        PlayerPrefs.SetInt("LifeTimeScore", PlayerPrefs.GetInt("LifeTimeScore") + points);
        PlayerPrefs.SetInt("LifeTimeFenceCount", PlayerPrefs.GetInt("LifeTimeFenceCount") + fenceCount);
        PlayerPrefs.SetInt("LifeTimeJumpCount", PlayerPrefs.GetInt("LifeTimeJumpCount") + jumpCount);
        PlayerPrefs.SetInt("LifeTimeGoldCoinCount", PlayerPrefs.GetInt("LifeTimeGoldCoinCount") + goldCoinCount);
        PlayerPrefs.SetInt("LifeTimeGemCount", PlayerPrefs.GetInt("LifeTimeGemCount") + gemCount);

        Level level = new Level();
        // If the next level passes the eligibility check, its id is saved under "Level", which
        // Start reads in the next session.
        Level.Id nextLevelId = level.getNextLevelId((int)currentLevelId);
        bool isEligible = level.nextLevelEligibilityCheck(nextLevelId);        
        if (isEligible) PlayerPrefs.SetInt("Level", (int)level.getNextLevelId((int)currentLevelId));

        // A new level outranks a new high score, which outranks the plain summary screen.
        if (isEligible)
        {
            SceneManager.LoadScene("NewLevel");
        }
        else if (isHighestScore)
        {
            SceneManager.LoadScene("HighScore");
        }
        else
        {
            SceneManager.LoadScene("QuickStat");
        }
    }

    private void restart()
    {
        // Reloads the active scene by build index, which starts every per-run field afresh.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }
}
