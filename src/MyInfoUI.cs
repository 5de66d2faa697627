/*
 * Shows the player's score and rank, caching both so a label is rewritten only when its value
 * changes; Init resets labels and caches to 0 together.
 */
using UnityEngine;
using UnityEngine.UI;

public class MyInfoUI : MonoBehaviour 
{
    public Text myScoreText;
    public Text myRankText;

	uint curScore;
	int curRank;

    public void Init()
    {
        myScoreText.text = "0";
        myRankText.text = "0";
        curScore = 0;
        curRank = 0;
    }

    public void RefreshMyInfo(uint score, int rank)
    {
        if (this.curScore != score)
        {
            this.curScore = score;
            myScoreText.text = score.ToString();
        }

        if (this.curRank != rank)
        {
            this.curRank = rank;
            myRankText.text = rank.ToString();
        }
    }

}
