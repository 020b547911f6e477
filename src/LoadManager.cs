/*
 * Loads the scene named by scene in the background, giving each progress icon a random sprite and
 * turning icons on as loading advances. The new scene is activated once loading reaches its ready
 * point.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections;

public class LoadManager : MonoBehaviour {

	public Image[] progressIcons;
	public Sprite[] progressSprites;

	public string scene;

	void Start ()
	{
		foreach (Image img in this.progressIcons)
		{
			img.sprite = progressSprites[Random.Range(0, this.progressSprites.Length)];
			img.gameObject.SetActive(false);
		}
		StartCoroutine("AsynchronousLoad");
	}

	IEnumerator AsynchronousLoad()
	{
		// Starts the load one frame after Start.
		yield return null;

		AsyncOperation ao = SceneManager.LoadSceneAsync(scene);
		ao.allowSceneActivation = false;

		while (!ao.isDone)
		{
			// With allowSceneActivation false, Unity holds progress at 0.9, so dividing by 0.9
			// maps it to 0..1.
			float progress = Mathf.Clamp01(ao.progress / 0.9f);
			for (int i = 0; i < progressIcons.Length; i++)
			{
				// Icon i shows once i < progress×6, so progress 0.5 shows icons 0 to 2.
				if (i < progress * 6f && !progressIcons[i].gameObject.activeSelf)
				{
					progressIcons[i].gameObject.SetActive(true);
				}
			}
			Debug.Log("Loading progress: " + (progress * 100f) + "%");
			if (ao.progress == 0.9f)
			{
				ao.allowSceneActivation = true;
			}
			yield return null;
		}
	}
}
