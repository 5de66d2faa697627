/*
 * Shows a name and a score, rewriting each label only when its value changes.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class BestOfTodayUI : MonoBehaviour
{
	[SerializeField] Text nameText;
	[SerializeField] Text scoreText;

	ulong curBestScore = 0;

	public void Init()
	{
		this.nameText.text = string.Empty;
		this.scoreText.text = string.Empty;
		this.curBestScore = 0;
	}

	public void RefreshContent(string name, ulong score)
	{
		if(this.nameText.text != name)
		{
			this.nameText.text = name;
		}

		// After Init the cache is 0, so a first refresh with score 0 leaves the score label empty.
		if(this.curBestScore != score)
		{
			this.curBestScore = score;
			this.scoreText.text = score.ToString();
		}
	}
}
