/*
 * A singleton that puts the localized name of the selected head or tail skin in the upper title.
 * When the other part's index differs and is not 0, the lower title shows that part's name. Both
 * halves are shown in that case. Indexes come from CharMenu and names from SkinList keys via
 * TinyLocalization.
 */
using UnityEngine;
using UnityEngine.UI;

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
		// A type other than "head" or "tail" changes nothing.
		int currIdx = 0;
		int opIdx = 0;

		if (type == "head")
		{
			currIdx = CharMenu.Instance.getHeadIdx();
			// getButtIdx supplies the tail index, which is why it is looked up in tailList below.
			opIdx = CharMenu.Instance.getButtIdx();
			this.upperTitle.text = TinyLocalization.LocalizationManager.GetTranslation(this.skinItemList.headList[currIdx].nameKey).ToString();
			if (currIdx != opIdx)
			{
				this.upperTitleHalf.SetActive(true);
				// Index 0 on the other part hides the lower half even when indexes differ, e.g.
				// head 3 with tail 0 shows only the upper half.
				if (opIdx != 0)
				{
					this.lowerTitleHalf.SetActive(true);
					this.lowerTitle.text = TinyLocalization.LocalizationManager.GetTranslation(this.skinItemList.tailList[opIdx].nameKey).ToString();
				}
				else
				{
					this.lowerTitleHalf.SetActive(false);
					this.lowerTitle.text = string.Empty;
				}
			}
			else
			{
				// Matching indexes hide both half-titles and clear the lower text.
				this.upperTitleHalf.SetActive(false);
				this.lowerTitleHalf.SetActive(false);
				this.lowerTitle.text = string.Empty;
			}
		}
		else if (type == "tail")
		{
			// Mirrors the head branch with roles swapped, so the lower title reads from headList.
			currIdx = CharMenu.Instance.getButtIdx();
			opIdx = CharMenu.Instance.getHeadIdx();
			this.upperTitle.text = TinyLocalization.LocalizationManager.GetTranslation(this.skinItemList.tailList[currIdx].nameKey).ToString();
			if (currIdx != opIdx)
			{
				this.upperTitleHalf.SetActive(true);
				if (opIdx != 0)
				{
					this.lowerTitleHalf.SetActive(true);
					this.lowerTitle.text = TinyLocalization.LocalizationManager.GetTranslation(this.skinItemList.headList[opIdx].nameKey).ToString();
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
