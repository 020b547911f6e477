/*
 * Picks which of four game-mode creators builds each level, never the same mode twice in a row,
 * and records the chosen creator's length and its time for the current difficulty. Start builds
 * the first level and passes its time to the GameTimer. stopLevel only tells the fourth creator to
 * stop shooting.
 */
using UnityEngine;

public class LevelCreator02 : MonoBehaviour {

	public int difficulty;
	public int startDifficulty;

	public float nextLevelTime;

	public float levelLength;
	float currentLength;

	int mLevelIdx;

	public GameMode01Creator mode01Script;
	public GameMode02Creator mode02Script;
	public GameMode03Creator mode03Script;
	public GameMode04Creator mode04Script;

	public GameTimer timeScript;

	// Use this for initialization
	void Start () {

        // Seeds the previous mode from 0 to 2 so the first pick excludes it; with 1, the first
        // level is mode 0, 2 or 3.
        mLevelIdx = Random.Range(0, 3);

		createLevel ();

		timeScript.setInitTime (nextLevelTime);
	}

	public void createLevel () {

        int mIdx = Random.Range(0, 4);
        while (mIdx == mLevelIdx) {
			mIdx = Random.Range (0, 4);
		}
		mLevelIdx = mIdx;

		switch (mLevelIdx) {
		

		case 0:
			mode01Script.createGM01Level (0);
			// currentLength accumulates across levels, while levelLength holds only this level's
			// length.
			currentLength += mode01Script.getLevelLength ();
			levelLength   =  mode01Script.getLevelLength ();
			nextLevelTime = mode01Script.getLevelTime (difficulty);
			break;
		case 1:
			mode02Script.createGM02Level (0);
			currentLength += mode02Script.getLevelLength ();
			levelLength   = mode02Script.getLevelLength ();
			nextLevelTime = mode02Script.getLevelTime (difficulty);
			break;
		case 2:
			mode03Script.createGM03Level (0);
			currentLength += mode03Script.getLevelLength ();
			levelLength   = mode03Script.getLevelLength ();
			nextLevelTime = mode03Script.getLevelTime (difficulty);
			break;
		case 3:
			mode04Script.createGM04Level (0);
			currentLength += mode04Script.getLevelLength ();
			levelLength   = mode04Script.getLevelLength ();
			nextLevelTime = mode04Script.getLevelTime (difficulty);
			break;
		}
	}

	public int getCurrentMode () {
		return mLevelIdx;
	}

	public void stopLevel () {
		mode04Script.stopShooting ();
	}
}
