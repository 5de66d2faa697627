/*
 * Share panel singleton: each Show method fills in the title, summary, link and icon for one kind
 * of share. It then activates the background and slides the content up to y 0 over 0.4 s. Each
 * platform button passes the stored fields to ShareManager or the clipboard and closes through
 * CancalPlatform. The fields persist between shows, so a button always uses the values from the
 * last Show call.
 */
using UnityEngine;
using DG.Tweening;
using com.solvenor.snake.network;
using Base;

namespace UI
{
    public class ToastShareUI : SingletonMonoBehavior<ToastShareUI>
    {
        public GameObject platformObj;
        public GameObject platformContentObj;

        private string shareUrl;
        private string title;
        private string summary;
        private string image;

        public void OnWeixinMessageBtnClick()
        {
            ShareManager.Instance.ShareToWeixinMessage(this.title, this.summary, this.shareUrl);
            this.CancalPlatform();
        }

        public void OnWeixinPengyouBtnClick()
        {
            ShareManager.Instance.ShareToPengyou(this.summary, this.summary, this.shareUrl);
            this.CancalPlatform();
        }

        public void OnQQBtnClick()
        {
            ShareManager.Instance.ShareToQQ(this.title, this.summary, this.shareUrl, this.image);
            this.CancalPlatform();
        }

        public void OnCopyBtnClick()
        {
            // This copies the link stored by the most recent Show call.
            DeviceUtility.CopyContent2Clipboard(shareUrl);
            ToastUI.Instance.MakeToast("已经复制到剪切板");
            this.CancalPlatform();
        }

        public void OnCancelBtnClick()
        {
            this.CancalPlatform();
        }

        public void ShowShareGetGold(string url)
        {
            this.shareUrl = url;
            this.title = "暴走贪吃蛇";
            this.summary = "等我变大变粗，把你们全弄哭，快来一起玩暴走贪吃蛇吧！";    
            this.image = "http://s.snakegame.example/snake/icon_256x256.png";

            this.platformObj.SetActive(true);
            this.platformContentObj.transform.DOLocalMoveY(0, 0.4f);
        }

        public void ShowShareAchievement(EAchievementType type)
        {
            // The link is taken from UserManager as is, with no fallback when it is empty.
            this.shareUrl = UserManager.Instance.shareUrl;
            this.title = "暴走贪吃蛇";
            this.summary = this.GetAchievementShareContent(type);
            this.image = "http://s.snakegame.example/snake/icon_256x256.png";

            this.platformObj.SetActive(true);
            this.platformContentObj.transform.DOLocalMoveY(0, 0.4f);
        }

        public void ShowInviteFriend()
        {
            this.title = "暴走贪吃蛇";

            long playerId = UserManager.Instance.playerId;
            string nickname = UserManager.Instance.nickname;
            this.summary = nickname + "喊你来玩暴走贪吃蛇！等我变大变粗，把你们全弄哭！";
            string realhost = UserManager.Instance.realHost;
            int realPort = UserManager.Instance.realPort;
            // The invite link carries the player id, the real host and the port as query values.
            this.shareUrl = string.Format("http://s.snakegame.example/open?player_id={0}&server_ip={1}&server_port={2}", playerId, realhost, realPort);
            this.image = "http://s.snakegame.example/snake/icon_256x256.png";

            this.platformObj.SetActive(true);
            this.platformContentObj.transform.DOLocalMoveY(0, 0.4f);
        }

        private void CancalPlatform()
        {
            // The background is deactivated only after the 0.4 s slide-down ends. The content then
            // rests at -400, from which the next Show slides it back up.
            this.platformContentObj.transform.DOLocalMoveY(-400, 0.4f).OnComplete(this.HideBgCall);
        }

        private void HideBgCall()
        {
            this.platformObj.SetActive(false);
        }

        private string GetAchievementShareContent(EAchievementType type)
        {
            string content = string.Empty;

            // A type not listed here gets no prefix; the closing sentence is appended in every
            // case.
            switch (type)
            {
                case EAchievementType.BestOfToday:
                    {
                        content += "今日我最佳！我的分数：" + UserManager.Instance.myScore;
                    }
                    break;
                case EAchievementType.Breakthrough:
                    {
                        // Breakthrough reports the all-time best score, while the other two cases
                        // report the current score.
                        content += "历史最佳：" + UserManager.Instance.highestScore;
                    }
                    break;
                case EAchievementType.RankTop:
                    {
                        content += "上排行榜啦！我的分数：" + UserManager.Instance.myScore;
                    }
                    break;
            }

            content += "。等我变大变粗，把你们全弄哭，快来一起玩暴走贪吃蛇吧！";
            return content;
        }
    }
}
