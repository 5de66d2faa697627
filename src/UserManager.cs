/*
 * Runs the player's session: channel login, server lookup, TCP connection, user verification, and
 * the Play click that leads to a room join. Start registers the listeners and begins the channel
 * login. Its callback either asks the HTTP service for a server or, after a friend invite,
 * connects straight to the stored host. A Connected state triggers SendUserVerify, which arms a
 * 3-second watchdog that reconnects if no playerId arrives. playerId serves as the verified flag:
 * 0 means not verified, and errors reset it.
 */
using UnityEngine;
using System.Collections;
using com.solvenor.snake.network;

using System;
using Net.Http;
using UI;
using System.Collections.Generic;
using SDK;
using DataEye;

public class UserManager : SingletonMonoBehavior<UserManager>, INetworkListener
{
    public Action<ResultCode, UserVerifyResponse> OnVerifyUserEvent;
    public Action<ResultCode, GoldPush> onGoldChangeEvent;
    public Action<ResultCode, AnnouncementPush> onAnnouncementEvent;

    //net error
    public Action<ENetworkState> onNetErrorEvent;
    public Action<HttpResponse> onHttpErrorEvent;

    //用户相关
    public long playerId;
    public string nickname = string.Empty;
    public string shareUrl;
    public int gold;
    public int highestScore;
    public uint buyVoiceGold;
    public uint buyLifeGold;
    public uint reviveWaitTime;

    //server content
    public string realHost;//用于服务器上报
    public int realPort;//一服务器上报

    private string targetHost;
    private int targetPort;

    public int forceUpdate;

    /// <summary>
    /// Time of the last verify send. A nonzero value means a verify is in flight, which blocks
    /// ConnectServerAndVerify until the watchdog resets it to 0.
    /// </summary>
    private float sendVerifyTime;
    /// <summary>
    /// Records that a join is wanted once verification finishes. StartGame, JoinFriendRoom and a
    /// friend login set it; it is cleared when the join is sent.
    /// </summary>
    private bool isPlayHitted;
    private float playHittedTime;

    public uint myScore;


    //for friend
    public long friendId;

	
	void Start()
	{
		Network.Instance.ScanListener (this);
        ChannelManager.Instance.Login(OnLoginCallback);
    }

  
    private void OnLoginCallback()
    {
        // With no friend id, the server address comes from the HTTP lookup. Otherwise
        // JoinFriendRoom has already stored the host and port, and the join waits until verify
        // completes.
        if(friendId == 0)
            SendGetServer();
        else
        {
            isPlayHitted = true;
            ConnectServerAndVerify();          
        }
    }

    public string GetServerName()
    {
        return targetHost;
    }
    /// <summary>
    /// 发起游戏
    /// </summary>
    public void StartGame(string nick)
    {
        

        // Ignores repeat clicks within 3 seconds of the last accepted one. If a click was accepted
        // at t=5.0, one at t=6.5 returns here and one at t=8.1 goes through. playHittedTime starts
        // at 0, so the first click always passes.
        if (playHittedTime > 0 && Time.time - playHittedTime < 3f)
        {
            LogUtility.Log("连续点击Play");
            return;
        }
        playHittedTime = Time.time;
        isPlayHitted = true;
        nickname = nick;
        if (Network.Instance.IsTcpAvailable())
        {
            // A connected but unverified session must verify first; the verify response then sends
            // the join because isPlayHitted is set. A verified one joins now, with nothing pending.
            if (playerId != 0)
            {
                isPlayHitted = false;
                RoomManager.Instance.SendJoinRoom();
            }
            else
                SendUserVerify();
        }
        else
        {
            // Without a TCP link, the join waits in isPlayHitted until connection and verify
            // complete.
            ConnectServerAndVerify();
        }
    }

    public void JoinFriendRoom(long fid, string fIp, int fp)
    {
        friendId = fid;
        targetHost = fIp;
        targetPort = fp;
        SDKLoginData loginData = ChannelManager.Instance.loginData;
        // If channel login has not finished, only the target is stored; OnLoginCallback later sees
        // the nonzero friendId and connects to it.
        if (loginData != null)
        {
            isPlayHitted = true;
            ConnectServerAndVerify();
        }
        
        
    }

    public void ClearFriendData()
    {
        // Acts only when a friend id was set. Fetching a fresh server address then reconnects
        // through OnGetServerCallback.
        if(friendId != 0)
        {
            friendId = 0;
            SendGetServer();
        }
    }


    #region net

    public void SendGetServer()
    {
        HttpService.Instance.SendGetServer(OnGetServerCallback);
    }

    #region send guide point
    public void SendGuidePoint(int sid)
    {
        NetworkExguideClick.ReqguideClick(Network.Instance,sid);
    }

    #endregion

    private void OnGetServerCallback(HttpResponse resp)
    {
        // Host and port are stored before the error check. A connection starts only on success
        // with state 0; a nonzero state shows a dialog instead.
        ServerResponse sresp = resp as ServerResponse;
        targetHost = sresp.ip;
        targetPort = sresp.port;

        if(resp.errorCode == HttpResultCode.Success)
        {
            if (sresp.state == 0)
            {
                ConnectServerAndVerify();
            }
            else
            {
                ToastUI.Instance.ShowDialog();
            }      
        }

        this.forceUpdate = resp.force;

        // Raised for every response, successful or not, after forceUpdate has been updated.
        if(onHttpErrorEvent != null)
        {
            onHttpErrorEvent(resp);
        }
    }

    public void ConnectServerAndVerify()
    {

        // Connects only when no verify is pending and a host is known; otherwise the call just
        // logs.
        if (sendVerifyTime == 0 && targetHost != null)
        {
            Network.Instance.Init(ENetworkProtocol.ENetworkProtocol_TCP, targetHost, targetPort, HandleNetworkState);
            LogUtility.Log("connect server:" + targetHost + " targetPort : " + targetPort);
        }
        else
        {
            LogUtility.Log("sendVerifyTime :" + sendVerifyTime);
        }
    }
    /// <summary>
    /// 网络状态
    /// </summary>
    /// <param name="state"></param>
    void HandleNetworkState(ENetworkState state)
    {
        switch (state)
        {
            case ENetworkState.Connected:
                SendUserVerify();
                break;
            default:
                HandleNetError(state);
                break;
        }
    }
    /// <summary>
    /// 检查验证是否失败，当失败会进行重连
    /// </summary>
    /// <returns></returns>
    IEnumerator CheckVerifyCoroutine()
    {
        yield return null;
        // Waits one frame, then until playerId becomes nonzero or 3 seconds have passed since
        // sendVerifyTime. For example, if the verify was sent at t=10.0 and never answered, the
        // loop ends at t=13.0. The network is then cleared and a new connection starts, which the
        // reset of sendVerifyTime allows.
        while(SingletonMonoBehavior<UserManager>.Instance.playerId == 0 && Time.time-sendVerifyTime < 3.0f)
        {
            yield return null;
        }
        sendVerifyTime = 0;
        if(SingletonMonoBehavior<UserManager>.Instance.playerId == 0)
        {
            SingletonMonoBehavior<Network>.Instance.Clear();
            ConnectServerAndVerify();
        }
    }
    /// <summary>
    /// 网络错误处理
    /// </summary>
    void HandleNetError(ENetworkState state)
    {
        LogUtility.LogError("Net Error : " + state);

        // Resetting playerId marks the session as unverified. StartGame will verify again, and a
        // running watchdog treats the attempt as failed.
        playerId = 0;

        SingletonMonoBehavior<Network>.Instance.Clear();

        if(onNetErrorEvent != null)
        {
            onNetErrorEvent(state);
        }
    }

    #endregion


    #region user  verify

    private void SendUserVerify()
    {
        SDKLoginData loginData = ChannelManager.Instance.loginData;
        // Needs ChannelManager's loginData, so channel login must finish before this runs.
        NetworkExUser.ReqVerifyUser(Network.Instance, loginData.platformName, loginData.accessToken);
        sendVerifyTime = Time.time;
        StartCoroutine(CheckVerifyCoroutine());
    }
    [NetworkListener(Cmd.CMD_USER_VERIFY_RESP, typeof(UserVerifyResponse), "登陆请求响应")]
    void OnReqVerifyUserResp(SnakeMessage message, UserVerifyResponse resp)
    {
        if (message.result == ResultCode.RESULT_SUCCESS)
        {
            playerId = resp.playerId;
            nickname = resp.nickName;
            SingletonMonoBehavior<UserManager>.Instance.shareUrl = resp.shareUrl;
            gold = resp.gold;
            buyLifeGold = resp.buyLifeGold;
            buyVoiceGold = resp.buyVioceGold;
            // Divides by 1000 with integer truncation, then subtracts Battle's deadWaitTime cast
            // to uint. For example, 8500 becomes 8, and with deadWaitTime 3 the result is 5.
            reviveWaitTime = resp.reviveWaitTime/1000 - (uint)Battle.Instance.deadWaitTime;
            highestScore = resp.highestScore;
            //ip
            realHost = resp.realHost;
            realPort = resp.realPort;

            SingletonMonoBehavior<SkinManager>.Instance.skinId = resp.selectedSkinId ;
            // Clearing before AddSkins keeps a repeated verify from duplicating skins.
            SingletonMonoBehavior<SkinManager>.Instance.Clear();
            SingletonMonoBehavior<SkinManager>.Instance.AddSkins(resp.skinList.ToArray());

            SingletonMonoBehavior<DataEyeManager>.Instance.SendAccountLogin(resp.playerId.ToString());
            SingletonMonoBehavior<ReyunManager>.Instance.SendAccountLogin(resp.playerId.ToString());
            
            // A new user is only reported as registered. The pending join is not sent here, and
            // isPlayHitted stays set.
            if (resp.isNewUser)
            {
                SingletonMonoBehavior<ReyunManager>.Instance.SendAccountRegister(resp.playerId.ToString());
            }
            else
            {
                if (isPlayHitted)
                {
                    // SendJoinRoom reads nickname, which now holds the server's nickName rather
                    // than the one passed to StartGame.
                    RoomManager.Instance.SendJoinRoom();
                    isPlayHitted = false;
                }
            }

            LogUtility.Log("OnReqVerifyUserHandle player id : " + resp.playerId+",playHitted:"+isPlayHitted);
        }
        else
        {
            LogUtility.Log("OnReqVerifyUserHandle Error ");
            ToastUI.Instance.MakeToast("用户验证失败");
        }
        if (OnVerifyUserEvent != null)
        {
            OnVerifyUserEvent(message.result, resp);
        }
    }
    #endregion

    #region gold push
    [NetworkListener(Cmd.CMD_GOLD_PUSH, typeof(GoldPush), "变化推送")]
    void OnGoldChangePush(SnakeMessage message, GoldPush goldPush)
    {
        if (message.result == ResultCode.RESULT_SUCCESS)
        {
            LogUtility.Log("OnGoldChangeHandle gold num : " + goldPush.goldNum);
            // The pushed amount replaces gold outright.
            gold = goldPush.goldNum;
        }
        if (onGoldChangeEvent != null)
        {
            onGoldChangeEvent(message.result, goldPush);
        }
    }
    #endregion

    #region announcement push

    [NetworkListener(Cmd.CMD_ANNOUNCEMENT_PUSH, typeof(AnnouncementPush), "公告推送")]
    void OnAnnouncementPush(SnakeMessage message, AnnouncementPush announcementPush)
    {
        if (onAnnouncementEvent != null)
        {
            onAnnouncementEvent(message.result, announcementPush);
        }
    }
    #endregion


}
