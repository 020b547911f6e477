/*
 * Handles everything the player's trigger collider touches, choosing an action from the other
 * object's tag and calling the input, timer, coin and level scripts. A GameObject has exactly one
 * tag, so at most one branch runs per contact. Obstacles are exploded and removed while
 * rockBreaking is on; otherwise they block sideways moves and deal damage, based on their offset
 * from the player.
 */
using UnityEngine;

public class CollisionDetector : MonoBehaviour
{
    public float obstacleDamage;
    public InputControl inputScript;
    public GameTimer timeScript;
    public CoinStorage coinScript;
    public LevelCreator levelScript;
    public LevelCreator02 levelScript02;
    public LevelCreator03 levelScript03;
    public GameObject goalFX;

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("obstacle"))
        {
            if (!inputScript.rockBreaking)
            {
                // An offset over 0.2 toward +x calls stopStrife(true), and over 0.2 toward -x
                // calls stopStrife(false). Within ±0.2, neither is called.
                if (other.transform.position.x - transform.position.x > 0.2f)
                {
                    inputScript.stopStrife(true);
                }
                else if (other.transform.position.x - transform.position.x < -0.2f)
                {
                    inputScript.stopStrife(false);
                }

                float distanceZ = other.transform.position.z - transform.position.z;
                // Only a rock more than 0.2 ahead in z counts as a hit. For example, a rock at z
                // 5.5 and the player at 5.0 give 0.5, so damage, the hit sound and the parent's
                // rock_0 animation all play.
                if (distanceZ > 0.2f)
                {
                    inputScript.takeDamage();
                    GameSFXController.Instance.playHitSFX();
                    other.transform.parent.gameObject.GetComponent<Animator>().Play("rock_0");
                }
            }
            else
            {
                // While rock breaking is active, any obstacle touched is exploded and removed, and
                // no damage is taken.
                other.gameObject.GetComponent<ExplodingRock>().explode();
                Destroy(other.gameObject);
            }
        }

        if (other.gameObject.CompareTag("timeto"))
        {
            timeScript.AddTimeto();
            Destroy(other.gameObject);
        }

        if (other.gameObject.CompareTag("coin"))
        {
            coinScript.addCoin();
            other.gameObject.GetComponent<CoinAnimation>().collectAnimation();
        }

        if (other.gameObject.CompareTag("powerUp01"))
        {
            inputScript.autoSwimActivated();
            Destroy(other.gameObject);
        }

        if (other.gameObject.CompareTag("powerUp02"))
        {
            inputScript.rockBreakerActivated();
            Destroy(other.gameObject);
        }

        // Gives three times the bonus of a single timeto pickup.
        if (other.gameObject.CompareTag("powerUp03"))
        {
            timeScript.AddTimeto();
            timeScript.AddTimeto();
            timeScript.AddTimeto();
            Destroy(other.gameObject);
        }

        if (other.gameObject.CompareTag("pawTrigger"))
        {
            levelScript.AddBearPaw();
            Destroy(other.gameObject);
        }

        if (other.gameObject.CompareTag("bearPaw"))
        {
            timeScript.gameOver();
        }

        if (other.gameObject.CompareTag("checkpoint"))
        {
            // Removes the checkpoint and builds the next section. It copies that section's time
            // into the timer before setNewLevelTime runs, then ends auto swim.
            Destroy(other.gameObject);
            levelScript02.createLevel();
            timeScript.nextLevelTime = levelScript02.nextLevelTime;
            timeScript.setNewLevelTime();
            inputScript.autoSwimDeactivated();
        }

        if (other.gameObject.CompareTag("gm04Stopper"))
        {
            other.gameObject.GetComponent<GM04Stopper>().stopGM04();
        }

        if (other.gameObject.CompareTag("timeto02"))
        {
            other.gameObject.GetComponent<timeto02Ctrl>().addNextLevelTime();
            Destroy(other.gameObject);
            GameSFXController.Instance.fillEnergySFX();
        }
    }

    private void OnTriggerStay(Collider other)
    {
        if (other.gameObject.CompareTag("obstacle"))
        {
            if (!inputScript.rockBreaking)
            {
                float distanceX = other.transform.position.x - transform.position.x;
                // Uses the same ±0.2 band as the strafe check, and z is not tested. A distanceX of
                // 0.1 deals damage on every physics step of overlap; 0.5 or -0.5 deals none.
                if (distanceX <= 0.2f && !(distanceX < -0.2f))
                {
                    inputScript.takeDamage();
                }
            }
            else
            {
                other.gameObject.GetComponent<ExplodingRock>().explode();
                Destroy(other.gameObject);
            }
        }
    }
}
