/*
 * Global toast and quit dialog. MakeToast sets the message, activates the text and restarts its
 * DOTween animation from the beginning, so a new toast replays in full even in mid-animation.
 * ShowDialog reveals a dialog whose OK button quits the app.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace UI
{
    public class ToastUI : SingletonMonoBehavior<ToastUI>
    {
        // 基础弹窗
        public Text hintText;
        public DOTweenAnimation hintAnimation;

        // Dialog
        public GameObject dialogObj;

        public void MakeToast(string msg)
        {
            this.hintText.text = msg;
            this.hintText.gameObject.SetActive(true);
            this.hintAnimation.DORestart();
        }

        /// <summary>
        /// A fixed message for failed user verification.
        /// </summary>
        public void MakeToastUserError()
        {
            this.MakeToast("用户验证失败");
        }

        public void ShowDialog()
        {
            this.dialogObj.SetActive(true);
        }

        public void OnBtnOkClick()
        {
            Application.Quit();
        }
    }
}
