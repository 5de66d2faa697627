/// <summary>
/// Declares the abstract voice chat calls: account and channel login and logout, voice recording,
/// sending and playback, a channel message listener and a location lookup. Every member but Init
/// returns nothing, so results come back through the delegate arguments.
/// </summary>
public delegate void IMSDKLoginDelegate(bool success, int uid);
public delegate void IMSDKChannelLoginDelegate(string[] channels);
public delegate void IMSDKLogoutDelegate();
public delegate void IMSDKChannelMessageDelegate(string nick);
public delegate void IMSDKLocationDelegate(string province, string city);

/// <summary>
/// The voice chat SDK as IMManager uses it; each call's reply comes back through its callback.
/// </summary>
public abstract class IIMSDK
{
    /// <summary>
    /// These protected slots can hold the callbacks that the calls below receive; this base class
    /// never reads or sets them itself.
    /// </summary>
    protected IMSDKLoginDelegate accountLoginCallBack;
    protected IMSDKChannelLoginDelegate channelLoginCallback;
    protected IMSDKLogoutDelegate accountLogoutCallback;
    protected IMSDKChannelMessageDelegate channelMessageCallback;
    protected IMSDKLocationDelegate locationCallback;

    public abstract int Init();
    /// <summary>
    /// cb1 gets the account result and a uid. cb2 gets a channel array, the same delegate type
    /// LoginChannel takes.
    /// </summary>
    public abstract void Login(string nick, string userId, string channel, IMSDKLoginDelegate cb1, IMSDKChannelLoginDelegate cb2);
    public abstract void Logout(string channel, IMSDKLogoutDelegate cb);
    public abstract void LoginChannel(string channelName, IMSDKChannelLoginDelegate cb);
    public abstract void LogoutChannel(string channelName);
    public abstract void SendChannelVoiceMessage(string filepath, string channelName);
    public abstract void RegisterChannelMessageListener(IMSDKChannelMessageDelegate cb);
    public abstract void RecordStart();
    /// <summary>
    /// Only RecordStop names a channel, so the target channel is given when recording ends rather
    /// than when it starts.
    /// </summary>
    public abstract void RecordStop(string channelName);
    public abstract void RecordStartPlayFile(string filepath);
    public abstract void RecordStartPlayUrl(string url);
    public abstract void GetLocation(IMSDKLocationDelegate cb);
}
