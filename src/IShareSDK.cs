/// <summary>
/// Registers Weixin and QQ app ids and shares a title, summary and link; the QQ share also takes an
/// image.
/// </summary>
public interface IShareSDK
{
    void InitWeixinAppId(string appId);
    void InitQQAppId(string appId);
    void ShareToWeixinMessage(string title, string summary, string url);
    void ShareToWeixinPengyou(string title, string summary, string url);
    void ShareToQQ(string title, string summary, string url, string image);
}
