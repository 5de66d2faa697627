/*
 * Drives the in-battle voice chat panel. Start subscribes to user, room and voice-chat events,
 * logs in to the voice service and shows the price; joining a room logs in to the channel, which
 * enables speaking. A click sends a purchase request, and a successful purchase starts recording
 * with a five-second countdown that mutes background music, then stops and restores it. Incoming
 * channel messages show the speaker for five seconds, while leaving the room or turning voice off
 * cancels a recording and logs out of the channel.
 */
using UnityEngine;
using Proto = com.solvenor.snake.network;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// 对局屏幕中对于语音的显示UI(开始录音,倒计时,扬声器)
/// </summary>
namespace UI
{
    public class BattleVoiceUI : MonoBehaviour
    {
        /// <summary>
        /// Seconds allowed per recording and seconds a speaker is shown.
        /// </summary>
        private const int MAX_RECORD_TIME = 5;

        /// <summary>
        /// 倒计时文本(中间的醒目数字)
        /// </summary>
        [SerializeField]
        private Text countdownText1;

        /// <summary>
        /// 倒计时文本(红色的文本显示)
        /// </summary>
        [SerializeField]
        private Text countdownText2;

        /// <summary>
        /// 录音UI中的消息文本
        /// </summary>
        [SerializeField]
        private Text msgText;

        [SerializeField]
        private Image iconImage;

        [SerializeField]
        private GameObject tipsObj;

        [SerializeField]
        private Image tipsImage;

        [SerializeField]
        private Text goldText;

        [SerializeField]
        private Text freeText;

        [SerializeField]
        private Text goldText_anim;

        [SerializeField]
        private GameObject goldImgObj;

        [SerializeField]
        private GameObject speakerObj;

        [SerializeField]
        private Text speakerText;

        [SerializeField]
        private Image speakerImage;

        [SerializeField]
        private Button voiceBtn;

        /// <summary>
        /// 录音开始时间
        /// </summary>
        private float recordBeginTime = 0f;

        /// <summary>
        /// Time of the latest incoming message; every running speaker coroutine measures from it.
        /// </summary>
        private float channelMessageTime = 0f;

        /// <summary>
        /// Set only once a channel login reports in, and cleared on every settings change until it
        /// reports again.
        /// </summary>
        private bool canSpeak = false;
        private bool isRecording = false;
        /// <summary>
        /// Mirrors whether the current price is zero; when false, goldText holds the numeric price
        /// read by OnStartRecordClick.
        /// </summary>
        private bool isFree = true;
        private Coroutine recordCoroutine;

        void Start()
        {
            // Subscribing before the panel may be hidden below lets OnSettingChangeEvent still
            // reach it and show it again.
            RegisterEvents();

            //连接语音服务器
            SingletonMonoBehavior<IMManager>.Instance.Login();

            bool isOpenVoice = SingletonMonoBehavior<IMManager>.Instance.IsOpenVoice;
            long playerId = SingletonMonoBehavior<UserManager>.Instance.playerId;
            msgText.text = string.Format("player : {0} open : {1}", playerId, isOpenVoice);


            RefreshGoldText(SingletonMonoBehavior<UserManager>.Instance.buyVoiceGold);

            if (!isOpenVoice)
            {
                this.gameObject.SetActive(false);
            }
        }

        private void RegisterEvents()
        {
            SingletonMonoBehavior<UserManager>.Instance.OnVerifyUserEvent += OnUMVerifyUserEvent;

            SingletonMonoBehavior<RoomManager>.Instance.onJoinRoomEvent += OnRMJoinRoomEvent;
            SingletonMonoBehavior<RoomManager>.Instance.onExitRoomEvent += OnRMExitRoomEvent;
            SingletonMonoBehavior<RoomManager>.Instance.onBuyVoiceEvent += OnRMBuyVoiceEvent;

            SingletonMonoBehavior<IMManager>.Instance.onLoginEvent += OnIMLoginEvent;
            SingletonMonoBehavior<IMManager>.Instance.onChannelLoginEvent += OnIMChannelLoginEvent;
            SingletonMonoBehavior<IMManager>.Instance.onChannelMessageEvent += OnIMChannelMessageEvent;

            SingletonMonoBehavior<IMManager>.Instance.onSettingEvent += OnSettingChangeEvent;
        }

        private void RefreshGoldText(uint cost)
        {
            // A price of 0 shows the free label instead of a gold amount.
            if (cost == 0)
            {
                freeText.gameObject.SetActive(true);
                goldText.gameObject.SetActive(false);
                isFree = true;
            }
            else
            {
                freeText.gameObject.SetActive(false);

                goldText.gameObject.SetActive(true);
                goldText.text = cost.ToString();

                isFree = false;
            }
        }

        private void OnUMVerifyUserEvent(Proto.ResultCode result, Proto.UserVerifyResponse resp)
        {
            if (result == Proto.ResultCode.RESULT_SUCCESS)
            {
                RefreshGoldText(SingletonMonoBehavior<UserManager>.Instance.buyVoiceGold);
            }
        }

        /// <summary>
        /// 加入房间回调
        /// </summary>
        /// <param name="result"></param>
        /// <param name="resp"></param>
        private void OnRMJoinRoomEvent(Proto.ResultCode result, Proto.JoinRoomResponse resp)
        {
            if (result == Proto.ResultCode.RESULT_SUCCESS)
            {
                // Joining the channel is what later sets canSpeak, through OnIMChannelLoginEvent.
                SingletonMonoBehavior<IMManager>.Instance.LoginChannel();
            }
        }

        private void OnRMExitRoomEvent(Proto.ResultCode result)
        {
            if (result == Proto.ResultCode.RESULT_SUCCESS)
            {
                if (isRecording)
                {
                    // With the countdown stopped, the panel is reset here: the UI returns to idle,
                    // recordBeginTime goes back to 0 so a new click is accepted, and music volume
                    // is restored.
                    StopCoroutine(recordCoroutine);

                    iconImage.gameObject.SetActive(true);
                    countdownText1.gameObject.SetActive(false);
                    tipsObj.SetActive(false);

                    recordBeginTime = 0f;
                    isRecording = false;

                    SingletonMonoBehavior<BgmManager>.Instance.SetVolume(1);
                }

                SingletonMonoBehavior<IMManager>.Instance.LogoutChannel();
            }
        }

        private void OnRMBuyVoiceEvent(Proto.ResultCode result, Proto.PurchaseVoiceResp resp)
        {
            // Unity cannot start a coroutine on an inactive object, so a purchase reply arriving
            // while the panel is hidden starts nothing.
            if (result == Proto.ResultCode.RESULT_SUCCESS && this.gameObject.activeInHierarchy)
            {
                //开始录音
                SingletonMonoBehavior<IMManager>.Instance.RecordStart();

                countdownText1.gameObject.SetActive(true);
                tipsObj.SetActive(true);
                countdownText1.text = MAX_RECORD_TIME.ToString();

                //开始倒计时
                recordBeginTime = Time.time;
                // The non-zero recordBeginTime set just above marks a recording in progress and
                // blocks OnStartRecordClick until it returns to 0.
                isRecording = true;
                recordCoroutine = StartCoroutine(RecordCountdownCoroutine());

                //下一次购买语音的金币价格
                RefreshGoldText((uint)resp.nextPrice);
            }
        }

        /// <summary>
        /// 录音倒计时
        /// </summary>
        /// <returns></returns>
        IEnumerator RecordCountdownCoroutine()
        {
            // Music is muted for the recording and set back to 1 after the loop.
            SingletonMonoBehavior<BgmManager>.Instance.SetVolume(0);
            yield return null;

            while (Time.time - recordBeginTime < MAX_RECORD_TIME)
            {
                // Whole seconds left, found by truncating elapsed time: after 0.4 s it shows 5,
                // after 4.9 s it shows 1; the loop ends at 5 s, so 0 never appears.
                int count = MAX_RECORD_TIME - (int)(Time.time - recordBeginTime);
                countdownText1.text = count.ToString();
                countdownText2.text = string.Format("你正在说话({0})", count);

                // Every tenth frame the meter gets a new random fill between 0 and 1.
                if (Time.frameCount % 10 == 0)
                {
                    tipsImage.fillAmount = UnityEngine.Random.Range(0.0f, 1.0f);
                }

                yield return null;
            }

            isRecording = false;

            if (goldText)
            {
                iconImage.gameObject.SetActive(true);
            }

            countdownText1.gameObject.SetActive(false);
            tipsObj.SetActive(false);

            recordBeginTime = 0;

            SingletonMonoBehavior<IMManager>.Instance.RecordStop();

            SingletonMonoBehavior<BgmManager>.Instance.SetVolume(1);
        }

        private void OnIMLoginEvent(bool success, int uid)
        {
            msgText.text = "uid : " + uid;
        }

        private void OnIMChannelLoginEvent(string[] channels)
        {
            string tempChannels = string.Empty;
            for (int i = 0; i < channels.Length; ++i)
            {
                // Each channel name is followed by a comma, including the last.
                tempChannels += channels[i] + ",";
            }

            msgText.text = "channels : " + tempChannels;

            canSpeak = true;
        }

        private void OnIMChannelMessageEvent(string nick)
        {
            if (this.gameObject.activeInHierarchy)
            {
                speakerText.text = nick;
                // Each message starts another coroutine; since all of them read the shared
                // channelMessageTime, they all run until five seconds after the latest message.
                StartCoroutine(HideSpeakerCoroutine());
            }
        }

        IEnumerator HideSpeakerCoroutine()
        {
            speakerObj.SetActive(true);
            channelMessageTime = Time.time;

            SingletonMonoBehavior<BgmManager>.Instance.SetVolume(0);

            // The record button stays disabled while someone else is speaking.
            voiceBtn.interactable = false;

            yield return null;

            while (Time.time - channelMessageTime < MAX_RECORD_TIME)
            {
                if (Time.frameCount % 10 == 0)
                {
                    int tmp = UnityEngine.Random.Range(0, 100) % 2;
                    // Random.Range(0, 100) is even or odd with equal odds, so the fill flips
                    // between 1 and 0.6 at random.
                    speakerImage.fillAmount = (tmp == 1) ? 1f : 0.6f;
                }

                yield return null;
            }

            speakerObj.SetActive(false);

            voiceBtn.interactable = true;

            SingletonMonoBehavior<BgmManager>.Instance.SetVolume(1);
        }

        private void OnSettingChangeEvent()
        {
            // Speaking stays off until the channel login reports again.
            canSpeak = false;

            // The panel returns only for a logged-in player, with a positive playerId, and voice
            // enabled.
            if (SingletonMonoBehavior<UserManager>.Instance.playerId > 0 && SingletonMonoBehavior<IMManager>.Instance.IsOpenVoice)
            {
                this.gameObject.SetActive(true);

                SingletonMonoBehavior<IMManager>.Instance.LoginChannel();
            }
            else
            {
                // Hiding the panel stops its coroutines, so what they would end with is done here:
                // a recording is stopped and sent, and a speaker shown is cleared.
                if (isRecording)
                {
                    isRecording = false;
                    iconImage.gameObject.SetActive(true);
                    countdownText1.gameObject.SetActive(false);
                    tipsObj.SetActive(false);
                    recordBeginTime = 0;
                    SingletonMonoBehavior<IMManager>.Instance.RecordStop();
                }
                speakerObj.SetActive(false);
                voiceBtn.interactable = true;
                SingletonMonoBehavior<BgmManager>.Instance.SetVolume(1);

                SingletonMonoBehavior<IMManager>.Instance.LogoutChannel();

                this.gameObject.SetActive(false);
            }
        }

        public void OnStartRecordClick()
        {
            // Requires a joined channel and no recording in progress.
            if (canSpeak && recordBeginTime == 0)
            {
                //发送购买语音请求
                SingletonMonoBehavior<RoomManager>.Instance.SendBuyVoice();

                if (!isFree)
                {
                    // The deduction animation shows only when the player's gold covers the price;
                    // the purchase request above is sent either way.
                    int leftGolds = SingletonMonoBehavior<UserManager>.Instance.gold - int.Parse(goldText.text);
                    if (leftGolds >= 0)
                    {
                        goldText_anim.text = "-" + goldText.text;
                        goldText_anim.gameObject.SetActive(true);
                    }
                }
            }
        }
    }
}
