/*
 * Routes sharing calls to a share SDK that Start creates as AndroidShareSDK and initializes with a
 * Weixin and a QQ app id. Each public method passes its arguments through unchanged, so Start must
 * run before any share call.
 */
using UnityEngine;

public class ShareManager : SingletonMonoBehavior<ShareManager> {
    
    private IShareSDK shareSDK;
    
    private void Start () {
        shareSDK = new AndroidShareSDK();
        shareSDK.InitWeixinAppId("YOUR_WEIXIN_APP_ID");
        shareSDK.InitQQAppId("YOUR_QQ_APP_ID");
    }
    
    public void ShareToWeixinMessage(string title, string summary, string url)
    {
        shareSDK.ShareToWeixinMessage(title, summary, url);
    }
    
    public void ShareToPengyou(string title, string summary, string url)
    {
        shareSDK.ShareToWeixinPengyou(title, summary, url);
    }
    
    public void ShareToQQ(string title, string summary, string url, string image)
    {
        shareSDK.ShareToQQ(title, summary, url, image);
    }
}
