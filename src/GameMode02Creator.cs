/*
 * Builds a 60-unit level with a goal and three rows of obstacles across three lanes. Each row's
 * lane layout comes from a shuffle of obstacleOrder, and each row gets a random z jitter.
 * getLevelTime maps difficulty 0, 1 and 2 to 12, 10 and 9 seconds, with 12 as the default.
 */
using UnityEngine;

public class GameMode02Creator : GameModeCreator
{
    public GameObject[] obstacles;
    public int[] obstacleOrder;
    public Vector3[] spawnPositions;
    public float distBetween;
    public float timeBetween;
    private float[] offsets = new float[4];
    private string[] orders = new string[4];

    private void Start()
    {
    }

    public void createGM02Level(float zOffset)
    {
        levelLength = 60f;
        GameObject goal = Instantiate(goalObj, Vector3.forward * (levelLength + zOffset), Quaternion.Euler(0f, 180f, 0f));
        goal.transform.parent = parentTrans;
        StartCoroutine("showDescription");
        // For each row, reshuffles obstacleOrder and keeps its first three entries as a digit
        // string, one digit per lane. The values must therefore be single digits, and there must
        // be at least three. Distinct values give each lane in a row a different prefab.
        for (int row = 0; row < 3; row++)
        {
            ShuffleArray(obstacleOrder);
            float offset = Random.Range(0f, 3f);
            offsets[row] = offset;
            orders[row] = obstacleOrder[0].ToString() + obstacleOrder[1].ToString() + obstacleOrder[2].ToString();
        }
        addBearPaw(zOffset);
    }

    public float getLevelTime(int difficulty)
    {
        switch (difficulty)
        {
            case 0:
                levelTime = 12f;
                break;
            case 1:
                levelTime = 10f;
                break;
            case 2:
                levelTime = 9f;
                break;
            default:
                levelTime = 12f;
                break;
        }
        return levelTime;
    }

    private void addBearPaw(float zOffset)
    {
        for (int row = 0; row < 3; row++)
        {
            for (int lane = 0; lane < 3; lane++)
            {
                // Reads back the prefab index for this lane from the row's digit string.
                int obstacleIdx = int.Parse(orders[row].Substring(lane, 1));
                // The z position is row × distBetween + the row jitter + 15 + zOffset. For
                // example, row 1 with distBetween 10, jitter 1.5 and zOffset 0 sits at z 26.5, in
                // front of that lane's spawn position.
                GameObject obstacle = Instantiate(obstacles[obstacleIdx], spawnPositions[lane] + Vector3.forward * (row * distBetween + offsets[row] + 15f + zOffset), Quaternion.Euler(0f, 180f, 0f));
                if (obstacleIdx == 2)
                {
                    // Prefab index 2 is lowered by 1.6 after placement.
                    obstacle.transform.Translate(0f, -1.6f, 0f);
                }
                obstacle.transform.parent = parentTrans;
            }
        }
    }
}
