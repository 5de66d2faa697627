/*
 * Fills the death panel. RefreshData chooses the message by what the snake hit and shows the other
 * player's name only for a player kill. RefreshCountdown updates the revive timer text.
 */
using UnityEngine;
using UnityEngine.UI;

public class BattleReviveUI : MonoBehaviour
{
    [SerializeField]
    private Text countdownText;
    [SerializeField]
    private Text selfText;

    [SerializeField]
    private GameObject otherObj;
    [SerializeField]
    private Text otherText;

    [SerializeField]
    private Text lengthText;

    public void RefreshCountdown(int leftTime)
    {
        countdownText.text = string.Format("立刻复活({0})", leftTime);
    }

    public void RefreshData(EKillOrigin origin, string other, uint score)
    {
        if (origin == EKillOrigin.Player)
        {
            selfText.text = "你一头撞到了";
            otherObj.SetActive(true);

            otherText.text = other;
        }
        else
        {
            selfText.text = "哎哟~你一头撞到了墙";
            // Hiding the name object for every non-player origin keeps a name from an earlier kill
            // from showing next to the wall message.
            otherObj.SetActive(false);
        }

        lengthText.text = "本轮长度:" + score;
    }
}
