/*
 * Plans a fixed-length course as arrays of section lengths and open-lane indexes. The lengths are
 * picked from per-difficulty tables and then shuffled. Network serialization writes and reads
 * nothing.
 */
using UnityEngine;
using UnityEngine.Networking;
using System.Collections.Generic;

public class MupltiplayerLevelCreator : NetworkBehaviour
{
	[SerializeField]
	private float mInitialLength;
	[SerializeField]
	private float mLevelLength;
	[SerializeField]
	private int mLevelDifficulty; 
	
	public GameObject rock_0;
	public GameObject[] obstacleObjs = null;
	public Transform parentTrans = null;
	public Vector3[] spawnPositions;
	public float secondRiverOffset;

	public List<List<float>> levelSectionLengths;
	private int[] mOpenningIdxes;
	private float[] mLevelSections;

	private void Start()
	{
	}

	private void CreateLevel()
	{
		// The first entry of the difficulty's list is used as the minimum; both the section count
		// and the short closing sections depend on it.
		float minSectionLength = levelSectionLengths[mLevelDifficulty][0];
		float remainingLength = mLevelLength - mInitialLength;
		// Example: level 100, initial 20 and minimum 10 give 8 sections.
		int sectionCount = Mathf.RoundToInt(remainingLength / minSectionLength);
		mOpenningIdxes = new int[sectionCount];
		mLevelSections = new float[sectionCount];
		for (int i = sectionCount - 1; i >= 0; i--)
		{
			// Sections fill from the end; once the remaining length is at or below the minimum,
			// the rest get the minimum, so the total can differ from the planned length.
			if (remainingLength > minSectionLength)
			{
				mLevelSections[i] = GetLevelSectionLength();
			}
			else
			{
				mLevelSections[i] = minSectionLength;
			}
			remainingLength -= mLevelSections[i];
			// Lanes are rolled per slot, and the shuffle below moves only the lengths, not the
			// lanes.
			mOpenningIdxes[i] = Random.Range(0, 3);
		}
		ShuffleArray<float>(mLevelSections);
	}

	private float GetLevelSectionLength()
	{
		int count = levelSectionLengths[mLevelDifficulty].Count;
		return levelSectionLengths[mLevelDifficulty][Random.Range(0, count)];
	}

	static public void ShuffleArray<T>(T[] arr) {
		// Fisher–Yates shuffle: each index from the end swaps with a random index at or below it;
		// integer Range excludes the upper bound, hence i + 1.
		for (int i = arr.Length - 1; i > 0; i--)
		{
			int rnd = UnityEngine.Random.Range(0, i + 1);
			T temp = arr[i];
			arr[i] = arr[rnd];
			arr[rnd] = temp;
		}
	}

	private void UNetVersion()
	{
	}

	public override bool OnSerialize(NetworkWriter writer, bool forceAll)
	{
		// Returning false tells UNet that nothing was written for this behaviour.
		return false;
	}

	public override void OnDeserialize(NetworkReader reader, bool initialState)
	{
	}
}
