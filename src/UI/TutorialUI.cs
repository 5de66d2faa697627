/*
 * Paged tutorial in which index selects one tip image and the matching indicator dot, and the last
 * page swaps the dots for an OK button. Show always restarts at page 0. While isGuidePoint is set,
 * each Next click reports guide point 1, and OK reports guide point 3 once and clears the flag.
 */
using UnityEngine;
using UnityEngine.UI;

namespace UI
{
    public class TutorialUI : BaseUI
    {
        public Sprite pointSprite1;
        public Sprite pointSprite2;
        public Image[] indicateImages;
        public Image[] tipsImages;
        public GameObject indicateObj;
        public Button okBtn;

        private int index;
        private bool isGuidePoint = true;

        protected override void Awake()
        {
            base.Awake();
            // The flag is copied from GlobalSetting.IsOldPlayer as is.
            this.isGuidePoint = GlobalSetting.IsOldPlayer;
        }

        public override void Show()
        {
            // The page is reset and drawn before base.Show, so the screen appears already on page
            // 0.
            this.index = 0;
            this.RefreshData();

            base.Show();
        }

        private void RefreshData()
        {
            for (int i = 0; i < this.tipsImages.Length; ++i)
            {
                this.tipsImages[i].gameObject.SetActive(i == this.index);
            }

            for (int i = 0; i < this.indicateImages.Length; ++i)
            {
                if (i == this.index)
                {
                    this.indicateImages[i].sprite = this.pointSprite1;
                }
                else
                {
                    this.indicateImages[i].sprite = this.pointSprite2;
                }
            }

            // The last page is judged by the number of indicator dots; with 3 dots, index 2 shows
            // OK.
            if (this.index == this.indicateImages.Length - 1)
            {
                this.indicateObj.SetActive(false);
                this.okBtn.gameObject.SetActive(true);
            }
            else
            {
                this.indicateObj.SetActive(true);
                this.okBtn.gameObject.SetActive(false);
            }
        }

        public void OnNextClick()
        {
            // The index is clamped, so on the last page it stays put but still refreshes and still
            // reports.
            if (this.index + 1 < this.indicateImages.Length)
            {
                ++this.index;
            }
            this.RefreshData();

            if(this.isGuidePoint)
            {
                // This is sent on every Next click while the flag is set, including clicks on the
                // last page.
                UserManager.Instance.SendGuidePoint(1);
            }
        }

        public void OnPreClick()
        {
            if (this.index - 1 >= 0)
            {
                --this.index;
            }
            this.RefreshData();
        }

        public void OnOkClick()
        {
            this.Pop();
            if(this.isGuidePoint)
            {
                UserManager.Instance.SendGuidePoint(3);
                // Clearing the flag stops any further reports from both OK and Next.
                this.isGuidePoint = false;
            }
        }
    }
}
