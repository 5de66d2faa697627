/*
 * Main menu screen that shows the best score and a nickname field, opens child screens and reacts
 * to UserManager and RoomManager events. Start refreshes the score, begins a repeating eye-spin
 * tick and subscribes the handlers. Opening the shop before the player has an id records the shop
 * in toUI and triggers connect-and-verify, and the verify handler then opens it. A successful room
 * join hides the menu.
 */
using DG.Tweening;
using com.solvenor.snake.network;
using Net.Http;
using System;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

namespace UI
{
    public class HomeUI : BaseUI
    {
        public InputField nameField;

        public MallUI mallUI;
        public ShareUI shareUI;
        public SettingUI settingUI;

        public UpdateUI updateUI;
        public TutorialUI tutorialUI;
        public ArenaUI arenaUI;

        public GameObject playFxObj;

        public Text bestText;

        public Transform eyeTran1;
        public Transform eyeTran2;

        /// <summary>
        /// This is the screen waiting to open after verification; the verify handler only checks it
        /// against the mall.
        /// </summary>
        private BaseUI toUI = null;

        void Start()
        {
            this.RefreshScoreData();
            // The first tick runs after 0.2 s, then one every 2 s.
            this.InvokeRepeating("EyeRotateTick", 0.2f, 2);
            this.RegisterEvents();
        }

        private void RegisterEvents()
        {
            UserManager.Instance.OnVerifyUserEvent += this.OnUMVerifyUserEvent;
            UserManager.Instance.onHttpErrorEvent += this.OnUMHttpErrorEvent;
            UserManager.Instance.onNetErrorEvent += this.OnUMNetErrorEvent;
            RoomManager.Instance.onJoinRoomEvent += this.OnRMJoinRoomEvent;
        }

        private void OnUMVerifyUserEvent(ResultCode result, UserVerifyResponse resp)
        {
            // The score is refreshed on every verify result, successful or not.
            this.RefreshScoreData();

            if (result == ResultCode.RESULT_SUCCESS)
            {
                if(resp.isNewUser)
                {
                    // A new user gets the tutorial pushed first, and a pending mall may be pushed
                    // right after it.
                    this.Push(this.tutorialUI, false);
                }
                nameField.text = UserManager.Instance.nickname;
                if(this.toUI == this.mallUI)
                {
                    // toUI is cleared before pushing so a later verification does not reopen the
                    // shop.
                    this.toUI = null;
                    this.Push(this.mallUI, false);
                }
            }
        }

        private void OnUMHttpErrorEvent(HttpResponse resp)
        {
            // The update screen opens for an old-version error, and also for a successful response
            // that carries a new version string.
            if (resp.errorCode == HttpResultCode.OldVersion)
            {
                this.ShowUpdateUI(resp.newVersion, resp.downloadUrl);
            }
            else if(resp.errorCode == HttpResultCode.Success 
                && !string.IsNullOrEmpty(resp.newVersion))
            {
                this.ShowUpdateUI(resp.newVersion, resp.downloadUrl);
            }
        }

        private void OnUMNetErrorEvent(ENetworkState state)
        {
            ToastUI.Instance.MakeToast("#网络异常# " + state);
        }

        private void OnRMJoinRoomEvent(ResultCode result, JoinRoomResponse resp)
        {
            this.RefreshScoreData();

            if (result == ResultCode.RESULT_SUCCESS)
            {
                this.Hide();
            }
        }

        void EyeRotateTick()
        {
            // Both eyes get the same random angle so they turn together, and the 0.5 s tween
            // finishes well inside the 2 s repeat.
            float rotz = UnityEngine.Random.Range(-360f, 360f);
            this.eyeTran1.DORotate(new Vector3(0, 0, rotz), 0.5f);
            this.eyeTran2.DORotate(new Vector3(0, 0, rotz), 0.5f);
        }

        public override void Show()
        {
            base.Show();
            this.RefreshScoreData();

            if (null != this.playFxObj)
            {
                this.playFxObj.SetActive(false);
            }
        }

        public override void Hide()
        {
            base.Hide();
            this.playFxObj.SetActive(false);
        }

        public void ShowUpdateUI(string version, string url)
        {
            this.updateUI.RefreshData(version, url);

            this.Push(this.updateUI, false);
        }

        public void OnStartBtnClick()
        {
            if(nameField.text.Length <= 0)
            {
                ToastUI.Instance.MakeToast("请输入昵称");
            }
            else
            {
                // The limit counts UTF-8 bytes, not characters. Up to 21 ASCII letters pass, but
                // each CJK character takes 3 bytes, so 7 pass (21 bytes) and 8 fail (24 bytes).
                int length = Encoding.UTF8.GetByteCount(nameField.text);
                if (length < 22)
                {
                    UserManager.Instance.StartGame(nameField.text);
                }
                else
                {
                    ToastUI.Instance.MakeToast("输入过长，请重新输入");
                }
            }
        }

        /// <summary>
        /// With no player id yet, this connects and verifies, and the shop opens once verified.
        /// </summary>
        public void OnMallBtnClick()
        {
            // A positive playerId counts as already verified.
            if(UserManager.Instance.playerId > 0)
            {
                this.Push(this.mallUI, false);
            }
            else
            {
                this.toUI = this.mallUI;
                UserManager.Instance.ConnectServerAndVerify();
            }
        }

        public void OnShareBtnClick()
        {
            this.Push(this.shareUI, false);
        }

        public void OnSettingBtnClick()
        {
            this.Push(this.settingUI, false);
        }
  
        public void OnTutorialBtnClick()
        {
            this.Push(this.tutorialUI, false);
        }

        public void onArenaBtnClick()
        {
            this.Push(this.arenaUI, false);
        }

        private void RefreshScoreData()
        {
            this.bestText.text = "历史最佳：" + UserManager.Instance.highestScore;
        }
    }
}
