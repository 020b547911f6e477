/*
 * Builds the track in sections of levelLength ahead of parentTrans. Each section is a row of slots
 * spaced obstacleDistance apart, and every slot blocks two of three lanes with obstacles and
 * leaves one open. Rows of timeto objects lead from one slot's open lane toward the next. Start
 * builds two sections, and Update builds another each time parentTrans travels a further
 * levelLength, raising level every second section up to maxLevel. createLevel reads the per-level
 * settings, fills objectList and timetoList, spawns at spawnPositions plus a z offset, then sets
 * the spawn points to z = levelLength for the next section.
 */
using UnityEngine;

public class LevelCreator : MonoBehaviour {

	public float levelLength;				// level length
	float lengthCounter;					// length counter
	float zOffset;							// z offset

	public int timetoNumber;						// number of timetos in length range
	int levelSectionDone;
	int[] objectList;						// object list
	int[] timetoList;

	public int level = 1;					// current difficulty level
	public int firstLevel = 1;

	public GameObject[] obstacleObjs;
	public GameObject coinObj;
	public Transform parentTrans;
	public Vector3[] spawnPositions;

	public GameObject timetoObj;

	public GameObject[] powerUps;

	// enivronment-object secific
	public float obstacleDistance = 10f;	// default distance between obstacle-obstacle, obstacle-timeto
	public float timetoDistance = 2f;		// default distance between timeto-timeto

	int mLastPathIdx = 1;

    // for bear paw
    public Vector3 pawSpawnPos;
    public GameObject bearPaw;
    public GameObject pawIndicator;
    public GameObject bearPawTrigger;

    // Use this for initialization
    void Start () {

		if (level > 0) {
			setLevelPrefixes();
		}

		createLevel ();
		zOffset = 0f;
		createLevel ();
	}

	// Update is called once per frame
	void Update () {

        if (Mathf.Abs(parentTrans.position.z) - lengthCounter > levelLength) {

			lengthCounter += levelLength;
			// Moves the new section back by the overshoot so sections stay contiguous: with
			// levelLength 50 and lengthCounter 0, |z| = 50.4 sets lengthCounter to 50 and zOffset
			// to -0.4.
			zOffset = (Mathf.Abs (parentTrans.position.z) - lengthCounter) * -1f;

			levelSectionDone++;
			// Level rises after every second section; once level reaches maxLevel the counter is
			// no longer reset.
			if (level <  maxLevel && levelSectionDone == 2) {
				level++;
				levelSectionDone = 0;
				Debug.Log("Level up. Current level is " + level);
			}
			createLevel ();
		}
	}

	/// <summary>
	/// Levels 0 to 7 set levelLength and timetoNumber, and other values keep the inspector values.
	/// Longer sections give more slots, for example 70 / 10 gives 7 instead of 5.
	/// </summary>
	void setLevelPrefixes () {
		switch (level) {
		case 0:
			levelLength			= 50f;
			timetoNumber		= 0;
			break;
		case 1:
			levelLength			= 50f;
			timetoNumber			= 12;
			break;
		case 2:
			levelLength			= 50f;
			timetoNumber			= 11;
			break;
		case 3:
			levelLength			= 60f;
			timetoNumber			= 8;
			break;
		case 4:
			levelLength			= 60f;
			timetoNumber			= 6;
			break;
		case 5:
			levelLength			= 60f;
			timetoNumber			= 5;
			break;
		case 6:
			levelLength			= 70f;
			timetoNumber			= 5 + (Random.value > 0.7 ? 1 : 0);
			break;
		case 7:
			levelLength			= 70f;
			timetoNumber			= 6;
			break;
		default:
			break;
		}

	}

	public int maxLevel = 7;

	void createLevel () {

		setLevelPrefixes();

		createObjList ();

		// obstacles
		int firstSlot = 0;
		// Spawn points still at z = 0 mark the first section: its first two slots and all its
		// timetos are skipped, so the start stays clear. createLevel sets z to levelLength at its
		// end, so later sections begin at slot 0.
		if (spawnPositions [0].z == 0) {
			firstSlot = 2;
		}
		for (int i = firstSlot; i < objectList.Length; i++) {
			// 0 = left, 1 = center, 2 = right, 3 = left-center, 4 = left-right, 5 = center-right
			switch (objectList [i]) {
			case 0:
				AddObstacles (0, zOffset + i * obstacleDistance);
				break;
			case 1:
				AddObstacles (1, zOffset + i * obstacleDistance);
				break;
			case 2:
				AddObstacles (2, zOffset + i * obstacleDistance);
				break;
			case 3:
				AddObstacles (0, zOffset + i * obstacleDistance);
				AddObstacles (1, zOffset + i * obstacleDistance);
				break;
			case 4:
				AddObstacles (0, zOffset + i * obstacleDistance);
				AddObstacles (2, zOffset + i * obstacleDistance);
				break;
			case 5:
				AddObstacles (1, zOffset + i * obstacleDistance);
				AddObstacles (2, zOffset + i * obstacleDistance);
				break;
			default:
				break;
			}
		}

		// timetos
		if (firstSlot == 0) {
			createTimetoList();

			// Stops one slot short because each row heads toward the open lane of slot i + 1, and
			// timetoList has exactly that many entries.
			for (int i = firstSlot; i < objectList.Length - 1; i++) {
				// 0 = left, 1 = center, 2 = right, 3 = left-center, 4 = left-right, 5 = center-right
				int posIdx0 = 0;
				int posIdx1 = 0;

				if (timetoList [i] > 0) {		// if there must be timetos in the array


					if (i < objectList.Length - 1) {
						// posIdx1 is the lane left free by the next slot (for a single obstacle,
						// one of its two free lanes at random); codes 3, 4 and 5 leave lanes 2, 1
						// and 0 free.
						switch (objectList [i + 1]) {
						case 0:
							posIdx1 = 1;
							if (Random.value > 0.5f) {
								posIdx1 = 2;
							}
							break;
						case 1:
							posIdx1 = 0;
							if (Random.value > 0.5f) {
								posIdx1 = 2;
							}
							break;
						case 2:
							posIdx1 = 0;
							if (Random.value > 0.5f) {
								posIdx1 = 1;
							}
							break;
						case 3:
							posIdx1 = 2;
							break;
						case 4:
							posIdx1 = 1;
							break;
						case 5:
							posIdx1 = 0;
							break;
						default:
							break;
						}
					}

					// posIdx0 is the lane free at this slot, chosen the same way, so the row
					// starts in the current gap and bends toward the next one.
					switch (objectList [i]) {
					case 0:
						posIdx0 = 1;
						if (Random.value > 0.5f) {
							posIdx0 = 2;
						}

						AddTimeto (posIdx0, posIdx1, timetoList [i], i * obstacleDistance, i);
						break;
					case 1:
						posIdx0 = 0;
						if (Random.value > 0.5f) {
							posIdx0 = 2;
						}
						AddTimeto (posIdx0, posIdx1, timetoList [i], i * obstacleDistance, i);
						break;
					case 2:
						posIdx0 = 0;
						if (Random.value > 0.5f) {
							posIdx0 = 1;
						}
						AddTimeto (posIdx0, posIdx1, timetoList [i], i * obstacleDistance, i);
						break;
					case 3:
						posIdx0 = 2;
						AddTimeto (posIdx0, posIdx1, timetoList [i], i * obstacleDistance, i);
						break;
					case 4:
						posIdx0 = 1;
						AddTimeto (posIdx0, posIdx1, timetoList [i], i * obstacleDistance, i);
						break;
					case 5:
						posIdx0 = 0;
						AddTimeto (posIdx0, posIdx1, timetoList [i], i * obstacleDistance, i);
						break;
					default:
						break;
					}
				}
			}
		}
		spawnPositions [0].z = levelLength;
		spawnPositions [1].z = levelLength;
		spawnPositions [2].z = levelLength;
	}

	void createObjList () {

		// One slot per obstacleDistance, rounded down: 50 / 10 gives 5 slots and 60 / 10 gives 6.
		int objectNumber = Mathf.FloorToInt(levelLength / obstacleDistance);
		objectList = new int[objectNumber];

		int idx = Random.Range (0, 3);
		for (int i = 0; i < objectNumber; i++) {
			// Re-rolls until the open lane differs from the previous slot's, including the last
			// slot of the previous section, because mLastPathIdx persists. idx 0, 1 and 2 map to
			// codes 5, 4 and 3, so idx is the open lane.
			while (idx == mLastPathIdx) {
				idx = Random.Range(0, 3);
			}
			switch (idx) {
			case 0:
				objectList[i] = 5;
				break;
			case 1:
				objectList[i] = 4;
				break;
			case 2:
				objectList[i] = 3;
				break;
			}
			mLastPathIdx = idx;
		}
	}

	void createTimetoList () {

		// One count per gap between consecutive slots.
		timetoList = new int[objectList.Length - 1];
		for (int i = 0; i < timetoList.Length; i++) {
			timetoList [i] = 0;
		}

		int cappedCount = 0;

		for (int i = 0; i < timetoNumber; i++) {
			// Only the first Length - cappedCount entries are eligible; full entries are swapped
			// past that boundary.
			int id = Random.Range (0, timetoList.Length - cappedCount);		// length - 1
			timetoList [id]++;

			if (level == maxLevel) {		// at the max level, spawn maximum two timetos at same place
				if (timetoList [id] == 2) {
					// Swaps the full entry with the last eligible one and shrinks the range, so
					// the value moved into id keeps its count. At other levels the cap is 3, so
					// with 4 gaps and 12 timetos every gap ends up with 3.
					timetoList [id] = timetoList [timetoList.Length - cappedCount - 1];		// length - 1
					timetoList [timetoList.Length - cappedCount - 1] = 2;
					cappedCount++;
				}
			} else {
				if (timetoList [id] == 3) {
					timetoList [id] = timetoList [timetoList.Length - cappedCount - 1];
					timetoList [timetoList.Length - cappedCount - 1] = 3;
					cappedCount++;
				}
			}
		}

		// Shuffled afterwards so the capped entries, gathered at the end, land in random gaps.
		ShuffleArray (timetoList);
	}

	void AddObstacles (int posIdx, float zOffset) {
		int objID = Random.Range (0, obstacleObjs.Length);
		GameObject obstacle = Instantiate (obstacleObjs [objID], spawnPositions [posIdx] + Vector3.forward * zOffset, Quaternion.Euler (-90f, Random.Range (0f, 360f), 0));
		obstacle.transform.parent = parentTrans;
	}

	void AddTimeto (int posIdx, int posIdx02, int num, float zOffset, int arrayIdx) {

		// Picks a random forward start inside the gap so the row fits before the next slot:
		// obstacleDistance 10, timetoDistance 2 and num 3 give Random.Range(0, 2), so 0 or 1.
		int dis = Random.Range(0, (int)(obstacleDistance - (num + 1) * timetoDistance));

        for (int i = 0; i < num; i++) {
            // Rows of more than two items step half the lateral distance and one timetoDistance
            // forward per item; rows of one or two step the full distance and twice as far. From
            // lane 0 to 2 with num 3, the x offsets are 0, 0.8, 1.6 and z 0, 2, 4 before zOffset
            // and dis are added.
            Vector3 spawnPos = spawnPositions[posIdx] + i * ((num > 2) ? 0.5f : 1f) * (Vector3.right * (posIdx02 - posIdx) * 0.8f) + Vector3.forward * ((i * ((num > 2) ? 1f : 2f)) * timetoDistance + zOffset + dis);
            GameObject timeto = Instantiate(timetoObj, spawnPos, Quaternion.Euler(0f, 0f, 0f));
            timeto.transform.parent = parentTrans;
		}

	}

	public void AddBearPaw () {
        // A yaw of ±90 points the paw's forward along +x or -x, picking a side at random.
        float dirVal = Random.value > 0.5f ? 90f : -90f;
        GameObject indicator = Instantiate(pawIndicator, pawSpawnPos, Quaternion.Euler(0f, dirVal, 0f));
        GameObject pawObj = Instantiate(bearPaw, pawSpawnPos, Quaternion.Euler(0f, dirVal, 0f));
        // Translate works in the paw's local space by default, so the paw starts 20 units out to
        // that side while the indicator stays at pawSpawnPos.
        pawObj.transform.Translate(0, 0, 20);
        indicator.transform.parent = parentTrans;
		pawObj.transform.parent = parentTrans;
	}

	/// <summary>
	/// Same in-place Fisher–Yates shuffle as InstantiateObj.ShuffleArray.
	/// </summary>
	public static void ShuffleArray<T>(T[] arr) {
		for (int i = arr.Length - 1; i > 0; i--) {
			int r = Random.Range(0, i + 1);
			T tmp = arr[i];
			arr[i] = arr[r];
			arr[r] = tmp;
		}
	}
}
