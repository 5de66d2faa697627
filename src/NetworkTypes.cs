/// <summary>
/// A class whose [NetworkListener] methods Network.ScanListener registers.
/// </summary>
public interface INetworkListener
{
}

public delegate void NetworkStateDelegate(ENetworkState state);

public enum ENetworkState
{
    None,
    Connected,
    ConnectFail,
    SendError,
    RecvError,
}

public enum ENetworkProtocol
{
    ENetworkProtocol_TCP,
}
