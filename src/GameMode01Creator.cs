/*
 * Builds an 80-unit level: a goal at zOffset + 80 turned 180° under parentTrans, plus the mode
 * description. getLevelTime maps difficulty 0, 1 and 2 to 16, 14 and 13 seconds, maps any other
 * value to 16, and stores the result in levelTime.
 */
using UnityEngine;

public class GameMode01Creator : GameModeCreator
{
    public void createGM01Level(float zOffset)
    {
        levelLength = 80f;
        GameObject goal = Instantiate(goalObj, Vector3.forward * (zOffset + levelLength), Quaternion.Euler(0f, 180f, 0f));
        goal.transform.parent = parentTrans;
        StartCoroutine("showDescription");
    }

    public float getLevelTime(int difficulty)
    {
        switch (difficulty)
        {
            case 0:
                levelTime = 16f;
                break;
            case 1:
                levelTime = 14f;
                break;
            case 2:
                levelTime = 13f;
                break;
            default:
                levelTime = 16f;
                break;
        }
        return levelTime;
    }
}
