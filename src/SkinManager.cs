/*
 * Keeps the client's skin list and selected skin id, and sends skin purchase and selection
 * requests through NetworkExSkin. UserManager fills the list after a successful verify (Clear,
 * then AddSkins) and sets skinId. The UI reads the list by index through GetSkinCount,
 * GetCurrentIndex and GetSkin. The purchase and select replies update the list or skinId before
 * being forwarded to the public events.
 */
using UnityEngine;
using com.solvenor.snake.network;
using System.Collections.Generic;
using System;
using UI;

public class SkinManager : SingletonMonoBehavior<SkinManager>, INetworkListener
{

    public Action<ResultCode, PurchaseSkinResponse> OnPurchaseSkinEvent;
    public Action<ResultCode, SelectSkinResponse> OnSelectSkinEvent;

    public int skinId;

    public List<Sprite> avatarSprites = new List<Sprite>();
    /// <summary>
    /// Keeps the order in which the skins were added; indexes from GetCurrentIndex and GetSkin
    /// refer to this order.
    /// </summary>
    private List<SkinProperty> skinPropertys = new List<SkinProperty>();//皮肤列表
    // Use this for initialization
    void Start ()
    {
        Network.Instance.ScanListener(this);
    }

    /// <summary>
    /// 皮肤总个数
    /// </summary>
    /// <returns></returns>
    public int GetSkinCount()
    {
        return skinPropertys.Count;
    }
    /// <summary>
    /// 获取当前皮肤的索引值
    /// </summary>
    /// <returns></returns>
    public int GetCurrentIndex()
    {
        // Linear search by id. If skinId is not in the list, or the list is empty, the result
        // falls back to 0; for example, skinId 7 with skins 1, 2 and 3 gives 0.
        for (int i = 0; i < skinPropertys.Count; i++)
        {
            if (skinId == skinPropertys[i].skinId)
            {
                return i;
            }
        }
        return 0;
    }

    /// <summary>
    /// 根据索引值获取皮肤
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    public SkinProperty GetSkin(int index)
    {
        // index must lie in 0..Count-1, otherwise List throws ArgumentOutOfRangeException; that
        // includes index 0 on an empty list.
        return skinPropertys[index];
    }

    public void Clear()
    {
        skinPropertys.Clear();
    }
    public void AddSkins(SkinProperty[]  skins)
    {
        skinPropertys.AddRange(skins);
    }

    /// <summary>
    /// 解锁皮肤
    /// </summary>
    /// <param name="sid">皮肤ID</param>
    public void UnlockSkin(int sid)
    {
        // Marks every entry with that id instead of stopping at the first match; an unknown id
        // changes nothing.
        for (int i = 0; i < skinPropertys.Count; i++)
        {
            if(sid == skinPropertys[i].skinId)
            {
                skinPropertys[i].isUnlocked = true;
            }
        }
    }

    public Sprite GetAvatarSprite(int sid)
    {
        // Sprites are matched by asset name, so sid 4 looks for avatar_skin_4. String.Compare here
        // is case-sensitive, and null comes back when no sprite matches.
        string str = "avatar_skin_"+sid;
        for(int i = 0 ; i<avatarSprites.Count; i++)
        {
            if(String.Compare(str,avatarSprites[i].name) == 0)
            {
                return avatarSprites[i];
            }
        }
        return null;
    }

    #region purchase skin 
    /// <summary>
    /// 购买皮肤请求
    /// </summary>
    /// <param name="sid">皮肤ID</param>
    public void SendPurchaseSkin(int sid)
    {
        NetworkExSkin.ReqPurchaseSkin(Network.Instance, sid);
    }

    [NetworkListener(Cmd.CMD_PURCHASE_SKIN_RESP, typeof(PurchaseSkinResponse), "购买皮肤响应")]
    void OnReqPurchaseSkinResp(SnakeMessage message, PurchaseSkinResponse resp)
    {
        if (message.result == ResultCode.RESULT_SUCCESS)
        {
            // Unlocks the id the server echoed back, so the local list follows the server's
            // answer.
            UnlockSkin(resp.skinId);
            LogUtility.Log("Resp Purchase ok ! skinId:" + resp.skinId);
        }
        else if(message.result == ResultCode.RESULT_NOT_ENOUGH_MONEY)
        {
            ToastUI.Instance.MakeToast("糖糖不足，分享可以获得更多糖糖");
        }
        else
        {
            LogUtility.Log("Resp Purchase error : "+ message.result);
            ToastUI.Instance.MakeToast("购买失败");
        }
        if(OnPurchaseSkinEvent != null)
        {
            OnPurchaseSkinEvent(message.result, resp);
        }
    }

    #endregion

    #region select skin

    /// <summary>
    /// 选择皮肤
    /// </summary>
    /// <param name="sid"></param>
    public void SendSelectSkin(int sid)
    {
        NetworkExSkin.ReqSelectSkin(Network.Instance, sid);
    }


    [NetworkListener(Cmd.CMD_SELECT_SKIN_RESP, typeof(SelectSkinResponse),"选择使用皮肤响应")]
    void OnReqSelectSkinResp(SnakeMessage message, SelectSkinResponse resp)
    {
        if (message.result == ResultCode.RESULT_SUCCESS)
        {
            // From here on GetCurrentIndex points at the newly selected skin; a failure leaves the
            // old selection.
            this.skinId = resp.skinId;
            LogUtility.Log("Resp SelectSkin ok ! skinId:" + resp.skinId);
        }
        else
        {
            LogUtility.Log("Resp SelectSkin errorCode:" + message.result);
            ToastUI.Instance.MakeToast("不能使用选择皮肤");
        }
        if(OnSelectSkinEvent != null)
        {
            OnSelectSkinEvent(message.result, resp);
        }
    }
    #endregion



}
