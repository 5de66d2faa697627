/*
 * Checks the launch path against the test world and the rules for the server lookup over HTTP. The
 * first test checks the state launch leaves behind: a guest access token, an open TCP link and the
 * home screen showing the guest name and a zero best score. The second test serves three canned
 * answers from a local HttpListener. It shows that a failed or unreadable answer can be asked for
 * again without raising a callback, and that a well-formed answer lacking the port is reported as
 * an error.
 */
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Base;
using Net.Http;
using UnityEngine;
using Xunit;

public class LaunchTests : WorldTest
{
    [Fact]
    public void LaunchLogsInLooksUpConnectsAndShowsHome()
    {
        string token = SDK.ChannelManager.Instance.loginData.accessToken;
        // The guest access token must equal the MD5 hash of the device's unique identifier.
        Assert.Equal(StringUtility.GetMd5Value(SystemInfo.deviceUniqueIdentifier), token);
        Assert.True(Network.Instance.IsTcpAvailable());
        Assert.Contains("[HomeUI]", World.launchScreen);
        // The guest name shown on the home screen is a fixed prefix followed by the player id
        // assigned at login.
        Assert.Contains("NameField: [游客" + UserManager.Instance.playerId + "]", World.launchScreen);
        Assert.Contains("BestText: 历史最佳：0", World.launchScreen);
    }

    [Fact]
    public void AFailedOrUnreadableLookupCanBeAskedAgainAndAnAnswerWithoutTheAddressIsNoSuccess()
    {
        // Binding to port 0 lets the system pick a free port. The listener is stopped at once so
        // HttpListener can claim that port for its prefix.
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        string prefix = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
        probe.Stop();
        // The answers are served in this order: a server error, a body that is not JSON, then JSON
        // whose data has an ip but no port.
        var answers = new Queue<(int, string)>(new[] { (500, ""), (200, "<html>"), (200, "{\"error\":0,\"msg\":\"ok\",\"data\":{\"ip\":\"127.0.0.1\"}}") });
        using var http = new HttpListener();
        http.Prefixes.Add(prefix);
        http.Start();
        Task.Run(() =>
        {
            while (answers.Count > 0)
            {
                HttpListenerContext ctx = http.GetContext();
                (int status, string body) = answers.Dequeue();
                ctx.Response.StatusCode = status;
                ctx.Response.OutputStream.Write(Encoding.UTF8.GetBytes(body));
                ctx.Response.Close();
            }
        });
        HttpClient client = HttpService.Instance.httpClient;
        var got = new List<HttpResponse>();
        client.SendGetRequest(prefix + "server", null, r => got.Add(r), typeof(ServerResponse));
        // The first two requests produce no callback, so the test judges them finished by the
        // client's pending-request map emptying, not by got.
        World.RunUntil(() => World.Get<IDictionary>(client, "contextMap").Count == 0, 5);
        client.SendGetRequest(prefix + "server", null, r => got.Add(r), typeof(ServerResponse));
        World.RunUntil(() => World.Get<IDictionary>(client, "contextMap").Count == 0, 5);
        Assert.Empty(got);
        client.SendGetRequest(prefix + "server", null, r => got.Add(r), typeof(ServerResponse));
        Assert.True(World.RunUntil(() => got.Count == 1));
        // The third answer parses but lacks the port, so it reaches the callback as SystemError
        // rather than as success.
        Assert.Equal(HttpResultCode.SystemError, got[0].errorCode);
    }
}
