/*
 * Exercises single rules inside the network, battle, lookup and error-reporting code. Objects are
 * built through their private constructors, and private fields are read and written with
 * World.Get, Scene.Set and the Call helper. The tests cover frame reassembly in the TCP receive
 * buffer and in-order sending when the socket is full. They also cover the catch-up rule for
 * queued moves, parsing of the lookup JSON, and forwarding of uncaught script exceptions to
 * analytics.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using com.solvenor.snake.network;
using Example;
using Net.Http;
using Xunit;

public class RuleTests : WorldTest
{
    static void Call(object target, string method)
    {
        // Invokes a private parameterless instance method by name. If no such method exists,
        // GetMethod yields null and the call fails.
        target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, null);
    }

    [Fact]
    public void FramesSplitAcrossReadsWaitForTheirLastByte()
    {
        var net = (Network)Activator.CreateInstance(typeof(Network), true);
        byte[] a = net.MakeByteArray(new SnakeMessage { cmd = Cmd.CMD_HEART_BEAT_RESP }, null);
        byte[] b = net.MakeByteArray(new SnakeMessage { cmd = Cmd.CMD_GOLD_PUSH }, new GoldPush { goldNum = 7 });
        // Each frame starts with a big-endian 32-bit length that counts only the bytes after it.
        Assert.Equal(b.Length - 4, (b[0] << 24) | (b[1] << 16) | (b[2] << 8) | b[3]);
        byte[] buffer = World.Get<byte[]>(net, "recvBuffer");
        var received = World.Get<List<SnakeMessage>>(net, "recvMessageList");

        // The buffer holds all of frame a plus the first 3 bytes of b. Parsing takes a and moves
        // the 3 leftover bytes to the front, leaving recvOffset at 3.
        Array.Copy(a, buffer, a.Length);
        Array.Copy(b, 0, buffer, a.Length, 3);
        Scene.Set(net, "recvOffset", a.Length + 3);
        Call(net, "ParseMessage");
        Assert.Single(received);
        Assert.Equal(3, World.Get<int>(net, "recvOffset"));
        Assert.Equal(b[2], buffer[2]);

        // With all of b but its final byte, the frame is still incomplete and nothing more is
        // parsed.
        Array.Copy(b, 3, buffer, 3, b.Length - 4);
        Scene.Set(net, "recvOffset", b.Length - 1);
        Call(net, "ParseMessage");
        Assert.Single(received);

        // The final byte completes the frame, so it is parsed and recvOffset drops to 0.
        buffer[b.Length - 1] = b[b.Length - 1];
        Scene.Set(net, "recvOffset", b.Length);
        Call(net, "ParseMessage");
        Assert.Equal(2, received.Count);
        Assert.Equal(Cmd.CMD_GOLD_PUSH, received[1].cmd);
        Assert.Equal(0, World.Get<int>(net, "recvOffset"));
    }

    [Fact]
    public void QueuedMessagesAreSentOnceEachAndInOrder()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var client = new TcpClient();
        client.Connect(IPAddress.Loopback, ((IPEndPoint)listener.LocalEndpoint).Port);
        using TcpClient peer = listener.AcceptTcpClient();
        listener.Stop();
        var net = (Network)Activator.CreateInstance(typeof(Network), true);
        Scene.Set(net, "tcpClient", client);
        Scene.Set(net, "networkState", ENetworkState.Connected);
        // Messages big enough to fill the socket, so later ones queue behind a write in flight.
        const int count = 40;
        for (int i = 0; i < count; i++)
        {
            byte[] data = new byte[200000];
            data[0] = (byte)i;
            // The first data byte carries the send index, so the peer can check the order.
            net.SendTcpMessage(new SnakeMessage { cmd = Cmd.CMD_HEART_BEAT_REQ, data = data }, null);
        }
        var stream = new BinaryReader(peer.GetStream());
        peer.ReceiveTimeout = 5000;
        var seen = new List<int>();
        for (int i = 0; i < count; i++)
        {
            // Each frame is read by its network-order length prefix and then deserialized from
            // exactly that many bytes.
            int len = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            var message = ProtoBuf.Serializer.Deserialize<SnakeMessage>(new MemoryStream(stream.ReadBytes(len)));
            seen.Add(message.data[0]);
        }
        client.Close();
        Assert.Equal(Enumerable.Range(0, count), seen);
    }

    [Fact]
    public void MovesCatchUpAbove12QueuedAndPaceAgainBelow9()
    {
        var battle = (Battle)Activator.CreateInstance(typeof(Battle), true);
        Scene.Set(battle, "isBattleStart", true);
        // Above 12 queued positions Update switches to fast move. Traced: 13 becomes 10, then 8,
        // then 7 with fast move off once the count is below 9. Starting at 12 leaves fast move
        // off.
        Scene.Set(battle, "maxPosCount", 13);
        Call(battle, "Update");
        Assert.Equal(10, World.Get<int>(battle, "maxPosCount"));
        Assert.True(World.Get<bool>(battle, "isFastMove"));
        Call(battle, "Update");
        Assert.Equal(8, World.Get<int>(battle, "maxPosCount"));
        Call(battle, "Update");
        Assert.False(World.Get<bool>(battle, "isFastMove"));
        Assert.Equal(7, World.Get<int>(battle, "maxPosCount"));
        Scene.Set(battle, "maxPosCount", 12);
        Call(battle, "Update");
        Assert.False(World.Get<bool>(battle, "isFastMove"));
    }

    static ServerResponse Lookup(string data, out bool parsed)
    {
        var resp = new ServerResponse();
        // Wraps the given data fields in an envelope with error code 2, which the parser reports
        // as OldVersion.
        parsed = resp.ParseFromJson(LitJson.JsonMapper.ToObject("{\"error\":2,\"msg\":\"m\",\"data\":{" + data + "}}"));
        return resp;
    }

    [Fact]
    public void TheLookupAnswerIsRefusedWhenItsAddressIsMissingOrNotANumber()
    {
        const string full = "\"download_url\":\"u\",\"new_version\":\"2.0\",\"force\":1,\"ip\":\"127.0.0.1\",\"port\":9000,\"state\":3";
        ServerResponse resp = Lookup(full, out bool parsed);
        Assert.True(parsed);
        Assert.Equal(HttpResultCode.OldVersion, resp.errorCode);
        Assert.Equal(("u", "2.0", 1, "127.0.0.1", 9000, 3), (resp.downloadUrl, resp.newVersion, resp.force, resp.ip, resp.port, resp.state));
        // Dropping the ip, or giving the port as a string, makes ParseFromJson return false.
        Lookup(full.Replace("\"ip\":\"127.0.0.1\",", ""), out parsed);
        Assert.False(parsed);
        Lookup(full.Replace("9000", "\"x\""), out parsed);
        Assert.False(parsed);
        // The version fields, force and state are optional.
        resp = Lookup("\"ip\":\"127.0.0.1\",\"port\":9000", out parsed);
        Assert.True(parsed);
        Assert.Equal(((string)null, (string)null, 0, "127.0.0.1", 9000, 0), (resp.downloadUrl, resp.newVersion, resp.force, resp.ip, resp.port, resp.state));
    }

    class Failing : UnityEngine.MonoBehaviour
    {
        /// <summary>
        /// Throws on every frame, so the engine logs an uncaught exception.
        /// </summary>
        void Update() { throw new InvalidOperationException("broken script"); }
    }

    [Fact]
    public void AnUncaughtScriptErrorIsReportedToAnalytics()
    {
        var go = new UnityEngine.GameObject("Failing", typeof(Failing));
        World.Run(0.05f);
        UnityEngine.Object.DestroyImmediate(go);
        // The reported error text begins with the exception type name and its message.
        Assert.Contains(DataEye.DCAgent.errors, e => e.StartsWith("InvalidOperationException: broken script"));
    }
}
