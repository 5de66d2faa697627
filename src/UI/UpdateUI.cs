/*
 * Update prompt that shows the new version in its message and opens the stored download URL on OK.
 * Cancel quits the app when UserManager's forceUpdate is 1, and otherwise pops the panel.
 */
using UnityEngine;
using UnityEngine.UI;

namespace UI
{
    public class UpdateUI : BaseUI
    {
        public Text msgText;

        private string downloadUrl;

        public UpdateUI()
            : base()
        {
        }

        public void RefreshData(string version, string url)
        {
            downloadUrl = url;
            msgText.text = "发现新版本" + version + ",是否更新?";
        }

        public void OnOkBtnClick()
        {
            Application.OpenURL(downloadUrl);
        }

        public void OnCancelBtnClick()
        {
            if (SingletonMonoBehavior<UserManager>.Instance.forceUpdate == 1)
            {
                Application.Quit();
            }
            else
            {
                Pop();
            }
        }
    }
}
