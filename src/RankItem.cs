/*
 * A leaderboard row: Init sets its rank, name colour and optional sign icon, then SetData shows a
 * player's name and score and ClearData blanks them.
 */
using UnityEngine;
using UnityEngine.UI;
using Proto = com.solvenor.snake.network;

public class RankItem : MonoBehaviour
{
    public Text rankText;
    public Text nameText;
    public Text scoreText;
    public Image signImage;

    public void Init(int rank, Color nameColor, Sprite signSprite)
    {
        rankText.text = rank.ToString();
        nameText.color = nameColor;
        signImage.sprite = signSprite;
        // With a null sprite the sign image is hidden, so a row with no sign shows no empty image
        // box.
        signImage.gameObject.SetActive(null != signSprite);
        ClearData();
    }

    /// <summary>
    /// Replaces the rank text set by Init with the rank passed here.
    /// </summary>
    public void SetData(Proto.PlayerScore info, int rank)
    {
        rankText.text = rank.ToString();
        nameText.text = info.playerName;
        scoreText.text = info.score.ToString();
    }

    public void ClearData()
    {
        nameText.text = string.Empty;
        scoreText.text = string.Empty;
    }
}
