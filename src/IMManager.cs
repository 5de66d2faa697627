/*
 * Manages a voice chat SDK session. Awake creates and initializes the SDK. Login signs the user in
 * with nickname and player id, plus a channel built from server name and room id when voice is
 * allowed. Callbacks track the login state and the list of joined channels. After a successful
 * login it asks the SDK for a location and sends a region label to the room manager. Other
 * managers subscribe to the public events for login, channel join, channel messages and settings
 * changes.
 */
using UnityEngine;
using System.Collections.Generic;
using com.solvenor.snake.network;

public class IMManager : SingletonMonoBehavior<IMManager> {

    public System.Action<bool, int> onLoginEvent;

    public System.Action<string[]> onChannelLoginEvent;

    public System.Action<string> onChannelMessageEvent;

    public System.Action onSettingEvent;

    private IIMSDK imSdk;

    private List<string> addedChannels;

    private string currentChannel;

    private bool isLoggedIn = false;

    private string regionFlag = "中国";

    public string RegionFlag
    {
        get { return regionFlag; }
    }

    protected override void Awake()
    {
        imSdk = new YVIMSDK();
        Init();
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        // The SDK logout runs on destroy whether or not a login ever succeeded.
        imSdk.Logout(currentChannel, OnLogoutCallback);
    }

    public int Init()
    {
        // A return of 0 means success. Only then is the channel list created and the message
        // listener registered; otherwise addedChannels stays null.
        int ret = imSdk.Init();
        if (ret == 0)
        {
            addedChannels = new List<string>();
            imSdk.RegisterChannelMessageListener(OnChannelMessageCallback);
        }
        return ret;
    }

    public void Login()
    {
        if (!isLoggedIn)
        {
            if(IsOpenVoice)
            {
                // When voice is off, currentChannel keeps its previous value, which is null after
                // Logout or before any channel was set.
                currentChannel = string.Format("{0}/{1}", SingletonMonoBehavior<UserManager>.Instance.GetServerName(), SingletonMonoBehavior<RoomManager>.Instance.roomId);
            }
            imSdk.Login(SingletonMonoBehavior<UserManager>.Instance.nickname, SingletonMonoBehavior<UserManager>.Instance.playerId.ToString(), currentChannel, OnLoginCallback, OnChannelLoginCallback);
        }
    }

    public void LoginChannel()
    {
        currentChannel = string.Format("{0}/{1}", SingletonMonoBehavior<UserManager>.Instance.GetServerName(), SingletonMonoBehavior<RoomManager>.Instance.roomId);
        bool isAddedChannel = false;
        // The SDK is asked to join only when the channel is missing from the list the last channel
        // callback reported.
        for (int i = 0; i < addedChannels.Count; i++)
        {
            if (string.Compare(currentChannel, addedChannels[i]) == 0)
            {
                isAddedChannel = true;
                break;
            }
        }
        if (!isAddedChannel)
        {
            imSdk.LoginChannel(currentChannel, OnChannelLoginCallback);
        }

    }

    /// <summary>
    /// currentChannel is not cleared here, so RecordStop and a later Login still use it; it leaves
    /// the added channels, so LoginChannel joins it again on return to the same room.
    /// </summary>
    public void LogoutChannel()
    {
        if (currentChannel != null)
        {
            imSdk.LogoutChannel(currentChannel);
            addedChannels.Remove(currentChannel);
        }
    }

    public void Logout()
    {
        if (isLoggedIn)
        {
            // The channel list and name are cleared here right away, but isLoggedIn is cleared
            // only when OnLogoutCallback runs.
            imSdk.Logout(currentChannel, OnLogoutCallback);
            addedChannels.Clear();
            currentChannel = null;
        }
    }

    private void OnLoginCallback(bool success, int uid)
    {
        LogUtility.Log("OnLoginCallback uid : " + uid);
        if (success)
        {
            isLoggedIn = true;
            GetLocation();
        }
        if (onLoginEvent != null)
        {
            onLoginEvent(success, uid);
        }

    }

    private void OnChannelLoginCallback(string[] channels)
    {
        // The SDK's list replaces the local one entirely instead of being merged into it.
        addedChannels.Clear();
        addedChannels.AddRange(channels);
        if (onChannelLoginEvent != null)
        {
            onChannelLoginEvent(channels);
        }
    }

    private void OnChannelMessageCallback(string nick)
    {
        if (onChannelMessageEvent != null)
        {
            onChannelMessageEvent(nick);
        }
    }


    private void OnLogoutCallback()
    {
        isLoggedIn = false;
    }

	#region GPS_Location
    public void GetLocation()
    {
        LogUtility.Log("IMManager GetLocation");
        imSdk.GetLocation(OnGetLocationCallback);
    }

    private void OnGetLocationCallback(string province, string city)
    {
        // A city name longer than four characters, or equal to the province, is used alone.
        // Otherwise the province goes in front, so province "AB" and city "CD" give "ABCD".
        if (city.Length > 4 || string.Compare(province, city) == 0)
        {
            regionFlag = city;
        }
        else
        {
            regionFlag = province + city;
        }
        SingletonMonoBehavior<RoomManager>.Instance.SendRegion(regionFlag);
        LogUtility.Log("IMManager OnGetLocationCallback : " + regionFlag);
    }
	#endregion

    #region 语音功能
    public void RecordStart() {
        imSdk.RecordStart();
    }

    public void RecordStop() {
        imSdk.RecordStop(currentChannel);
    }

    /// <summary>
    /// Checked on every read, so a change of network or setting takes effect at the next Login.
    /// </summary>
    public bool IsOpenVoice {
        get {
            // 所有网路均可以开启语音
            if (GlobalSetting.OpenVoiceState == EVoiceState.OPEN_ALL) {
                return true;
            }
            // 仅Wifi下可以开启语音
            if (GlobalSetting.OpenVoiceState == EVoiceState.Wifi && Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork) {
                return true;
            }
            return false;
        }
    }
    #endregion

    /// <summary>
    /// Forwards a settings change to onSettingEvent subscribers and does nothing when there are
    /// none.
    /// </summary>
    public void OnSettingChange()
    {
        if (onSettingEvent != null)
        {
            onSettingEvent();
        }
    }
}
