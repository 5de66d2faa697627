/*
 * Battle HUD that shows either the death panel or the achievement panel after a death. It runs a
 * revive countdown coroutine that hides both panels when the wait ends and forwards button clicks
 * to the room manager, the settings screen or share toasts. Start subscribes to room join and exit
 * results, which hide the panels on success, and to heartbeat results, which update the network
 * indicator. ShowRevive and HideRevive share beginWaitTime and the coroutine handle.
 */
using UnityEngine;
using System.Collections;
using com.solvenor.snake.network;

namespace UI
{
    public class BattleUI : BaseUI
    {
        public BattleReviveUI reviveUI;
        public BattleNetStateUI netStateUI;
        public BattleAchievementUI achievementUI;
        public SettingUI settingUI;
        public BestOfTodayUI bestOfTodayUI;
        public ToastRoomAnnouncementUI roomAnnouncementUI;
        public EmojiUI emojiUI;

        private float beginWaitTime;
        /// <summary>
        /// Kept so OnShareBtnClick can share the achievement that was last shown.
        /// </summary>
        private EAchievementType achieveType;
        private Coroutine waitReviveCoroutine;

        private void Start()
        {
            bestOfTodayUI.Init();
            RegisterEvents();
        }

        private void RegisterEvents()
        {
            RoomManager.Instance.onJoinRoomEvent += OnRMJoinRoomEvent;
            RoomManager.Instance.onExitRoomEvent += OnRMExitRoomEvent;
            HeartBeatManager.Instance.onHeartBeatEvent += OnHBMHeartBeatEvent;
        }

        void OnRMExitRoomEvent(ResultCode result)
        {
            if (result == ResultCode.RESULT_SUCCESS)
            {
                HideRevive();
            }
        }

        void OnRMJoinRoomEvent(ResultCode result, JoinRoomResponse resp)
        {
            if (result == ResultCode.RESULT_SUCCESS)
            {
                HideRevive();
            }
        }

        void OnHBMHeartBeatEvent(ResultCode result)
        {
            if (result == ResultCode.RESULT_SUCCESS)
            {
                // The ping value is scaled by 1000, so 0.15 becomes 150 and selects the middle
                // signal band.
                netStateUI.RefreshState((int)(HeartBeatManager.Instance.pingDeley * 1000));
            }
        }

        public void ShowRevive(EKillOrigin origin, string other, uint score, EAchievementType type, int rankNum)
        {
            // Dead shows the plain revive panel. Every other type shows the achievement panel and
            // passes rankNum through.
            if (type == EAchievementType.Dead)
            {
                reviveUI.gameObject.SetActive(true);
                achievementUI.gameObject.SetActive(false);
                reviveUI.RefreshData(origin, other, score);
            }
            else
            {
                reviveUI.gameObject.SetActive(false);
                achievementUI.gameObject.SetActive(true);
                achievementUI.SetupData(score, type, rankNum);
            }

            achieveType = type;

            // Set before the coroutine starts, since the countdown measures elapsed time from it.
            beginWaitTime = Time.time;
            waitReviveCoroutine = StartCoroutine(WaitReviveCoroutine());
        }

        public void HideRevive()
        {
            reviveUI.gameObject.SetActive(false);
            achievementUI.gameObject.SetActive(false);
            // Stopping the coroutine and clearing the handle lets HideRevive run more than once,
            // including from the coroutine's own end, without stopping a stale handle.
            if (waitReviveCoroutine != null)
            {
                StopCoroutine(waitReviveCoroutine);
                waitReviveCoroutine = null;
            }
        }

        IEnumerator WaitReviveCoroutine()
        {
            yield return null;
            while (Time.time - beginWaitTime < UserManager.Instance.reviveWaitTime)
            {
                // Counts whole seconds left. With a wait of 10 and 3.4 seconds elapsed, this gives
                // 10 - 3 = 7. Both panels are updated, though only one is active.
                int leftTime = (int)UserManager.Instance.reviveWaitTime - (int)(Time.time - beginWaitTime);
                reviveUI.RefreshCountdown(leftTime);
                achievementUI.RefreshCountdown(leftTime);
                yield return null;
            }

            // When the wait runs out, the panels are hidden without sending any request.
            HideRevive();
        }

        public void OnReviveBtnClick()
        {
            RoomManager.Instance.SendBuyLife();
        }

        public void OnExitBtnClick()
        {
            RoomManager.Instance.SendExitRoom();
        }

        public void OnSettingBtnClick()
        {
            Push(settingUI, false);
        }

        public void OnShareBtnClick()
        {
            ToastShareUI.Instance.ShowShareAchievement(achieveType);
        }

        public void OnInviteBtnClick()
        {
            ToastShareUI.Instance.ShowInviteFriend();
        }

        public void RefreshTodaysBestInfo(string name, ulong score)
        {
            bestOfTodayUI.RefreshContent(name, score);
        }

        public void ShowRoomAnnouncement(string content)
        {
            roomAnnouncementUI.MakeAnnouncement(content);
        }

        public void OnHide()
        {
            // Hiding the battle screen also cancels the countdown and clears pending room
            // announcements.
            HideRevive();
            roomAnnouncementUI.ClearData();
        }

        public void ShowEmoji(Transform trans, EmojiType type)
        {
            emojiUI.Show(trans, type);
        }
    }
}
