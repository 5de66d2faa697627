/*
 * Skin shop that browses skins by a wrap-around index and shows whether the skin in view is
 * equipped, usable or for sale. Buy and select requests go to SkinManager, and their results
 * arrive through events subscribed in Start and removed in OnDestroy. A success refreshes the
 * panel and flashes an effect for half a second, while a purchase failing for lack of money opens
 * the share screen. Gold is mirrored from UserManager on each gold push and after a purchase.
 */
using com.solvenor.snake.network;
using UnityEngine;
using UnityEngine.UI;

namespace UI
{
    public class MallUI : BaseUI
    {
        public ShareUI shareUI;
        public Text goldText;

        public GameObject useFxObj;
        public GameObject buyFxObj;

        public GameObject useObj;
        public GameObject usingObj;
        public GameObject buyObj;
        public Image avatarImage;
        public Text skinPrice;

        /// <summary>
        /// This is the index of the skin on display, kept in the range 0 to GetSkinCount() - 1 by
        /// the next and previous buttons, and it starts at the equipped skin.
        /// </summary>
        private int nowIndex;

        void Start()
        {
            this.goldText.text = UserManager.Instance.gold.ToString();

            this.nowIndex = SkinManager.Instance.GetCurrentIndex();
            this.RefreshSkinData();

            this.RegisterEvents();
        }

        private void RegisterEvents()
        {
            UserManager.Instance.onGoldChangeEvent += this.OnUMGoldChangeEvent;
            SkinManager.Instance.OnPurchaseSkinEvent += this.OnSMPurchaseSkinEvent;
            SkinManager.Instance.OnSelectSkinEvent += this.OnSMSelectSkinEvent;
        }

        /// <summary>
        /// The managers outlive the shop, so its handlers go with it.
        /// </summary>
        void OnDestroy()
        {
            if (null != UserManager.Instance)
            {
                UserManager.Instance.onGoldChangeEvent -= this.OnUMGoldChangeEvent;
            }
            if (null != SkinManager.Instance)
            {
                SkinManager.Instance.OnPurchaseSkinEvent -= this.OnSMPurchaseSkinEvent;
                SkinManager.Instance.OnSelectSkinEvent -= this.OnSMSelectSkinEvent;
            }
        }

        private void OnUMGoldChangeEvent(ResultCode result, GoldPush push)
        {
            if(result == ResultCode.RESULT_SUCCESS)
            {
                this.goldText.text = UserManager.Instance.gold.ToString();
            }
        }

        private void OnSMPurchaseSkinEvent(ResultCode result, PurchaseSkinResponse resp)
        {
            if(result == ResultCode.RESULT_SUCCESS)
            {
                this.RefreshSkinData();
                // Gold is re-read right after a successful purchase, not only on the gold event.
                this.goldText.text = UserManager.Instance.gold.ToString();

                this.buyFxObj.SetActive(true);
                // Invoke finds the method by its name string, so renaming HideBuyFxObj or
                // HideUseFxObj would leave the effect on without any compile error.
                this.Invoke("HideBuyFxObj", 0.5f);
            }
            else if(result == ResultCode.RESULT_NOT_ENOUGH_MONEY)
            {
                // Instead of buying, the share screen is pushed on top of the shop.
                this.Push(this.shareUI, false);
            }
        }

        private void OnSMSelectSkinEvent(ResultCode result, SelectSkinResponse resp)
        {
            if (result == ResultCode.RESULT_SUCCESS)
            {
                this.RefreshSkinData();
                this.useFxObj.SetActive(true);
                this.Invoke("HideUseFxObj", 0.5f);
            }
        }

        public override void Show()
        {
            base.Show();
        }

        public override void Hide()
        {
            base.Hide();
        }

        private void HideUseFxObj()
        {
            this.useFxObj.SetActive(false);
        }

        private void HideBuyFxObj()
        {
            this.buyFxObj.SetActive(false);
        }

        public void OnBuyBtnClick()
        {
            // This buys the skin in view, not the equipped one.
            var skin = SkinManager.Instance.GetSkin(this.nowIndex);
            SkinManager.Instance.SendPurchaseSkin(skin.skinId);
        }

        public void OnUseBtnClick()
        {
            var skin = SkinManager.Instance.GetSkin(this.nowIndex);
            SkinManager.Instance.SendSelectSkin(skin.skinId);
        }

        public void OnBackBtnClick()
        {
            this.Pop();
        }

        public void OnNextBtnClick()
        {
            // With 5 skins, index 4 wraps to 0.
            if((this.nowIndex + 1) >= SkinManager.Instance.GetSkinCount())
            {
                this.nowIndex = 0;
            }
            else
            {
                ++this.nowIndex;
            }

            this.RefreshSkinData();
        }

        public void OnPreBtnClick()
        {
            if((this.nowIndex - 1) < 0)
            {
                // With 5 skins, index 0 wraps to 4.
                this.nowIndex = SkinManager.Instance.GetSkinCount() - 1;
            }
            else
            {
                --this.nowIndex;
            }

            RefreshSkinData();
        }

        public void OnShareBtnClick()
        {
            this.Push(this.shareUI, false);
        }

        private void RefreshSkinData()
        {
            var skin = SkinManager.Instance.GetSkin(this.nowIndex);
            this.avatarImage.sprite = SkinManager.Instance.GetAvatarSprite(skin.skinId);
            // Exactly one of the three objects ends up active. The equipped check comes first, so
            // an equipped skin shows as in use whatever its isUnlocked value.
            if (skin.skinId == SkinManager.Instance.skinId)
            {
                this.usingObj.SetActive(true);
                this.useObj.SetActive(false);
                this.buyObj.SetActive(false);
            }
            else if (skin.isUnlocked)
            {
                this.usingObj.SetActive(false);
                this.useObj.SetActive(true);
                this.buyObj.SetActive(false);
            }
            else
            {
                this.usingObj.SetActive(false);
                this.useObj.SetActive(false);
                this.buyObj.SetActive(true);
                // The price text is written only in the buy state, so it can still hold an older
                // price while hidden.
                this.skinPrice.text = skin.price.ToString();
            }
        }
    }
}
