/*
 * Share screen that shows the player's share link when a player id exists and a fixed download
 * link otherwise. Its share button opens the share-platform panel with whichever link is
 * available.
 */
using com.solvenor.snake.network;
using UnityEngine;
using UnityEngine.UI;

namespace UI
{
    public class ShareUI : BaseUI
    {
        public Text linkText;

        void Start()
        {
            if (UserManager.Instance.playerId > 0)
            {
                this.linkText.text = UserManager.Instance.shareUrl;
            }
            else
            {
                this.linkText.text = "http://s.snakegame.example/snake/download.html";
            }
        }

        public void OnCloseBtnClick()
        {
            this.Pop();
        }

        public void OnShareLinkClick()
        {
            // This checks the URL itself rather than playerId, so a verified player with an empty
            // shareUrl still shares the fixed link.
            if (string.IsNullOrEmpty(UserManager.Instance.shareUrl))
            {
                ToastShareUI.Instance.ShowShareGetGold("http://s.snakegame.example/snake/download.html");
            }
            else
            {
                ToastShareUI.Instance.ShowShareGetGold(UserManager.Instance.shareUrl);
            }
        }
    }
}
