using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the name of the skin being changed and, when head and tail differ, the other part's name
/// in a second half.
/// </summary>
public class NameController : MonoBehaviour {

	public SkinList skinItemList;

	public Text upperTitle;
	public Text lowerTitle;
	public GameObject upperTitleHalf;
	public GameObject lowerTitleHalf;

	public static NameController Instance { get; protected set; }
	
	void Awake () {
		// Singleton
		if (Instance != null)
		{
			Debug.LogError("CharMenu conflict");
		}
		Instance = this;
	}

	public void SwitchName(string type)
	{
		int currType = 0;
		int opType = 0;

		if (type == "head")
		{
			currType = CharMenu.Instance.getHeadIdx();
			opType = CharMenu.Instance.getButtIdx();
			this.upperTitle.text = TinyLocalization.LocalizationManager.GetTranslation(this.skinItemList.headList[currType].nameKey).ToString();
			// Matching head and tail indexes show one full-width title.
			if (currType != opType)
			{
				this.upperTitleHalf.SetActive(true);
				// Index 0 for the other part hides the lower title.
				if (opType != 0)
				{
					this.lowerTitleHalf.SetActive(true);
					this.lowerTitle.text = TinyLocalization.LocalizationManager.GetTranslation(this.skinItemList.tailList[opType].nameKey).ToString();
				}
				else
				{
					this.lowerTitleHalf.SetActive(false);
					this.lowerTitle.text = string.Empty;
				}
			}
			else
			{
				this.upperTitleHalf.SetActive(false);
				this.lowerTitleHalf.SetActive(false);
				this.lowerTitle.text = string.Empty;
			}
		}
		else if (type == "tail")
		{
			currType = CharMenu.Instance.getButtIdx();
			opType = CharMenu.Instance.getHeadIdx();
			this.upperTitle.text = TinyLocalization.LocalizationManager.GetTranslation(this.skinItemList.tailList[currType].nameKey).ToString();
			if (currType != opType)
			{
				this.upperTitleHalf.SetActive(true);
				if (opType != 0)
				{
					this.lowerTitleHalf.SetActive(true);
					this.lowerTitle.text = TinyLocalization.LocalizationManager.GetTranslation(this.skinItemList.headList[opType].nameKey).ToString();
				}
				else
				{
					this.lowerTitleHalf.SetActive(false);
					this.lowerTitle.text = string.Empty;
				}
			}
			else
			{
				this.upperTitleHalf.SetActive(false);
				this.lowerTitleHalf.SetActive(false);
				this.lowerTitle.text = string.Empty;
			}
		}
	}
}
