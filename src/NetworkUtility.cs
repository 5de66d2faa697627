using System.Net;
using System.Net.Sockets;

public class NetworkUtility
{
    /// <summary>
    /// The address of a host name, preferring IPv4; an address is returned as it is.
    /// </summary>
    public static string GetIP(string host)
    {
        IPAddress address;
        if (IPAddress.TryParse(host, out address))
        {
            return host;
        }
        IPAddress[] addresses = Dns.GetHostAddresses(host);
        foreach (IPAddress a in addresses)
        {
            if (a.AddressFamily == AddressFamily.InterNetwork)
            {
                return a.ToString();
            }
        }
        return addresses[0].ToString();
    }
}
