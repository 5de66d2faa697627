/*
 * Android-only exit prompt: the back key, which Unity reports as Escape, opens a quit
 * confirmation. OK quits the app, while Cancel closes the prompt and re-arms the key.
 */
using UnityEngine;

namespace UI
{
    public class ToastExitGameUI : SingletonMonoBehavior<ToastExitGameUI>
    {
        public GameObject contentObj;
        private int escapeKeyDownTimes;

        void Update()
        {
            this.CheckAndroidEscapeKey();
        }

        private void CheckAndroidEscapeKey()
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                if (Input.GetKeyDown(KeyCode.Escape))
                {
                    this.escapeKeyDownTimes++;
                    // Only the first press shows the prompt; later presses just keep counting
                    // until Cancel resets the count to 0.
                    if (this.escapeKeyDownTimes == 1)
                    {
                        this.contentObj.SetActive(true);
                    }
                }
            }
        }

        public void OnOkBtnClick()
        {
            Application.Quit();
        }

        public void OnCancelBtnClick()
        {
            this.contentObj.SetActive(false);
            this.escapeKeyDownTimes = 0;
        }
    }
}
