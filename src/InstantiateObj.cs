/*
 * Spawns obstacles, coins and rows of timeto objects at the spawn points as parentTrans moves
 * along z. It places one item each time parentTrans's distance from the origin grows by
 * distanceBetween, and parents every spawned object to parentTrans. What to spawn comes from a
 * 10-entry bag of codes (six obstacles, two timeto rows, two coin-or-timeto) that createObjectList
 * shuffles and creationIdx walks through. When the index wraps to 0 the bag is refilled and
 * reshuffled. Start first lays down a run of items at increasing offsets along negative z so the
 * track is not empty, then Update continues with the same bag and index.
 */
using UnityEngine;

public class InstantiateObj : MonoBehaviour {

    public float distanceBetween;       // between obstacles/ collectables etc.
    /// <summary>
    /// Holds the absolute z of parentTrans at the last spawn; Update spawns again once |z| exceeds
    /// this by distanceBetween.
    /// </summary>
    float distanceCount = 0;            // current distance
    public float maxDistance;           // max distance for creation

    public float checkpointDis;         // checkpoint distance
    int checkpointCount = 0;            // checkpoint count

    public GameObject checkpointObj;    // prefab

    public GameObject[] obstacleObjs;
    public GameObject coinObj;
    public Transform parentTrans;
    public Transform[] spawnPositions;

    public GameObject timetoObj;
    public int tometoNum;

    /// <summary>
    /// Index into creationOrder for the next item; each caller must wrap it at 10 and call
    /// createObjectList, as Start and Update do.
    /// </summary>
    int creationIdx = 0;                // wrap-around index for creating array
    int[] creationOrder = new int[10];

    // Use this for initialization
    void Start () {
        createObjectList();
        // Covers about 50 units of track: with distanceBetween 10, FloorToInt(5) - 1 = 4 items at
        // offsets 0, 10, 20 and 30.
        int prefillCount = Mathf.FloorToInt(50f / distanceBetween) - 1;
        for (int i=0; i<prefillCount; i++) {
            preAddObjects(i);
            creationIdx++;
            if (creationIdx == 10) {
                creationIdx = 0;
                createObjectList();
            }
        }
    }

    void createObjectList () {
        // 0 = obstacle, 1 = timeto, 2 = coin / timeto
        creationOrder[0] = 0;
        creationOrder[1] = 0;
        creationOrder[2] = 0;
        creationOrder[3] = 0;
        creationOrder[4] = 0;
        creationOrder[5] = 0;
        creationOrder[6] = 1;
        creationOrder[7] = 1;
        creationOrder[8] = 2;
        creationOrder[9] = 2;
        ShuffleArray(creationOrder);
    }

    /// <summary>
    /// Fisher–Yates shuffle in place: each position from the end swaps with a random index at or
    /// below it (the int overload of Random.Range excludes the upper bound). Arrays of length 0 or
    /// 1 are left unchanged.
    /// </summary>
    public static void ShuffleArray<T>(T[] arr) {
        for (int i = arr.Length - 1; i > 0; i--) {
            int r = UnityEngine.Random.Range(0, i + 1);
            T tmp = arr[i];
            arr[i] = arr[r];
            arr[r] = tmp;
        }
    }

    // Update is called once per frame
    void Update () {
        if (Mathf.Abs (parentTrans.position.z) >= distanceCount + distanceBetween) {
            // Stores the actual |z| rather than adding distanceBetween, so any overshoot in a
            // frame is dropped: with distanceBetween 10 and a last spawn at 10, a frame at 20.7
            // spawns and the next trigger is 30.7.
            distanceCount = Mathf.Abs(parentTrans.position.z);
            AddObject();
            creationIdx++;
            if (creationIdx == 10) {
                creationIdx = 0;
                createObjectList();
            }
        }

    }

    /// <summary>
    /// Makes the same choices as AddObject and its helpers, but moves each item j * distanceBetween
    /// along negative z so the prefilled items are spaced apart; j is the prefill step from Start.
    /// </summary>
    void preAddObjects (int j) {
        if (creationOrder[creationIdx] == 0) {
            int objID = Random.Range(0, obstacleObjs.Length);
            int spawnPosID = Random.Range(0, spawnPositions.Length);
            GameObject obstacle = Instantiate (obstacleObjs [objID], spawnPositions [spawnPosID].position - Vector3.forward * j * distanceBetween, Quaternion.Euler (-90f, Random.Range (0f, 360f), 0));
            obstacle.transform.parent = parentTrans;
        }
        if (creationOrder[creationIdx] == 1) {
            int posID01 = Random.Range(0, spawnPositions.Length);
            int posID02 = Random.Range(0, spawnPositions.Length);
            for (int i=0; i<tometoNum; i++) {
                // Row layout: item i shifts right by i * 0.4 times the lane-index difference and
                // forward by (i - 1) steps of distanceBetween / (tometoNum + 1). With tometoNum 3,
                // distanceBetween 10 and lanes 0 to 2, the offsets are x 0, 0.8, 1.6 and z -2.5,
                // 0, 2.5.
                Vector3 spawnPos = spawnPositions[posID01].position + i * 0.5f * (Vector3.right * (posID02 - posID01) * 0.8f) + Vector3.forward * (i-1) * (distanceBetween / (tometoNum + 1)) - Vector3.forward * j * distanceBetween;
                GameObject timeto = Instantiate(timetoObj, spawnPos, Quaternion.Euler(0f, 0f, 0f));
                timeto.transform.parent = parentTrans;
            }
        }
        if (creationOrder[creationIdx] == 2) {
            // Code 2 splits roughly evenly between a single coin and a timeto row.
            if (Random.value > 0.5f) {
                int spawnPosID = Random.Range(0, spawnPositions.Length);
                GameObject coin = Instantiate(coinObj, spawnPositions[spawnPosID].position - Vector3.forward * j * distanceBetween, Quaternion.Euler(-90f, 0f, 0));
                coin.transform.parent = parentTrans;
            } else {
                int posID01 = Random.Range(0, spawnPositions.Length);
                int posID02 = Random.Range(0, spawnPositions.Length);
                for (int i=0; i<tometoNum; i++) {
                    Vector3 spawnPos = spawnPositions[posID01].position + i * .5f * (Vector3.right * (posID02 - posID01) * 0.8f) + Vector3.forward * (i-1) * (distanceBetween / (tometoNum + 1)) - Vector3.forward * j * distanceBetween;
                    GameObject timeto = Instantiate(timetoObj, spawnPos, Quaternion.Euler(0f, 0f, 0f));
                    timeto.transform.parent = parentTrans;
                }
            }
        }
    }

    void AddObject () {
        if (creationOrder[creationIdx] == 0) {
            AddObstacles();
        }
        if (creationOrder[creationIdx] == 1) {
            AddTimeto();
        }
        if (creationOrder[creationIdx] == 2) {
            if (Random.value > 0.5f) {
                AddCoin();
            } else {
                AddTimeto();
            }
        }
    }

    void AddObstacles () {
        int objID = Random.Range(0, obstacleObjs.Length);
        int spawnPosID = Random.Range(0, spawnPositions.Length);
        GameObject obstacle = Instantiate (obstacleObjs [objID], spawnPositions [spawnPosID].position, Quaternion.Euler (-90f, Random.Range (0f, 360f), 0));
        obstacle.transform.parent = parentTrans;
    }

    void AddCoin () {
        int spawnPosID = Random.Range(0, spawnPositions.Length);
        GameObject coin = Instantiate (coinObj, spawnPositions [spawnPosID].position, Quaternion.Euler (-90f, 0f, 0));
        coin.transform.parent = parentTrans;
    }

    void AddTimeto () {
        int posID01 = Random.Range(0, spawnPositions.Length);
        int posID02 = Random.Range(0, spawnPositions.Length);
        for (int i=0; i<tometoNum; i++) {
            Vector3 spawnPos = spawnPositions[posID01].position + i * 0.5f * (Vector3.right * (posID02 - posID01) * 0.8f) + Vector3.forward * (i-1) * (distanceBetween / (tometoNum + 1));
            GameObject timeto = Instantiate(timetoObj, spawnPos, Quaternion.Euler(0f, 0f, 0f));
            timeto.transform.parent = parentTrans;
        }
    }

    void AddCheckpoint () {
        checkpointCount++;
        distanceCount = Mathf.Abs(parentTrans.position.z);
        // Needs at least two spawn positions; resetting distanceCount here makes Update wait a
        // further distanceBetween from this point before the next item.
        GameObject chk = Instantiate(checkpointObj, spawnPositions[1].position, Quaternion.identity);
        chk.transform.parent = parentTrans;
    }
}
