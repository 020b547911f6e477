/*
 * Builds an endless three-lane river course in sections, parenting every rock, obstacle, bridge
 * and food pickup to parentTrans. Start and ResetRiverSequence lay sections forward from the spawn
 * points. After that, Update adds one section each time parentTrans has moved, in negative z, a
 * full section length past the last counter mark. CreateLevel drives each section: CreateObjList
 * picks which lane stays open in each row, AddObstacles blocks the other lanes, and extra rocks
 * may follow. Then setNextLevelPrefixes rolls the next section's length, spacing and time, so the
 * food placed by AddTimeto carries that time. Difficulty level rises every eight sections up to
 * maxLevel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LevelCreator03 : MonoBehaviour
{
	// level info
	public int maxLevel = 4;
	public int level = 0;
	public int firstLevel = 0;
	/// <summary>
	/// Count of sections built since Start or the last reset; every eighth one raises level.
	/// </summary>
	private int mCreatedSection = 0;
	public float nextLevelLength;
	/// <summary>
	/// Length of the section built last, read by Update and the laying loops to know where the next
	/// section begins.
	/// </summary>
	private float mLastLevelLength;
	public float levelTime;

	// level object
	public GameObject bridgeObj;
	public GameObject rock_0;
	public GameObject[] obstacleObjs = null;
	public Transform parentTrans = null;
	public Vector3[] spawnPositions;
	public GameObject foodGrp = null;
	public GameObject[] foodObjs;
	public GameTimer timeScript;

	// field obstacle/timeto
	public float obstacleDistance = 10f;
	/// <summary>
	/// Z offset, added to the spawn points, where the section being built starts; negative while
	/// laying sections in Start and after an overshoot in Update.
	/// </summary>
	private float mZOffset;
	/// <summary>
	/// Distance parentTrans has travelled that past sections already cover.
	/// </summary>
	private float mLengthCounter = 0;
	/// <summary>
	/// Open lane (0 to 2) of the last row built; AddTimeto also puts the food pickup in this lane.
	/// </summary>
	private int mLastPathIdx = 1;
	/// <summary>
	/// Per-row codes: 3, 4 and 5 block two lanes, leaving lane 2, 1 or 0 open; 0 to 2 block only
	/// that one lane.
	/// </summary>
	private int[] mObjectList;
	private int[] mExtraObjectList;
	private int[] mTimetoList;
	private int mLevelType = 0;
	/// <summary>
	/// Copy of spawnPositions, needed because Start shifts the live array and ResetRiverSequence
	/// must restore it.
	/// </summary>
	private Vector3[] mStartSpawnPositions;

	// others
	private int mThemeIdx;

	private void Start()
	{
		mStartSpawnPositions = (Vector3[])spawnPositions.Clone();
		// Example: spawn z 20 and sections of 12 give offsets -20, then -8, then 4, which ends the
		// loop; the spawn points then move to z 24 and one more section is built from offset 0.
		mZOffset = spawnPositions[0].z * -1f;
		while (mZOffset <= 0f)
		{
			CreateLevel();
			mZOffset += mLastLevelLength;
		}
		spawnPositions[0].z += mZOffset;
		spawnPositions[1].z += mZOffset;
		spawnPositions[2].z += mZOffset;
		mZOffset = 0f;
		CreateLevel();
	}

	private void Update()
	{
		// At most one section is added per frame; the absolute z means the river is expected to
		// move in negative z.
		if (Mathf.Abs(parentTrans.position.z) - mLengthCounter > mLastLevelLength)
		{
			mLengthCounter += mLastLevelLength;
			// Example: last length 12, counter 0, parent at z -12.5: the counter becomes 12 and
			// the offset -0.5, so the new section starts 0.5 before the spawn points and absorbs
			// the overshoot.
			mZOffset = (Mathf.Abs(parentTrans.position.z) - mLengthCounter) * -1f;
			CreateLevel();
		}
	}

	private void setNextLevelPrefixes()
	{
		// Integer Random.Range excludes 3, so the type is 0, 1 or 2; it also steers lane choice in
		// CreateObjList and the extra rocks.
		mLevelType = Random.Range(0, 3);
		// Levels 0, 1 and 2 have their own table and any higher level uses the last one; from
		// level 1, type 1 halves the spacing so a section holds two rows, e.g. 13 long at 6.5
		// apart.
		if (level == 0)
		{
			switch (mLevelType)
			{
				case 0:
					nextLevelLength = 9f;
					obstacleDistance = 9f;
					levelTime = 9f;
					break;
				case 1:
					nextLevelLength = 10f;
					obstacleDistance = 10f;
					levelTime = 9.5f;
					break;
				case 2:
					nextLevelLength = 12f;
					obstacleDistance = 12f;
					levelTime = 10f;
					break;
			}
		}
		else if (level == 1)
		{
			switch (mLevelType)
			{
				case 0:
					nextLevelLength = 12f;
					obstacleDistance = 12f;
					levelTime = 7.5f;
					break;
				case 1:
					nextLevelLength = 13f;
					obstacleDistance = 6.5f;
					levelTime = 8f;
					break;
				case 2:
					nextLevelLength = 16f;
					obstacleDistance = 16f;
					levelTime = 7f;
					break;
			}
		}
		else if (level == 2)
		{
			switch (mLevelType)
			{
				case 0:
					nextLevelLength = 15f;
					obstacleDistance = 15f;
					levelTime = 7f;
					break;
				case 1:
					nextLevelLength = 16f;
					obstacleDistance = 8f;
					levelTime = 7.5f;
					break;
				case 2:
					nextLevelLength = 20f;
					obstacleDistance = 20f;
					levelTime = 7f;
					break;
			}
		}
		else
		{
			switch (mLevelType)
			{
				case 0:
					nextLevelLength = 17f;
					obstacleDistance = 17f;
					levelTime = 7f;
					break;
				case 1:
					nextLevelLength = 16f;
					obstacleDistance = 8f;
					levelTime = 7f;
					break;
				case 2:
					nextLevelLength = 20f;
					obstacleDistance = 20f;
					levelTime = 6.5f;
					break;
			}
		}
	}

	private void CreateLevel()
	{	
		// The length is fixed before setNextLevelPrefixes overwrites nextLevelLength; mLevelType
		// and obstacleDistance used below are likewise the values rolled at the end of the
		// previous call.
		mLastLevelLength = nextLevelLength;
		CreateObjList();
		// create obstacle
		for (int i = 0; i < mObjectList.Length; i++)
		{
			switch (mObjectList[i])
			{
				case 0:
					// Row i sits (i+1) spacings in, so the last row lands on or near the section's
					// end, e.g. rows at 6.5 and 13 in a 13-long section.
					AddObstacles(0, mZOffset + (i + 1) * obstacleDistance);
					break;
				case 1:
					AddObstacles(1, mZOffset + (i + 1) * obstacleDistance);
					break;
				case 2:
					AddObstacles(2, mZOffset + (i + 1) * obstacleDistance);
					break;
				case 3:
					AddObstacles(0, mZOffset + (i + 1) * obstacleDistance);
					AddObstacles(1, mZOffset + (i + 1) * obstacleDistance);
					break;
				case 4:
					AddObstacles(0, mZOffset + (i + 1) * obstacleDistance);
					AddObstacles(2, mZOffset + (i + 1) * obstacleDistance);
					break;
				case 5:
					AddObstacles(1, mZOffset + (i + 1) * obstacleDistance);
					AddObstacles(2, mZOffset + (i + 1) * obstacleDistance);
					break;
			}
			
			// With mThemeIdx 1, each row has a 20% chance of a bridge over the middle lane at that
			// row's z, scaled 65 times.
			if(mThemeIdx == 1 && Random.value > 0.8f)
			{
				GameObject bridgeInstant = Instantiate(bridgeObj, spawnPositions[1] + Vector3.forward * (mZOffset + (i + 1) * obstacleDistance), Quaternion.Euler(-90f, 90f, 0f));
				bridgeInstant.transform.parent = parentTrans;
				bridgeInstant.transform.localScale = Vector3.one * 65f;
			}
		}

		// add extra obstacle
		if (mExtraObjectList != null)
		{
			AddExtraObstacles();
		}
		
		// Runs after all obstacles are placed and before AddTimeto, so the food receives the next
		// section's levelTime.
		setNextLevelPrefixes();
		// The food goes at the section's end, in the lane the last row left open.
		AddTimeto(mLastPathIdx, mZOffset + mLastLevelLength);

		mCreatedSection = mCreatedSection + 1;
		// Example: level starting at 0 with maxLevel 4 reaches 1, 2, 3 and 4 after sections 8, 16,
		// 24 and 32.
		if (mCreatedSection % 8 == 0 && level < maxLevel)
		{
			 level = level + 1;
		}
	}

	private void CreateObjList()
	{
		// Rows are length over spacing rounded up: 10/10 gives 1, 13/6.5 gives 2, 10/4 gives 3.
		int rowCount = Mathf.FloorToInt(mLastLevelLength / obstacleDistance);
		if (mLastLevelLength % obstacleDistance > 0f)
		{
			rowCount++;
		}
		mObjectList = new int[rowCount];
		int pathIdx = mLastPathIdx;
		int oldPathIdx = mLastPathIdx;
		for (int i = 0; i < rowCount; i++)
		{
			// Types 0 and 1 re-roll the open lane until it differs from the previous row's; type 2
			// keeps one lane open for the whole section.
			if (mLevelType < 2)
			{
				while (pathIdx == mLastPathIdx)
				{
					pathIdx = Random.Range(0, 3);
				}
			}
			switch (pathIdx)
			{
				case 0:
					mObjectList[i] = 5;
					break;
				case 1:
					mObjectList[i] = 4;
					break;
				case 2:
					mObjectList[i] = 3;
					break;
			}
			// Stored per row so the next row's re-roll compares against this row.
			mLastPathIdx = pathIdx;
		}
		// Extra rocks only from level 3 up, half the time; the section's first and last open lanes
		// decide where they go.
		if (Random.value > 0.5f && level > 2)
		{
			CreateExtraObjList(oldPathIdx, pathIdx);
		}
		else
		{
			mExtraObjectList = null;
		}
	}

	private void AddObstacles(int posIdx, float zOffset)
	{
		// Integer Random.Range excludes the upper bound, so every prefab index can be picked.
		int objIdx = Random.Range(0, obstacleObjs.Length);
		// create rock_0 
		GameObject rockInstant = Instantiate(rock_0, spawnPositions[posIdx] - Vector3.up * 0.28f + Vector3.forward * zOffset, Quaternion.identity);
		// create obstacle
		GameObject obstacleInstant = Instantiate(obstacleObjs[objIdx], Vector3.up * 0.28f, Quaternion.Euler(-90f, Random.Range(0f, 360f), 0f));
		// set parent
		rockInstant.transform.parent = parentTrans;
		// With worldPositionStays false, the obstacle's 0.28 up position and random yaw become
		// local values, so it stands 0.28 above the rock's origin.
		obstacleInstant.transform.SetParent(rockInstant.transform, false);
	}

	private void CreateExtraObjList(int oldPathIdx, int newPathIdx)
	{
		// Each inner switch ends in return, which closes the outer cases 0 and 1; types 0 and 1
		// give two extra rocks, and type 2 gives one in the previous section's last open lane.
		switch (mLevelType)
		{
			case 0:
				mExtraObjectList = new int[2];
				switch (oldPathIdx)
				{
					case 0:
						mExtraObjectList[0] = 1;
						break;
					case 1:
						mExtraObjectList[0] = newPathIdx;
						break;
					case 2:
						mExtraObjectList[0] = 1;
						break;
				}
				switch (newPathIdx)
				{
					case 0:
						mExtraObjectList[1] = 2;
						return;
					case 1:
						mExtraObjectList[1] = oldPathIdx;
						return;
					case 2:
						mExtraObjectList[1] = 0;
						return;
					default:
						return;
				}
				case 1:
				mExtraObjectList = new int[2];
				switch (oldPathIdx)
				{
					case 0:
						mExtraObjectList[0] = 1;
						break;
					case 1:
						// RoundToInt of a random 0..1 value gives 0 or 1, so this picks lane 0 or
						// lane 2.
						mExtraObjectList[0] = Mathf.RoundToInt(Random.value) * 2;
						break;
					case 2:
						mExtraObjectList[0] = 1;
						break;
				}
				switch (newPathIdx)
				{
					case 0:
						mExtraObjectList[1] = 2;
						return;
					case 1:
						mExtraObjectList[1] = Mathf.RoundToInt(Random.value) * 2;
						return;
					case 2:
						mExtraObjectList[1] = 0;
						return;
					default:
						return;
				}
				case 2:
				mExtraObjectList = new int[1];
				mExtraObjectList[0] = oldPathIdx;
				break;
		}
	}

	private void AddExtraObstacles()
	{
		// Integer ranges give margins of 0.8 to 3.2; for type 2 the start margin becomes 8 to 12.
		float startMargin = Random.Range(1, 5) * 0.8f;
		float endMargin = Random.Range(1, 5) * 0.8f;
		if (mLevelType == 2)
		{
			startMargin = Random.Range(10, 16) * 0.8f;
		}
		for (int i = 0; i < mExtraObjectList.Length; i++)
		{
			switch (mExtraObjectList[i])
			{
				case 0:
					// Entry 0 lands at startMargin and entry 1 at length minus endMargin: length
					// 15, start 1.6 and end 2.4 put them 1.6 and 12.6 past mZOffset.
					AddObstacles(0, startMargin + mZOffset + i * (nextLevelLength - startMargin - endMargin));
					break;
				case 1:
					AddObstacles(1, startMargin + mZOffset + i * (nextLevelLength - startMargin - endMargin));
					break;
				case 2:
					AddObstacles(2, startMargin + mZOffset + i * (nextLevelLength - startMargin - endMargin));
					break;
				case 3:
					AddObstacles(0, mZOffset + (i + 1) * obstacleDistance);
					AddObstacles(1, mZOffset + (i + 1) * obstacleDistance);
					break;
				case 4:
					AddObstacles(0, mZOffset + (i + 1) * obstacleDistance);
					AddObstacles(2, mZOffset + (i + 1) * obstacleDistance);
					break;
				case 5:
					AddObstacles(1, mZOffset + (i + 1) * obstacleDistance);
					AddObstacles(2, mZOffset + (i + 1) * obstacleDistance);
					break;
			}
		}
	}

	private void AddTimeto(int posIdx, float zOffset)
	{
		// The food group floats 0.2 above the lane point, with a random food model nested at its
		// origin.
		GameObject foodGrpInstant = Instantiate(foodGrp, spawnPositions[posIdx] + Vector3.forward * zOffset + Vector3.up * 0.2f, Quaternion.identity);
		GameObject foodInstant = Instantiate(foodObjs[UnityEngine.Random.Range(0, foodObjs.Length)], Vector3.zero, Quaternion.identity);
		foodInstant.transform.SetParent(foodGrpInstant.transform, false);
		// levelTime here already belongs to the next section, because setNextLevelPrefixes ran
		// first.
		foodGrpInstant.GetComponent<timeto02Ctrl>().setNextLevelTime(levelTime);
		foodGrpInstant.transform.parent = parentTrans;
	}

	public void ResetRiver()
	{
		// Runs as a coroutine so the rebuild can wait after the old objects are destroyed.
		StartCoroutine("ResetRiverSequence");
	}

	private IEnumerator ResetRiverSequence()
	{
		for (int i = 0; i < parentTrans.childCount; i++)
		{
			// Destroy takes effect at the end of the frame, so the children stay in place and the
			// indexes stay valid during this loop.
			Destroy(parentTrans.GetChild(i).gameObject);
		}

		// Restores the state Start began with, but with length and spacing set to 12 and level set
		// to firstLevel.
		mCreatedSection = 0;
		mLastPathIdx = 1;
		mLevelType = 0;
		mStartSpawnPositions.CopyTo(spawnPositions, 0);
		mZOffset = spawnPositions[0].z * -1f;
		nextLevelLength = 12f;
		mLengthCounter = 0f;
		obstacleDistance = 12f;
		level = firstLevel;
		
		// The short wait lets the destroyed objects go before the new course is parented.
		yield return new WaitForSeconds(.1f);
		
		while (mZOffset <= 0f)
		{
			CreateLevel();
			mZOffset += mLastLevelLength;
		}
		// The spawn points, back at their start above, are shifted as in Start.
		spawnPositions[0].z += mZOffset;
		spawnPositions[1].z += mZOffset;
		spawnPositions[2].z += mZOffset;
		mZOffset = 0f;
		CreateLevel();
	}
}
