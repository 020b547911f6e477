/*
 * Builds an 80-unit level with a goal and a stopper 20 units before it, and shows the mode
 * description. After 4 s it starts firing bear paws every timeBetween seconds. Each shot reads
 * charOGrp's x to choose a lane group, left below -0.33, right above 0.33, or center otherwise. It
 * then picks one of three patterns that each include the player's lane. shootPaw restarts itself
 * by name, so stopShooting ends the chain by stopping that name.
 */
using System.Collections;
using UnityEngine;

public class GameMode04Creator : GameModeCreator
{
    public GameObject bearPaw;
    public Vector3[] spawnPositions;
    public float timeBetween;
    public Transform charOGrp;
    public GameObject stopperObj;

    public void createGM04Level(float zOffset)
    {
        levelLength = 80f;
        GameObject goal = Instantiate(goalObj, Vector3.forward * (zOffset + levelLength), Quaternion.Euler(0f, 180f, 0f));
        goal.transform.parent = parentTrans;
        StartCoroutine("showDescription");
        GameObject stopper = Instantiate(stopperObj, Vector3.forward * (zOffset + levelLength - 20f), Quaternion.Euler(0f, 0f, 0f));
        stopper.transform.parent = parentTrans;
        StartCoroutine("delayedStart");
    }

    private IEnumerator delayedStart()
    {
        yield return new WaitForSeconds(4f);
        StartCoroutine("shootPaw");
    }

    private IEnumerator shootPaw()
    {
        int[] typeArray = new int[3];
        // For example, at x = -0.5 the choices are types 0, 3 and 4. These are lane 0 alone, lanes
        // 0 and 1, or lanes 0 and 2, so lane 0 is always covered.
        if (charOGrp.position.x < -0.33f)
        {
            typeArray[0] = 0;
            typeArray[1] = 3;
            typeArray[2] = 4;
        }
        else if (charOGrp.position.x > 0.33f)
        {
            typeArray[0] = 2;
            typeArray[1] = 4;
            typeArray[2] = 5;
        }
        else
        {
            typeArray[0] = 1;
            typeArray[1] = 3;
            typeArray[2] = 5;
        }
        int type = typeArray[Random.Range(0, 3)];
        createPaw(type);
        yield return new WaitForSeconds(timeBetween);
        StartCoroutine("shootPaw");
    }

    public void stopShooting()
    {
        StopCoroutine("shootPaw");
    }

    private void createPaw(int type)
    {
        switch (type)
        {
            case 0:
                addPaw(0);
                break;
            case 1:
                addPaw(1);
                break;
            case 2:
                addPaw(2);
                break;
            case 3:
                addPaw(0);
                addPaw(1);
                break;
            case 4:
                addPaw(0);
                addPaw(2);
                break;
            case 5:
                addPaw(1);
                addPaw(2);
                break;
            default:
                break;
        }
    }

    private void addPaw(int posIdx)
    {
        // Paws spawn at the fixed spawnPositions and are not shifted by zOffset.
        GameObject paw = Instantiate(bearPaw, spawnPositions[posIdx], Quaternion.Euler(0f, 180f, 0f));
        paw.transform.parent = parentTrans;
    }

    /// <summary>
    /// Difficulty 0, 1 and 2 give 14, 12 and 11 seconds; any other value gives 14.
    /// </summary>
    public float getLevelTime(int difficulty)
    {
        switch (difficulty)
        {
            case 0:
                levelTime = 14f;
                break;
            case 1:
                levelTime = 12f;
                break;
            case 2:
                levelTime = 11f;
                break;
            default:
                levelTime = 14f;
                break;
        }
        return levelTime;
    }
}
