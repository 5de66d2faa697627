/*
 * Shows a player name and an optional region; InitData hides the region and RefreshRegion shows it
 * only for a non-empty string, rewriting text only when it differs.
 */
using UnityEngine;
using UnityEngine.UI;

public class NicknameUI : MonoBehaviour 
{
    public Text nameText;
    public Text regionText;

	public void InitData(string name)
	{
		if(string.Compare(this.nameText.text, name) != 0)
		{
			this.nameText.text = name;
		}

		this.regionText.gameObject.SetActive(false);
	}

	public void RefreshRegion(string region)
	{
        if (string.IsNullOrEmpty(region))
        {
            this.regionText.gameObject.SetActive(false);
        }
        else
        {
            this.regionText.gameObject.SetActive(true);
            if (string.Compare(this.regionText.text, region) != 0)
            {
                this.regionText.text = region;
            }
        }
	}
}
