/*
 * Fills the end-of-round achievement panel. SetupData writes the round length, hides the three
 * title objects, then shows the one that matches the achievement type. RefreshCountdown rewrites
 * the revive countdown text each time it is called.
 */
using UnityEngine;
using UnityEngine.UI;
using com.solvenor.snake.network;

public class BattleAchievementUI : MonoBehaviour
{
    [SerializeField]
    private Text lengthText;
    [SerializeField]
    private Text countdownText;
    [SerializeField]
    private GameObject rankTopTitle;
    [SerializeField]
    private GameObject breakthroughTitle;
    [SerializeField]
    private GameObject bestOfTodayTitle;
    [SerializeField]
    private Text rankText;

    public void RefreshCountdown(int leftTime)
    {
        countdownText.text = string.Format("立刻复活({0})", leftTime);
    }

    public void SetupData(uint score, EAchievementType type, int rankNum)
    {
        lengthText.text = "本轮长度:" + score;

        // All titles are hidden first, so a panel reused across rounds never keeps a title from an
        // earlier result. A type outside the switch leaves all three hidden.
        rankTopTitle.SetActive(false);
        breakthroughTitle.SetActive(false);
        bestOfTodayTitle.SetActive(false);

        switch (type)
        {
            case EAchievementType.RankTop:
                // Only the rank-top case writes rankNum. For other types the rank text keeps
                // whatever it held before.
                rankText.text = string.Format("第{0}名!", rankNum);
                rankTopTitle.SetActive(true);
                break;
            case EAchievementType.Breakthrough:
                breakthroughTitle.SetActive(true);
                break;
            case EAchievementType.BestOfToday:
                bestOfTodayTitle.SetActive(true);
                break;
        }
    }
}
