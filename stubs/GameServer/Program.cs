// Stand-in for the game server and the server-lookup HTTP service, which are not in the repository.
// A plain console program written from the client's requests and listeners: it listens on 127.0.0.1
// only, keeps everything in memory, and stops when its process ends. Wire format (from Network.cs):
// a TCP frame is a 4-byte big-endian length, then a SnakeMessage whose data holds the inner message;
// a UDP datagram is one SnakeMessage with no length.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using com.solvenor.snake.network;

namespace GameServer
{
    public class Settings
    {
        public int HttpPort = 8080;
        public int TcpPort = 9000;
        public string NewVersion = "";
        public string DownloadUrl = "http://127.0.0.1/download";
        public int Force;
        public int State;
        public string[] BannedWords = { "admin", "fuck" };
        public string Announcement = "欢迎来到暴走贪吃蛇";
        public int Gold = 100;
        public int Bots = 1;
        public int MapSize = 6000;
        /// <summary>How many verify requests go unanswered, as from a server under load.</summary>
        public int DropVerifies;

        /// <summary>--http-port, --tcp-port (TCP and UDP), --new-version, --download-url, --force,
        /// --state, --banned (comma-separated), --announcement, --gold, --bots, --map-size,
        /// --drop-verifies.</summary>
        public static Settings Parse(string[] args)
        {
            var s = new Settings();
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                string v = args[i + 1];
                switch (args[i])
                {
                    case "--http-port": s.HttpPort = int.Parse(v); break;
                    case "--tcp-port": s.TcpPort = int.Parse(v); break;
                    case "--new-version": s.NewVersion = v; break;
                    case "--download-url": s.DownloadUrl = v; break;
                    case "--force": s.Force = int.Parse(v); break;
                    case "--state": s.State = int.Parse(v); break;
                    case "--banned": s.BannedWords = v.Split(',', StringSplitOptions.RemoveEmptyEntries); break;
                    case "--announcement": s.Announcement = v; break;
                    case "--gold": s.Gold = int.Parse(v); break;
                    case "--bots": s.Bots = int.Parse(v); break;
                    case "--map-size": s.MapSize = int.Parse(v); break;
                    case "--drop-verifies": s.DropVerifies = int.Parse(v); break;
                    default: throw new ArgumentException("unknown setting " + args[i]);
                }
            }
            return s;
        }
    }

    public static class Program
    {
        public static void Main(string[] args)
        {
            var server = new Server(Settings.Parse(args));
            server.Start();
            Console.WriteLine("lookup: http://127.0.0.1:{0}/server  game: 127.0.0.1:{1} (tcp, udp)", server.HttpPort, server.TcpPort);
            Thread.Sleep(Timeout.Infinite);
        }
    }

    public class Session
    {
        public TcpClient client;
        public Player player;
        public IPEndPoint udp;
        readonly object writeLock = new object();

        public void Send(byte[] frame)
        {
            try { lock (writeLock) client.GetStream().Write(frame, 0, frame.Length); }
            catch (Exception) { client.Close(); }
        }
    }

    public class Server
    {
        public readonly Settings settings;
        public readonly Game game;
        TcpListener tcp;
        UdpClient udp;
        HttpListener http;
        volatile bool running;

        public Server(Settings settings)
        {
            this.settings = settings;
            game = new Game(this);
        }

        public int HttpPort { get { return settings.HttpPort; } }
        public int TcpPort { get { return settings.TcpPort; } }

        /// <summary>Starts listening; a port of 0 takes a free one.</summary>
        public void Start()
        {
            running = true;
            tcp = new TcpListener(IPAddress.Loopback, settings.TcpPort);
            tcp.Start();
            settings.TcpPort = ((IPEndPoint)tcp.LocalEndpoint).Port;
            udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, settings.TcpPort));
            if (settings.HttpPort == 0)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                settings.HttpPort = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            http = new HttpListener();
            http.Prefixes.Add("http://127.0.0.1:" + settings.HttpPort + "/");
            http.Start();
            Task.Run(AcceptLoop);
            Task.Run(UdpLoop);
            Task.Run(HttpLoop);
            game.Start();
        }

        public void Stop()
        {
            running = false;
            game.Stop();
            tcp.Stop();
            udp.Close();
            http.Close();
        }

        /// <summary>The lookup answer: where the game server is, and the version and state settings.</summary>
        public string LookupJson()
        {
            bool old = settings.Force == 1 && settings.NewVersion.Length > 0;
            return string.Format("{{\"error\":{0},\"msg\":\"{1}\",\"data\":{{\"download_url\":\"{2}\",\"new_version\":\"{3}\",\"force\":{4},\"ip\":\"127.0.0.1\",\"port\":{5},\"state\":{6}}}}}",
                old ? 2 : 0, old ? "old version" : "ok", settings.DownloadUrl, settings.NewVersion, settings.Force, settings.TcpPort, settings.State);
        }

        async Task HttpLoop()
        {
            while (running)
            {
                HttpListenerContext ctx;
                try { ctx = await http.GetContextAsync(); } catch (Exception) { return; }
                byte[] body = Encoding.UTF8.GetBytes(LookupJson());
                ctx.Response.ContentType = "application/json";
                ctx.Response.OutputStream.Write(body, 0, body.Length);
                ctx.Response.Close();
            }
        }

        async Task AcceptLoop()
        {
            while (running)
            {
                TcpClient client;
                try { client = await tcp.AcceptTcpClientAsync(); } catch (Exception) { return; }
                var session = new Session { client = client };
                _ = Task.Run(() => ReadLoop(session));
            }
        }

        void ReadLoop(Session session)
        {
            Stream stream = session.client.GetStream();
            byte[] header = new byte[4];
            try
            {
                while (ReadFull(stream, header))
                {
                    int len = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(header, 0));
                    byte[] body = new byte[len];
                    if (!ReadFull(stream, body)) break;
                    var msg = ProtoBuf.Serializer.Deserialize<SnakeMessage>(new MemoryStream(body));
                    game.Handle(session, msg);
                }
            }
            catch (Exception e) { Console.Error.WriteLine("session: " + e.Message); }
            game.Leave(session);
            session.client.Close();
        }

        static bool ReadFull(Stream s, byte[] buf)
        {
            int got = 0;
            while (got < buf.Length)
            {
                int n = s.Read(buf, got, buf.Length - got);
                if (n <= 0) return false;
                got += n;
            }
            return true;
        }

        async Task UdpLoop()
        {
            while (running)
            {
                UdpReceiveResult r;
                try { r = await udp.ReceiveAsync(); } catch (Exception) { return; }
                try
                {
                    // The client frames its datagrams like its TCP messages, with the length first.
                    byte[] b = r.Buffer;
                    int skip = b.Length >= 4 && IPAddress.NetworkToHostOrder(BitConverter.ToInt32(b, 0)) == b.Length - 4 ? 4 : 0;
                    var msg = ProtoBuf.Serializer.Deserialize<SnakeMessage>(new MemoryStream(b, skip, b.Length - skip));
                    if (msg.cmd != Cmd.CMD_CONNECT_UDP_REQ) continue;
                    var req = ProtoBuf.Serializer.Deserialize<ConnectUdpRequest>(new MemoryStream(msg.data ?? new byte[0]));
                    // Only a snake in play is linked and answered; the client keeps announcing until then.
                    bool linked = game.LinkUdp(req.snakeId, r.RemoteEndPoint);
                    Console.WriteLine("{0} snake {1} from {2}: {3}", msg.cmd, req.snakeId, r.RemoteEndPoint, linked ? "linked" : "no snake in play");
                    if (linked)
                        SendUdp(r.RemoteEndPoint, Message(Cmd.CMD_CONNECT_UDP_REQ, ResultCode.RESULT_SUCCESS, null));
                }
                catch (Exception e) { Console.Error.WriteLine("udp: " + e.Message); }
            }
        }

        public void SendUdp(IPEndPoint to, SnakeMessage msg)
        {
            var ms = new MemoryStream();
            ProtoBuf.Serializer.Serialize(ms, msg);
            try { udp.Send(ms.ToArray(), (int)ms.Length, to); } catch (Exception) { }
        }

        public static SnakeMessage Message(Cmd cmd, ResultCode result, ProtoBuf.IExtensible body)
        {
            var msg = new SnakeMessage { cmd = cmd, result = result };
            if (body != null)
            {
                var ms = new MemoryStream();
                ProtoBuf.Serializer.NonGeneric.Serialize(ms, body);
                msg.data = ms.ToArray();
            }
            return msg;
        }

        public static byte[] Frame(SnakeMessage msg)
        {
            var ms = new MemoryStream();
            ms.Write(new byte[4], 0, 4);
            ProtoBuf.Serializer.Serialize(ms, msg);
            byte[] frame = ms.ToArray();
            byte[] len = BitConverter.GetBytes(IPAddress.HostToNetworkOrder(frame.Length - 4));
            Array.Copy(len, frame, 4);
            return frame;
        }
    }
}
