/*
 * Builds an endless river by spawning bank pieces under parentTrans as it moves along z. Start
 * lays down bankAmount left/right pairs 13 units apart. Update spawns a new pair, or on every
 * eighth segment a cliff section, once parentTrans has travelled the current segment length, and
 * it triggers StageThemeChanger color changes. AddDecos adds props to each plain bank by casting
 * rays onto colliders tagged ground through TestPosition, which leaves its hit point and normal in
 * shared fields that are read right after. ResetBanks clears and rebuilds the starting stretch.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RiverBankCreator : MonoBehaviour {
    public StageThemeChanger colorScript;
    public GameObject poolRootObj;
    public GameObject[] bankPrefabs;
    public GameObject[] cliffPrefabs;
    public GameObject[] treeObjs;
    public GameObject hillObj;
    public GameObject[] flowerObjs;
    public GameObject[] rockPlates;
    public GameObject[] plumTrees;
    public GameObject gazeboObj;
    public GameObject[] willowTrees;
    public GameObject lanternObj;
    public GameObject windowObj;
    public GameObject bridgeObj;

    public Transform parentTrans;

    public int bankAmount = 5;
    /// <summary>
    /// The z of parentTrans plus the distance already covered; it is added to spawn z so new pieces
    /// land a fixed distance ahead in world space.
    /// </summary>
    private float zOffset;
    /// <summary>
    /// Distance covered by the segments spawned so far, compared with the absolute z of parentTrans
    /// to decide when the next segment is due.
    /// </summary>
    private float zDistanceCounter;

    /// <summary>
    /// Hit point and normal of the last TestPosition ray, valid only right after a spawn-position
    /// call.
    /// </summary>
    private Vector3 mSpawnPosition;
    private Vector3 mSpawnPosNormal;

    /// <summary>
    /// Travel needed before the next spawn: 13 after a bank pair, 26 after a cliff, which spans two
    /// bank lengths.
    /// </summary>
    private float mNewBankLength = 13;

    public int numOfTrees;
    public int numOfFlowers;
    public int numOfStones;

    /// <summary>
    /// Segments spawned since the last reset; a cliff counts as one, and this value modulo 8 picks
    /// when cliffs and color changes happen.
    /// </summary>
    private int bankCount;

    /// <summary>
    /// A value of 1 selects the gazebo, lantern and tree-pool decorations in AddDecos; any other
    /// value selects the default hills, stones, flowers and trees.
    /// </summary>
    private int m_themeIdx;

    /// <summary>
    /// Tree pool for the m_themeIdx 1 decorations: 1 means willows, 0 means plum trees, 2 means
    /// neither.
    /// </summary>
    private int m_ChineseDecoPoolIdx;

    public bool multiplayerMode;
    /// <summary>
    /// Pushes each bank away from x = 0; Start sets it to zero outside multiplayer mode.
    /// </summary>
    public float multiplayerBankOffset;

    // Use this for initialization
    void Start() {
        if (!multiplayerMode) {
            multiplayerBankOffset = 0f;
        }

        poolRootObj.SetActive(false);
        for (int i = 0; i < bankAmount; i++) {
            
            // Pairs sit at z = i * 13, so with the default bankAmount of 5 the last pair lands at
            // 52, the same distance ahead at which Update spawns. Each bank is shifted outward by
            // the multiplayer offset.
            GameObject newBank = Instantiate(bankPrefabs[Random.Range(0, bankPrefabs.Length)], new Vector3(-4.25f -multiplayerBankOffset, 0.12f, i * 13), Quaternion.Euler(-90, 90, 0));
            newBank.transform.parent = parentTrans;
            AddDecos(newBank.transform);
            GameObject newBank2 = Instantiate(bankPrefabs[Random.Range(0, bankPrefabs.Length)], new Vector3(4.25f + multiplayerBankOffset, 0.12f, i * 13), Quaternion.Euler(-90, -90, 0));
            newBank2.transform.parent = parentTrans;
            AddDecos(newBank2.transform);
            bankCount++;
        }

        // stage is ready, enable input control
        InputControl.Instance.stageReady = true;
    }

    // Update is called once per frame
    void Update() {
        // Example: with the counter at 0, length 13 and parentTrans at z = -13.5, the test gives
        // 13.5 > 13, so the counter becomes 13 and zOffset becomes -0.5, placing the pair at world
        // z 51.5. At most one segment spawns per frame.
        if (Mathf.Abs(parentTrans.position.z) - zDistanceCounter > mNewBankLength) {
            zDistanceCounter += mNewBankLength;
            zOffset = parentTrans.position.z + zDistanceCounter;

            // Tested before the spawn increments the count: with bankAmount 5, pairs raise the
            // count to 8, then the next due segment is a cliff, and this repeats every eight
            // segments.
            if (bankCount % 8 == 0) {
                AddCliff();
                mNewBankLength = 26;
            } else {                
                AddNewBank();
                mNewBankLength = 13;
            }
            
            // Tested after the spawn, so the pairs that raise the count to 12, 20, 28 and so on
            // trigger ChangeColor.
            if (bankCount % 8 == 4) {
                colorScript.ChangeColor();
            }
        }
    }

    void AddNewBank() {
        GameObject newBank = Instantiate(bankPrefabs[Random.Range(0, bankPrefabs.Length)], new Vector3(-4.25f - multiplayerBankOffset, 0.12f, 52 + zOffset), Quaternion.Euler(-90, 90, 0));
        newBank.transform.parent = parentTrans;
        AddDecos(newBank.transform);

        GameObject newBank2 = Instantiate(bankPrefabs[Random.Range(0, bankPrefabs.Length)], new Vector3(4.25f + multiplayerBankOffset, 0.12f, 52 + zOffset), Quaternion.Euler(-90, -90, 0));
        newBank2.transform.parent = parentTrans;
        AddDecos(newBank2.transform);
        bankCount++;
    }

    /// <summary>
    /// Builds an undecorated section: two bank pieces per side at 52 and 65 ahead, plus a cliff per
    /// side at x ±7, raised to y 5.8 and centered at 58.5. The whole section counts as one segment.
    /// </summary>
    void AddCliff() {
        GameObject newBank = Instantiate(bankPrefabs[Random.Range(0, bankPrefabs.Length)], new Vector3(-4.25f - multiplayerBankOffset, 0.12f, 52 + zOffset), Quaternion.Euler(-90, 90, 0));
        newBank.transform.parent = parentTrans;

        GameObject newBank2 = Instantiate(bankPrefabs[Random.Range(0, bankPrefabs.Length)], new Vector3(-4.25f - multiplayerBankOffset, 0.12f, 65 + zOffset), Quaternion.Euler(-90, 90, 0));
        newBank2.transform.parent = parentTrans;

        GameObject newBank3 = Instantiate(cliffPrefabs[Random.Range(0, cliffPrefabs.Length)], new Vector3(-7f - multiplayerBankOffset, 5.8f, 58.5f + zOffset), Quaternion.Euler(-90, 0, -90));
        newBank3.transform.parent = parentTrans;

        GameObject newBank4 = Instantiate(bankPrefabs[Random.Range(0, bankPrefabs.Length)], new Vector3(4.25f + multiplayerBankOffset, 0.12f, 52 + zOffset), Quaternion.Euler(-90, -90, 0));
        newBank4.transform.parent = parentTrans;

        GameObject newBank5 = Instantiate(bankPrefabs[Random.Range(0, bankPrefabs.Length)], new Vector3(4.25f + multiplayerBankOffset, 0.12f, 65 + zOffset), Quaternion.Euler(-90, -90, 0));
        newBank5.transform.parent = parentTrans;

        GameObject newBank6 = Instantiate(cliffPrefabs[Random.Range(0, cliffPrefabs.Length)], new Vector3(7f + multiplayerBankOffset, 5.8f, 58.5f + zOffset), Quaternion.Euler(-90, 0, -90));
        newBank6.transform.parent = parentTrans;        
        bankCount++;
        

        colorScript.ChangeGroundColor();
    }



    void ChangeChineseDecoIdx() {
        m_ChineseDecoPoolIdx++;
        if (m_ChineseDecoPoolIdx > 2) {
            m_ChineseDecoPoolIdx = 0;
        }
        Debug.Log(m_ChineseDecoPoolIdx);
    }

    /// <summary>
    /// Props are parented to the bank so they scroll and are destroyed with it. direction is +1 on
    /// the right bank and -1 on the left, so one offset points the same way relative to the river
    /// on both sides.
    /// </summary>
    void AddDecos(Transform parentPosition) {
        float direction = parentPosition.position.x > 0 ? 1 : -1;

        float gazeboResult = Random.value;

        // Starts at numOfTrees, plus one more without a gazebo and one more without a hill.
        int extraWillowNum = numOfTrees;
        
        if (m_themeIdx == 1) {
            // chinese version decos
            int extraCherryNum = Random.Range(-1, 3);

            if (Random.value > 0.7f) {
                Vector3 gazeboPos = parentPosition.position + new Vector3(Random.Range(-1f * direction, 3f * direction), 0.4f, Random.Range(-3f, 3f));
                if (gazeboPos != Vector3.zero) {
                    GameObject gazeboInstance = Instantiate(gazeboObj, gazeboPos, Quaternion.Euler(-90, Random.Range(110f * direction, -80f * direction), 0), parentPosition);

                    // Cos of ((|x| - 1.6, capped at 1) / 8) over a quarter turn: |x| = 2 gives
                    // about 0.997, |x| of 2.6 or more gives 0.981, and |x| = 0 gives about 0.951.
                    float finalScale = Mathf.Cos(Mathf.Min(Mathf.Abs(gazeboPos.x) - 1.6f, 1) / 8 * Mathf.PI / 2);
                    gazeboInstance.transform.localScale = Vector3.one * finalScale;
                }               
            } else {
                // Without a gazebo, the separately drawn hill roll is lifted by 0.2, which raises
                // the hill chance from 20% to 40%.
                gazeboResult += 0.2f;
                extraWillowNum++;
            }   
            
            if (gazeboResult > 0.8f) {
                Vector3 hillPos = GetSpawnPositionInRange(parentPosition, -1.6f, 1.6f, -0.1f);
                if (hillPos != Vector3.zero) {
                    GameObject hillInstance = Instantiate(hillObj, hillPos, Quaternion.Euler(-90, Random.Range(0f, 180f), 0), parentPosition);

                    float finalScale = Mathf.Cos(Mathf.Min(Mathf.Abs(hillPos.x) - 1.6f, 1) / 8 * Mathf.PI / 2);
                    hillInstance.transform.localScale = Vector3.one * finalScale;
                }
            } else {
                extraWillowNum++;
            }


            // mSpawnPosNormal still holds the normal of the hit that produced stonePos, because no
            // ray is cast in between.
            for (int i = 0; i < numOfStones; i++) {
                if (Random.value > 0.5f) {
                    Vector3 stonePos = GetSpawnPosition(parentPosition, 0.01f);
                    if (stonePos != Vector3.zero) {
                        GameObject rockObj = Instantiate(rockPlates[0], stonePos, Quaternion.FromToRotation(Vector3.up, mSpawnPosNormal), parentPosition);
                        rockObj.transform.Rotate(-90, 0, Random.Range(0f, 180f));
                        // Gives 1.0 at |x| = 1.6 and about 0.6 at |x| = 5.
                        float finalScale = (10f - Mathf.Abs(stonePos.x)) / 8.4f;

                        rockObj.transform.localScale = Vector3.one * finalScale;
                    }
                }
            }


            for (int i = 0; i < numOfFlowers; i++) {
                Vector3 flowerPos = GetSpawnPosition(parentPosition, 0.02f);
                if (flowerPos != Vector3.zero) {
                    int randomNum = Random.Range(0, flowerObjs.Length);
                    GameObject flowerObj = Instantiate(flowerObjs[randomNum], flowerPos, Quaternion.Euler(0, 0, 11f), parentPosition);

                    float finalScale = (10f - Mathf.Abs(flowerPos.x)) / 8.4f * Random.Range(0.8f, 1f) * 0.2f;

                    flowerObj.transform.localScale = Vector3.one * finalScale;
                }
            }

            for (int i = 0; i < 2; i++) {

                // Placed 1.6 toward the river from the bank center; the first lantern sits 3.5 to
                // 4.5 behind the center, and the second sits 7 further on, 2.5 to 3.5 ahead.
                GameObject lantern = Instantiate(lanternObj, new Vector3(parentPosition.position.x - 1.6f * direction, 2.2f, parentPosition.position.z - Random.Range(3.5f, 4.5f) + i * 7), Quaternion.Euler(-90, 0, 0), parentPosition);
                lantern.transform.localScale = Vector3.one;

            }


            if (m_ChineseDecoPoolIdx == 1) {
                for (int i = 0; i < extraCherryNum; i++) {
                    Vector3 rndom = Vector3.zero;
                    // The x range mirrors per side, -5 to 1 on the left and -1 to 5 on the right,
                    // leaning away from the river.
                    if (parentPosition.position.x < 0) {
                        rndom = GetSpawnPositionInRange(parentPosition, -5, 1, 0);

                        if (rndom != Vector3.zero) {
                            int randNum = Random.Range(0, willowTrees.Length);
                            GameObject willowTree = Instantiate(willowTrees[randNum], rndom, Quaternion.Euler(0, Random.Range(80f, 100f), 0));

                            float finalScale = Mathf.Cos(Mathf.Min(Mathf.Abs(rndom.x) - 1.6f, 1) / 8 * Mathf.PI / 2);
                            willowTree.transform.localScale = new Vector3(1, 1, 1) * Random.Range(0.35f, 0.6f) * finalScale;
                            // Parenting after scaling keeps the world scale just set, unlike the
                            // gazebo, which is scaled relative to the bank.
                            willowTree.transform.parent = parentPosition;
                        }
                    } else {
                        rndom = GetSpawnPositionInRange(parentPosition, -1, 5, 0);

                        if (rndom != Vector3.zero) {
                            int randNum = Random.Range(0, willowTrees.Length);
                            GameObject willowTree = Instantiate(willowTrees[randNum], rndom, Quaternion.Euler(0, Random.Range(-100f, -80f), 0));

                            float finalScale = Mathf.Cos(Mathf.Min(Mathf.Abs(rndom.x) - 1.6f, 1) / 8 * Mathf.PI / 2);
                            willowTree.transform.localScale = new Vector3(1, 1, 1) * Random.Range(0.35f, 0.6f) * finalScale;
                            willowTree.transform.parent = parentPosition;                                                        
                        }
                    }
                }
            } else if (m_ChineseDecoPoolIdx == 0) {
                for (int i = 0; i < extraWillowNum; i++) {
                    Vector3 rndom = GetSpawnPositionInRange(parentPosition, direction * -1, direction * 4, Random.Range(-0.1f, 0f));
                    if (rndom != Vector3.zero) {
                        int randNum = Random.Range(0, plumTrees.Length);
                        GameObject plumTree = Instantiate(plumTrees[randNum], rndom, Quaternion.Euler(0, Random.Range(-180f, 180f), 0));

                        float finalScale = Mathf.Cos(Mathf.Min(Mathf.Abs(rndom.x) - 1.6f, 1) / 8 * Mathf.PI / 2);
                        plumTree.transform.localScale = new Vector3(1, 1, 1) * Random.Range(0.35f, 0.6f) * finalScale;
                        plumTree.transform.parent = parentPosition;
                    }
                }
            }
            
            // A 20% chance of a window placed 3 to 5 units outward from the bank center and 1.6 to
            // 2 high.
            if (Random.value > 0.8f) {
                Vector3 rndom2 = new Vector3(parentPosition.position.x + Random.Range(3f, 5f) * direction, Random.Range(1.6f, 2f), parentPosition.position.z + Random.Range(-5.5f, 5.5f));
                
                GameObject window = Instantiate(windowObj, rndom2, Quaternion.Euler(-90, 90, 0));                
                window.transform.parent = parentPosition;
            }

            // Rotates every TreeRotation on the bank or its descendants once, after all props are
            // attached.
            TreeRotation[] treeSets = parentPosition.gameObject.GetComponentsInChildren<TreeRotation>();

            foreach (TreeRotation tree in treeSets) {
                tree.RotateThisTree();
            }

        } else {
            if (Random.value > 0.5f) {
                // No raycast is used here: the hill sits at the bank center's height minus 0.1,
                // within ±1.65 in x.
                Vector3 hillPos = parentPosition.position + new Vector3(Random.Range(-1.65f, 1.65f), -0.1f,Random.Range(-3f, 3f) );
                if (hillPos != Vector3.zero) {
                    GameObject hillInstance = Instantiate(hillObj, hillPos, Quaternion.Euler(-90, Random.Range(0f, 180f), 0));
                    hillInstance.transform.parent = parentPosition;
                }             
            }


            for (int i = 0; i < numOfStones; i++) {
                if (Random.value > 0.5f) {
                    Vector3 stonePos = GetSpawnPosition(parentPosition, 0.01f);
                    if (stonePos != Vector3.zero) {
                        GameObject rockObj = Instantiate(rockPlates[0], stonePos, Quaternion.FromToRotation(Vector3.up, mSpawnPosNormal));                        
                        rockObj.transform.Rotate(-90, 0, Random.Range(0f, 180f));
                        rockObj.transform.parent = parentPosition;
                    }
                }
            }


            for (int i = 0; i < numOfFlowers; i++) {
                Vector3 flowerPos = GetSpawnPosition(parentPosition, 0.06f);
                if (flowerPos != Vector3.zero) {
                    int randomNum = Random.Range(0, flowerObjs.Length);
                    GameObject flowerObj = Instantiate(flowerObjs[randomNum], flowerPos, Quaternion.Euler(0, 0, 11f));
                    flowerObj.transform.parent = parentPosition;
                }
            }


            for (int i = 0; i < numOfTrees; i++) {
                // Sinks each tree 0 to 0.3 below the hit point.
                Vector3 treePos = GetSpawnPosition(parentPosition, Random.Range(0, -0.3f));
                if (treePos != Vector3.zero) {
                    int randomNum = Random.Range(0, treeObjs.Length);
                    GameObject treeObj = Instantiate(treeObjs[randomNum], treePos, Quaternion.Euler(0, Random.Range(0f, 180f), 0));
                    treeObj.transform.localScale = new Vector3(1, 1, 1) * Random.Range(1.6f, 2f);
                    treeObj.transform.parent = parentPosition;
                }
            }

            TreeRotation[] treeSets = parentPosition.gameObject.GetComponentsInChildren<TreeRotation>();

            foreach (TreeRotation tree in treeSets) {
                tree.RotateThisTree();
            }
        }
        
    }

    /// <summary>
    /// Tests up to eleven candidates 20 above the bank and returns the first ground hit raised by
    /// yOffset. The eleventh candidate is cast but ignored, because at attempts 10 the loop ends
    /// and Vector3.zero is returned, the failure value every caller checks.
    /// </summary>
    private Vector3 GetSpawnPositionInRange(Transform parentPosition, float minX, float maxX, float yOffset) {
        Vector3 p = parentPosition.position + new Vector3(Random.Range(minX, maxX), 20, Random.Range(-5.5f, 5.5f));
        int attempts = 0;
        while (!TestPosition(p) && attempts < 10) {
            p = parentPosition.position + new Vector3(Random.Range(minX, maxX), 20, Random.Range(-5.5f, 5.5f));
            attempts++;
        }

        if (attempts < 10) {
            mSpawnPosition += Vector3.up * yOffset;
            return mSpawnPosition;
        }
        return Vector3.zero;
    }



    private Vector3 GetSpawnPosition(Transform parentPosition, float yOffset) {
        Vector3 p = GenerateRandomPosition(parentPosition.position);
        int attempts = 0;
        while (!TestPosition(p) && attempts < 10) {
            p = GenerateRandomPosition(parentPosition.position);
            attempts++;
        }

        if (attempts < 10) {
            mSpawnPosition += Vector3.up * yOffset;
            return mSpawnPosition;
        }
        return Vector3.zero;
    }

    /// <summary>
    /// Right banks span x -2.5 to 5 and left banks -5 to 2.5, so two thirds of the range lies away
    /// from the river.
    /// </summary>
    Vector3 GenerateRandomPosition(Vector3 basePostion) {
        Vector3 randomPos = Vector3.zero;
        if (basePostion.x > 0) {
            randomPos = basePostion + new Vector3(Random.Range(-2.5f, 5), 20, Random.Range(-5.5f, 5.5f));
        } else {
            randomPos = basePostion + new Vector3(Random.Range(-5f, 2.5f), 20, Random.Range(-5.5f, 5.5f));
        }
        return randomPos;
    }

    private bool TestPosition(Vector3 testPos) {
        RaycastHit hit;
        Ray ray = new Ray(testPos, Vector3.down);

        // A 21-unit ray from 20 above the bank reaches about 1 below it. Any hit records its point
        // and normal, but only a collider tagged ground counts as success; a miss resets them to
        // zero and up.
        if (Physics.Raycast(ray, out hit, 21f)) {
            mSpawnPosition = hit.point;
            mSpawnPosNormal = hit.normal;
            if (hit.collider.gameObject.CompareTag("ground")) {
                return true;
            } else {
                return false;
            }
        } else {
            mSpawnPosition = Vector3.zero;
            mSpawnPosNormal = Vector3.up;
            return false;
        }
    }


    public void ResetBanks() {
        StartCoroutine( "CreateNewBanks");
    }

    IEnumerator CreateNewBanks() {
        // Destroy is deferred to the end of the frame, so childCount stays fixed while this loop
        // runs.
        for (int i = 0; i < parentTrans.childCount; i++) {
            Destroy(parentTrans.GetChild(i).gameObject);
        }

        // Counters return to their start values so the spacing and the cliff/color cycle restart
        // as they did after Start.
        bankCount = 0;
        zOffset = 0;
        zDistanceCounter = 0;
        mNewBankLength = 13;
        // By the time this wait ends the destroyed banks are gone, so the new decoration rays
        // cannot land on them.
        yield return new WaitForSeconds(0.1f);
        for (int i = 0; i < bankAmount; i++) {
            GameObject newBank = Instantiate(bankPrefabs[Random.Range(0, bankPrefabs.Length)], new Vector3(-4.25f - multiplayerBankOffset, 0.12f, i * 13), Quaternion.Euler(-90, 90, 0));
            newBank.transform.parent = parentTrans;
            AddDecos(newBank.transform);
            GameObject newBank2 = Instantiate(bankPrefabs[Random.Range(0, bankPrefabs.Length)], new Vector3(4.25f + multiplayerBankOffset, 0.12f, i * 13), Quaternion.Euler(-90, -90, 0));
            newBank2.transform.parent = parentTrans;
            AddDecos(newBank2.transform);
            bankCount++;
        }
    }


}
