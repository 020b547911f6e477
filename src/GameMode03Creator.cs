/*
 * Builds an 80-unit level. It places a goal, an auto-swim start object at z = zOffset + 3 in each
 * of the three lanes (with random yaw), and eight rows of rocks. Each row keeps one lane open,
 * which differs from the previous row's open lane, so the open path always shifts. Rocks fill the
 * other lanes: both of them with about 70% chance, or only one of them with about 15% each.
 * getLevelTime maps difficulty 0, 1 and 2 to 14, 12 and 11 seconds, defaulting to 14.
 */
using UnityEngine;

public class GameMode03Creator : GameModeCreator
{
    public GameObject[] rocks;
    public GameObject autoSwimStartObj;
    public float distanceBetween;
    public Vector3[] spawnPositions;
    /// <summary>
    /// Holds the open lane for each row; the array's length sets the row count.
    /// </summary>
    private int[] mPathIdx = new int[8];
    private float mZOffset;

    private void Start()
    {
    }

    public void createGM03Level(float zOffset)
    {
        levelLength = 80f;
        // Stored because createRock places rocks relative to it.
        mZOffset = zOffset;
        GameObject goal = Instantiate(goalObj, Vector3.forward * (zOffset + levelLength), Quaternion.Euler(0f, 180f, 0f));
        goal.transform.parent = parentTrans;
        StartCoroutine("showDescription");
        for (int lane = 0; lane < 3; lane++)
        {
            GameObject autoSwimStart = Instantiate(autoSwimStartObj, spawnPositions[lane] + Vector3.forward * (zOffset + 3f), Quaternion.Euler(0f, Random.Range(0f, 360f), 0f));
            autoSwimStart.transform.parent = parentTrans;
        }
        addRocks();
    }

    private void addRocks()
    {
        for (int i = 0; i < mPathIdx.Length; i++)
        {
            if (i == 0)
            {
                mPathIdx[i] = Random.Range(0, 3);
            }
            else
            {
                mPathIdx[i] = Random.Range(0, 3);
                // Rerolls until this row's open lane differs from the last one. With three lanes,
                // this ends quickly.
                while (mPathIdx[i] == mPathIdx[i - 1])
                {
                    mPathIdx[i] = Random.Range(0, 3);
                }
            }

            float roll;
            switch (mPathIdx[i])
            {
                case 0:
                    // Random.value lies in [0, 1]. For example, with lane 0 open, a roll of 0.2
                    // places a rock only in lane 1, which leaves lane 2 open as well.
                    roll = Random.value;
                    if (roll > 0.3f)
                    {
                        createRock(1, i);
                        createRock(2, i);
                    }
                    else if (roll > 0.15f)
                    {
                        createRock(1, i);
                    }
                    else
                    {
                        createRock(2, i);
                    }
                    break;
                case 1:
                    roll = Random.value;
                    if (roll > 0.3f)
                    {
                        createRock(0, i);
                        createRock(2, i);
                    }
                    else if (roll > 0.15f)
                    {
                        createRock(0, i);
                    }
                    else
                    {
                        createRock(2, i);
                    }
                    break;
                case 2:
                    roll = Random.value;
                    if (roll > 0.3f)
                    {
                        createRock(0, i);
                        createRock(1, i);
                    }
                    else if (roll > 0.15f)
                    {
                        createRock(0, i);
                    }
                    else
                    {
                        createRock(1, i);
                    }
                    break;
            }
        }
    }

    private void createRock(int posIdx, int zIdx)
    {
        // Row z = (zIdx+1)*distanceBetween + 3 + zOffset; with distanceBetween 8 and zOffset 0, row 0
        // sits at 11 and row 7 at 67. Only the first three prefabs are used.
        GameObject rock = Instantiate(rocks[Random.Range(0, 3)], spawnPositions[posIdx] + Vector3.forward * ((zIdx + 1) * distanceBetween + 3f + mZOffset), Quaternion.Euler(-90f, Random.Range(0f, 360f), 0f));
        rock.transform.parent = parentTrans;
    }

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
