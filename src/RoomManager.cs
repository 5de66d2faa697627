/*
 * Handles the battle room session over the game's TCP network. Start registers the instance with
 * Network.Instance.ScanListener. After that, the private methods tagged with NetworkListener
 * receive the response or push for their command, together with its payload. Send methods issue
 * requests, mostly through NetworkExBattle, and each reply arrives at the matching handler rather
 * than returning to the caller. Most handlers act on the result locally (room id, toasts, logs)
 * and then forward the result code and payload to a public Action, failures included.
 */
using UnityEngine;
using com.solvenor.snake.network;
using UI;
using System;

public class RoomManager : SingletonMonoBehavior<RoomManager>, INetworkListener
{
    /// <summary>
    /// Subscribers get the raw result code and must check it themselves. Each event fires whether
    /// or not the request succeeded, and does nothing when nobody has subscribed.
    /// </summary>
    public Action<ResultCode, JoinRoomResponse> onJoinRoomEvent;
    public Action<ResultCode, PurchaseVoiceResp> onBuyVoiceEvent;
    public Action<ResultCode> onExitRoomEvent;
    public Action<ResultCode> onRegionEvent;
    public Action<ResultCode, MovePush> onMoveEvent;
    public Action<ResultCode, KillPush> onKillEvent;

    public Action<ResultCode, EatBeanPush> OnEatBeanEvent;
    public Action<ResultCode, RefreshBeanPush> OnRefreshBeanEvent;
    public Action<ResultCode, RefreshVisualAreaPush> OnRefreshVisualAreaEvent;
    public Action<ResultCode, RankListPush> OnRankListPushEvent;
    public Action<ResultCode, JoinVisualAreaPush> OnJoinVisualAreaEvent;
    public Action<ResultCode, RoomNoticePush> OnRoomNoticeEvent;
    public Action<ResultCode, JoinRoomResponse> onBuyLifeEvent;


    /// <summary>
    /// Set from a successful join response and reset to 0 by a successful exit; a failed join
    /// leaves the previous value in place.
    /// </summary>
    public uint roomId;
    #region unity

    void Start()
    {
        // Registration has to happen before the server replies. The handlers below are private and
        // never called directly here; they are reached through this registration.
        Network.Instance.ScanListener(this);
    }

    #endregion

    #region move

    /// <summary>
    /// The attribute binds the handler to a command id and a payload type. In every handler here
    /// that type matches the handler's second parameter.
    /// </summary>
    [NetworkListener(Cmd.CMD_MOVE_PUSH, typeof(MovePush), "移动Push")]
    void OnMovePush(SnakeMessage message, MovePush movePush)
    {
        if (message.result == ResultCode.RESULT_SUCCESS)
        {

        }

        if (onMoveEvent != null)
            onMoveEvent(message.result, movePush);
    }
    #endregion

    #region kill

    [NetworkListener(Cmd.CMD_KILL_PUSH, typeof(KillPush), "击杀Push")]
    void OnKillPush(SnakeMessage message, KillPush killPush)
    {
        if (message.result == ResultCode.RESULT_SUCCESS)
        {
            
        }
        if (onKillEvent != null)
        {
            onKillEvent(message.result, killPush);
        }
    }
    #endregion

    #region eat bean

    [NetworkListener(Cmd.CMD_EAT_BEAN_PUSH, typeof(EatBeanPush), "吃豆子Push")]
    void OnEatBeanPush(SnakeMessage message, EatBeanPush eatPush)
    {
        if (message.result == ResultCode.RESULT_SUCCESS)
        {
          
        }
        if (OnEatBeanEvent != null)
        {
            OnEatBeanEvent(message.result, eatPush);
        }
    }
    #endregion

    #region refresh bean

    [NetworkListener(Cmd.CMD_REFRESH_BEAN_PUSH, typeof(RefreshBeanPush), "刷新豆豆Push")]
    void OnRefreshBeanPush(SnakeMessage message, RefreshBeanPush refreshBeanPush)
    {
        if (message.result == ResultCode.RESULT_SUCCESS)
        {
          
        }
        if (OnRefreshBeanEvent != null)
        {
            OnRefreshBeanEvent(message.result, refreshBeanPush);
        }
    }
    #endregion

    #region refresh visual area
    [NetworkListener(Cmd.CMD_REFRESH_VISUAL_AREA_PUSH, typeof(RefreshVisualAreaPush), "刷新可视区域Push")]
    void OnRefreshVisualAreaPush(SnakeMessage message, RefreshVisualAreaPush push)
    {
        if (message.result == ResultCode.RESULT_SUCCESS)
        {
           
        }
        if (OnRefreshVisualAreaEvent != null)
        {
            OnRefreshVisualAreaEvent(message.result, push);
        }
    }
    #endregion

    #region rank list
    [NetworkListener(Cmd.CMD_RANK_LIST_PUSH, typeof(RankListPush), "排行榜Push")]
    void OnRankListPush(SnakeMessage message, RankListPush rankListPush)
    {
        if (message.result == ResultCode.RESULT_SUCCESS)
        {
            
        }
        if (OnRankListPushEvent != null)
        {
            OnRankListPushEvent(message.result, rankListPush);
        }
    }
    #endregion

    #region join visual area
    [NetworkListener(Cmd.CMD_JOIN_VISUAL_AREA_PUSH, typeof(JoinVisualAreaPush), "新玩家加入视野Push")]
    void OnJoinVisualAreaPush(SnakeMessage message, JoinVisualAreaPush joinVisualPush)
    {
        if (message.result == ResultCode.RESULT_SUCCESS)
        {
          
        }
        if (OnJoinVisualAreaEvent != null)
        {
            OnJoinVisualAreaEvent(message.result, joinVisualPush);
        }
    }
    #endregion

    #region notice roomMessage

    [NetworkListener(Cmd.CMD_ROOM_NOTICE_PUSH, typeof(RoomNoticePush), "房间公告信息Push")]
    void OnRoomNoticePush(SnakeMessage message, RoomNoticePush roomNoticePush)
    {
        if (message.result == ResultCode.RESULT_SUCCESS)
        {
            LogUtility.Log("OnRoomNoticePush : " + roomNoticePush.content);
        }
        else
        {
            LogUtility.Log("NoticePush Error");
        }

        if (OnRoomNoticeEvent != null)
        {
            OnRoomNoticeEvent(message.result, roomNoticePush);
        }
    }
    #endregion




    #region join room send

    /// <summary>
    /// Reads identity from other singletons at send time. Nickname and playerId come from
    /// UserManager, where a successful verify sets them, and the region flag comes from IMManager.
    /// friendId stays 0 unless JoinFriendRoom set it. Both ids are cast from long to ulong for the
    /// request. UserManager calls this once verification is done and a Play click is pending.
    /// </summary>
    public void SendJoinRoom()
    {

        string nickname = UserManager.Instance.nickname;
        ulong playerId = (ulong)UserManager.Instance.playerId;
        string regionFlag = IMManager.Instance.RegionFlag;
        ulong friendId = (ulong)UserManager.Instance.friendId;
        NetworkExBattle.ReqJoinRoom(Network.Instance, nickname, playerId, regionFlag, friendId);

    }
    #endregion

    #region join room handle

    [NetworkListener(Cmd.CMD_JOIN_ROOM_RESP, typeof(JoinRoomResponse), "加入房间回调")]
    void OnReqJoinRoomResp(SnakeMessage message, JoinRoomResponse resp)
    {
        // Success keeps the room id; listeners on onJoinRoomEvent act on the response.
        if (message.result == ResultCode.RESULT_SUCCESS)
        {
            roomId = resp.roomId;
        }
        else if (message.result == ResultCode.RESULT_NAME_SCREEN_FONT)
        {
            ToastUI.Instance.MakeToast("包含敏感词，请重新输入");

        }else if(message.result == ResultCode.RESULT_NAME_LENGTH_LONG)
        {
            ToastUI.Instance.MakeToast("名字长度过长，请重新输入");
        }
        else if (message.result == ResultCode.RESULT_NAME_LENGTH_SHORT)
        {
            ToastUI.Instance.MakeToast("名字长度过短，请重新输入");
        }
        else
        {
            // Any result other than the four handled above ends up here. It resets
            // UserManager.playerId to 0, so the next UserManager.StartGame verifies again instead
            // of joining directly. The three name-check codes only show a toast and keep the
            // session.
            LogUtility.Log("登录失败");
            UserManager.Instance.playerId = 0;
            ToastUI.Instance.MakeToast("登录失败 " + message.result);
        }

        // Fires for every outcome, so listeners also see the name-check failures that only
        // produced a toast above.
        if (onJoinRoomEvent != null)
        {
            onJoinRoomEvent(message.result, resp);
        }
    }
    #endregion

    #region move send

    /// <summary>
    /// Unlike the other senders, this builds the request in place. Only cmd is set on the envelope,
    /// the snake state goes into MoveRequest, and both are sent over TCP.
    /// </summary>
    public void SendMove(Snake sk)
    {
        SnakeMessage snakeMessage = new SnakeMessage();
        snakeMessage.cmd = Cmd.CMD_MOVE_REQ;
        MoveRequest request = new MoveRequest();
        request.snake = sk;
        Network.Instance.SendTcpMessage(snakeMessage, request);

    }
    #endregion

    #region buy life send
    public void SendBuyLife()
    {
        NetworkExBattle.ReqBuyLife(Network.Instance);
    }
    #endregion

    #region buy life resp

    /// <summary>
    /// The payload is decoded as JoinRoomResponse, as the attribute declares. Success and
    /// not-enough-money only log, and every outcome reaches onBuyLifeEvent.
    /// </summary>
    [NetworkListener(Cmd.CMD_BUY_LIFE_RESP, typeof(JoinRoomResponse), "购买复活响应")]
    void OnBuyLifeResp(SnakeMessage message, JoinRoomResponse resp)
    {
        if (message.result == ResultCode.RESULT_SUCCESS)
        {
            LogUtility.Log("购买复活成功");

        }
        else if (message.result == ResultCode.RESULT_NOT_ENOUGH_MONEY)
        {
            LogUtility.Log("糖糖不足");

        }

        if (onBuyLifeEvent != null)
        {
            onBuyLifeEvent(message.result, resp);
        }
    }
    #endregion

    #region buy voice send
    public void SendBuyVoice()
    {
        NetworkExBattle.ReqBuyVoice(Network.Instance);
    }
    #endregion

    #region buy voice resp

    [NetworkListener(Cmd.CMD_USER_BUY_VIOCE_RESP, typeof(PurchaseVoiceResp), "购买语音响应")]
    void OnBuyVoiceResp(SnakeMessage message, PurchaseVoiceResp resp)
    {
        // Not-enough-money shows a toast here as well as logging, unlike the buy-life reply. Other
        // failures are only passed on to the event.
        if (message.result == ResultCode.RESULT_SUCCESS)
        {
            LogUtility.Log("可以发送语音");

        }
        else if (message.result == ResultCode.RESULT_NOT_ENOUGH_MONEY)
        {
            ToastUI.Instance.MakeToast("糖糖不足");
            LogUtility.Log("糖糖不足");

        }

        if (onBuyVoiceEvent != null)
        {
            onBuyVoiceEvent(message.result, resp);
        }
    }
    #endregion

    #region exit room send

    public void SendExitRoom()
    {
        NetworkExBattle.ReqExitRoom(Network.Instance);
    }
    #endregion

    #region exit room resp

    /// <summary>
    /// Exit carries no payload, so the type is object and obj is unused. Success clears roomId and
    /// calls UserManager.ClearFriendData, which drops a friend id (if one was set) and fetches a
    /// server over HTTP again. A failure keeps the room state.
    /// </summary>
    [NetworkListener(Cmd.CMD_EXIT_ROOM_RESP, typeof(object), "退出房间响应")]
    void OnExitRoomResp(SnakeMessage message, object obj)
    {
        if (message.result == ResultCode.RESULT_SUCCESS)
        {
            roomId = 0;
            UserManager.Instance.ClearFriendData();
            LogUtility.Log("退出成功");
        }
        else
        {
            LogUtility.Log("退出失败");
        }
         
        if (onExitRoomEvent != null)
        {
            onExitRoomEvent(message.result);
        }
    }
    #endregion

    #region region

    /// <summary>
    /// The reply arrives in OnRegionResp, which only logs before forwarding.
    /// </summary>
    public void SendRegion(string region)
    {
        NetworkExBattle.ReqRegion(Network.Instance, region);
        LogUtility.Log("ReqRegion");
    }
    #endregion

    #region region resp
    [NetworkListener(Cmd.CMD_REGION_RESP, typeof(object), "上报位置响应")]
    void OnRegionResp(SnakeMessage message, object obj)
    {
        if (message.result == ResultCode.RESULT_SUCCESS)
        {
            LogUtility.Log("OnRegionResp Success");
        }
        else
        {
            LogUtility.Log("OnRegionResp");
        }      
        if (onRegionEvent != null)
        {
            onRegionEvent(message.result);
        }
    }
    #endregion

    #region first time play
    public void SendFirstTimePlay()
    {
        NetworkExBattle.ReqFirstTimePlay(Network.Instance);
    }

    /// <summary>
    /// Success marks the player as returning through GlobalSetting.IsOldPlayer. A failure leaves
    /// the flag unchanged, and this reply raises no event.
    /// </summary>
    [NetworkListener(Cmd.CMD_FIRST_OPERATE_RESP, typeof(object), "是否第一次游戏响应")]
    void OnFirstTimePlayResp(SnakeMessage message, object obj)
    {
        if (message.result == ResultCode.RESULT_SUCCESS)
        {
            GlobalSetting.IsOldPlayer = true;
        }
    }

    #endregion

}
