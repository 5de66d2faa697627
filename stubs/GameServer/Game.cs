// Part of the game server stand-in: the players and a small room simulation that answers the
// client's requests and sends the pushes it listens for. Everything is kept in memory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using com.solvenor.snake.network;

namespace GameServer
{
    /// <summary>
    /// Keeps one shared room in memory behind a single lock: Handle routes each client request to a
    /// handler that updates the Player and answers, and a 25 ms timer runs Simulate. Simulate
    /// steers bots, turns and moves snakes, eats beans, kills snakes that leave the map or touch
    /// another snake's body, refills beans and respawns bots. Each player sees the grid of areas
    /// around its view point and tracks the snake ids already shown; pushes go only to players
    /// whose areas hold the change. Every fourth step sends moves, over UDP once LinkUdp has set an
    /// endpoint, and every fortieth sends ranks.
    /// </summary>
    public class Player
    {
        public int id;
        public string nickname;
        public int gold, selectedSkinId = 10001, highestScore, voiceTurns;
        public string region = "";
        public readonly Dictionary<int, bool> skins = new Dictionary<int, bool>();
        public readonly List<int> guideSteps = new List<int>();
        public bool firstOperated;
        public Session session;
        public SnakeState snake;
        public bool inRoom;
        public ulong friendId;
        public float viewX, viewY;
        public HashSet<int> areas = new HashSet<int>();
        public HashSet<uint> inView = new HashSet<uint>();
    }

    public class SnakeState
    {
        public uint id;
        public Player owner;
        public string name;
        public int skinId;
        public float x, y, dirX = 1, dirY, targetX = 1, targetY;
        public bool dash, alive = true;
        public string region = "";
        public uint weight = 10, state;
        public readonly List<Position> trail = new List<Position>();
        public readonly List<Position> movedPos = new List<Position>(), movedDir = new List<Position>();
        public uint Radius { get { return 180 + weight / 4; } }
        public uint BodyCount { get { return 5 + weight / 20; } }
        public float Gap { get { return 30f * Radius / 1000; } }
    }

    public class Bean
    {
        public uint id;
        public float x, y;
        public uint weight;
        public int colorId;
    }

    public class Game
    {
        public const int Cols = 6, TargetBeans = 600;
        public const float Step = 0.025f, Speed = 4f;
        public static readonly int[] SkinIds = { 10001, 10002, 10003, 10004, 10005, 10006, 10007, 10008, 10009 };
        public const int BuyLifeGold = 20, VoicePrice = 10, ReviveWaitMs = 10000;
        public const uint RoomId = 1;

        readonly Server server;
        readonly object sync = new object();
        readonly Dictionary<string, Player> playersByToken = new Dictionary<string, Player>();
        readonly List<SnakeState> snakes = new List<SnakeState>();
        readonly Dictionary<uint, Bean> beans = new Dictionary<uint, Bean>();
        readonly System.Random random = new System.Random(7);
        readonly List<float> botRespawns = new List<float>();
        Timer timer;
        uint nextSnakeId = 1, nextBeanId = 1;
        int nextPlayerId = 10001, steps;
        ulong seq;
        float clock;
        string bestName = "";
        ulong bestScore;
        long bestId;

        readonly int MapSize, Cell;

        public Game(Server server)
        {
            this.server = server;
            MapSize = server.settings.MapSize;
            Cell = MapSize / Cols;
        }

        /// <summary>A player by id, for looking at what the server keeps.</summary>
        public Player FindPlayer(int id)
        {
            lock (sync) return playersByToken.Values.FirstOrDefault(p => p.id == id);
        }

        public static int SkinPrice(int skinId) { return skinId == SkinIds[0] ? 0 : 40 + 20 * (skinId - SkinIds[1]); }

        public void Start()
        {
            lock (sync)
            {
                while (beans.Count < TargetBeans) AddBean(RandomPos(), RandomPos(), (uint)random.Next(1, 4));
                for (int i = 0; i < server.settings.Bots; i++) SpawnBot();
            }
            timer = new Timer(_ => Tick(), null, 25, 25);
        }

        public void Stop() { timer?.Dispose(); }

        float RandomPos() { return (float)(random.NextDouble() - 0.5) * (MapSize - 1000); }

        public int AreaOf(float x, float y)
        {
            int cx = Math.Clamp((int)((x + MapSize / 2) / Cell), 0, Cols - 1);
            int cy = Math.Clamp((int)((y + MapSize / 2) / Cell), 0, Cols - 1);
            return cy * Cols + cx;
        }

        HashSet<int> AreasAround(float x, float y)
        {
            int a = AreaOf(x, y), cx = a % Cols, cy = a / Cols;
            var set = new HashSet<int>();
            for (int dy = -1; dy <= 1; dy++)
                for (int dx = -1; dx <= 1; dx++)
                    if (cx + dx >= 0 && cx + dx < Cols && cy + dy >= 0 && cy + dy < Cols) set.Add((cy + dy) * Cols + cx + dx);
            return set;
        }

        Bean AddBean(float x, float y, uint weight)
        {
            var b = new Bean { id = nextBeanId++, x = x, y = y, weight = weight, colorId = random.Next(0, 8) };
            beans[b.id] = b;
            return b;
        }

        com.solvenor.snake.network.Bean ToProto(Bean b)
        {
            return new com.solvenor.snake.network.Bean
            {
                id = b.id, type = 0, weight = b.weight, radius = b.weight, areaId = AreaOf(b.x, b.y), colorId = b.colorId,
                position = new Position { x = b.x, y = b.y },
            };
        }

        static Snake ToProto(SnakeState s)
        {
            var body = new SnakeBody { count = s.BodyCount };
            body.positionList.AddRange(BodyPoints(s));
            return new Snake
            {
                id = s.id, name = s.name, weight = s.weight, rank = 0, skinId = (uint)s.skinId, state = s.state, body = body,
                head = new SnakeHead { position = new Position { x = s.x, y = s.y }, direction = new Position { x = s.dirX, y = s.dirY }, radius = s.Radius },
            };
        }

        /// <summary>Points along the head's trail, one gap apart, one per body part.</summary>
        static List<Position> BodyPoints(SnakeState s)
        {
            var list = new List<Position>();
            int k = Math.Max(1, (int)Math.Round(s.Gap / Speed));
            for (int i = 1; i <= s.BodyCount && s.trail.Count - 1 - i * k >= 0; i++) list.Add(s.trail[s.trail.Count - 1 - i * k]);
            return list;
        }

        SnakeState NewSnake(Player owner, string name, int skinId)
        {
            var s = new SnakeState { id = nextSnakeId++, owner = owner, name = name, skinId = skinId, x = RandomPos() / 2, y = RandomPos() / 2 };
            double a = random.NextDouble() * Math.PI * 2;
            s.dirX = s.targetX = (float)Math.Cos(a);
            s.dirY = s.targetY = (float)Math.Sin(a);
            for (int i = 200; i >= 0; i--) s.trail.Add(new Position { x = s.x - s.dirX * Speed * i, y = s.y - s.dirY * Speed * i });
            if (owner != null) s.region = owner.region;
            snakes.Add(s);
            return s;
        }

        void SpawnBot()
        {
            SnakeState bot = NewSnake(null, "机器人" + (nextSnakeId), SkinIds[random.Next(SkinIds.Length)]);
            foreach (Player p in InRoom()) ShowNewSnake(p, bot);
        }

        IEnumerable<Player> InRoom() { return playersByToken.Values.Where(p => p.inRoom && p.session != null); }

        /// <summary>The result of the last response sent, for the request's line on the console.</summary>
        static ResultCode? answer;

        static void Send(Player p, Cmd cmd, ResultCode result, ProtoBuf.IExtensible body)
        {
            if (cmd.ToString().EndsWith("_RESP")) answer = result;
            p.session?.Send(Server.Frame(Server.Message(cmd, result, body)));
        }

        static T Read<T>(SnakeMessage msg)
        {
            return ProtoBuf.Serializer.Deserialize<T>(new MemoryStream(msg.data ?? new byte[0]));
        }

        public bool LinkUdp(uint snakeId, IPEndPoint endPoint)
        {
            lock (sync)
            {
                SnakeState s = snakes.FirstOrDefault(x => x.id == snakeId && x.owner != null);
                if (s == null || s.owner.session == null) return false;
                s.owner.session.udp = endPoint;
                return true;
            }
        }

        public void Handle(Session session, SnakeMessage msg)
        {
            lock (sync)
            {
                Player p = session.player;
                if (msg.cmd != Cmd.CMD_USER_VERIFY_REQ && p == null) return;
                answer = null;
                switch (msg.cmd)
                {
                    case Cmd.CMD_USER_VERIFY_REQ: Verify(session, Read<UserVerifyRequest>(msg)); break;
                    case Cmd.CMD_JOIN_ROOM_REQ: Join(p, Read<JoinRoomRequest>(msg)); break;
                    case Cmd.CMD_MOVE_REQ: Move(p, Read<MoveRequest>(msg)); break;
                    case Cmd.CMD_BUY_LIFE_REQ: BuyLife(p); break;
                    case Cmd.CMD_EXIT_ROOM_REQ: ExitRoom(p); Send(p, Cmd.CMD_EXIT_ROOM_RESP, ResultCode.RESULT_SUCCESS, null); break;
                    case Cmd.CMD_PURCHASE_SKIN_REQ: PurchaseSkin(p, Read<PurchaseSkinRequest>(msg).skinId); break;
                    case Cmd.CMD_SELECT_SKIN_REQ: SelectSkin(p, Read<SelectSkinRequest>(msg).skinId); break;
                    case Cmd.CMD_USER_BUY_VIOCE_REQ: BuyVoice(p); break;
                    case Cmd.CMD_HEART_BEAT_REQ: Send(p, Cmd.CMD_HEART_BEAT_RESP, ResultCode.RESULT_SUCCESS, null); break;
                    case Cmd.CMD_HEART_BEAT_CONFIRM_REQ: break;
                    case Cmd.CMD_REGION_REQ:
                        p.region = Read<RegionRequest>(msg).regionFlag;
                        if (p.snake != null) p.snake.region = p.region;
                        Send(p, Cmd.CMD_REGION_RESP, ResultCode.RESULT_SUCCESS, null);
                        break;
                    case Cmd.CMD_FIRST_OPERATE_REQ: p.firstOperated = true; Send(p, Cmd.CMD_FIRST_OPERATE_RESP, ResultCode.RESULT_SUCCESS, null); break;
                    case Cmd.CMD_GUIDE_CLICK_REQ: p.guideSteps.Add(Read<GuideClickRequest>(msg).stepIndex); break;
                }
                if (msg.cmd == Cmd.CMD_MOVE_REQ || msg.cmd == Cmd.CMD_HEART_BEAT_REQ || msg.cmd == Cmd.CMD_HEART_BEAT_CONFIRM_REQ) return;
                string detail = msg.cmd == Cmd.CMD_JOIN_ROOM_REQ ? " friend " + Read<JoinRoomRequest>(msg).friendId
                    : msg.cmd == Cmd.CMD_GUIDE_CLICK_REQ ? " step " + Read<GuideClickRequest>(msg).stepIndex : "";
                Console.WriteLine("{0} player {1}{2}: {3}", msg.cmd, session.player?.id, detail, answer?.ToString() ?? "no answer");
            }
        }

        void Verify(Session session, UserVerifyRequest req)
        {
            if (server.settings.DropVerifies > 0) { server.settings.DropVerifies--; return; }
            string token = req.token ?? "";
            bool isNew = !playersByToken.TryGetValue(token, out Player p);
            if (isNew)
            {
                p = new Player { id = nextPlayerId++, gold = server.settings.Gold };
                p.nickname = "游客" + p.id;
                foreach (int id in SkinIds) p.skins[id] = id == SkinIds[0];
                playersByToken[token] = p;
            }
            if (p.session != null && p.session != session) { ExitRoom(p); p.session.player = null; }
            p.session = session;
            session.player = p;
            var resp = new UserVerifyResponse
            {
                nickName = p.nickname, playerId = p.id, isNewUser = isNew, gold = p.gold, selectedSkinId = p.selectedSkinId,
                highestScore = p.highestScore, buyLifeGold = BuyLifeGold, buyVioceGold = VoicePriceFor(p), reviveWaitTime = ReviveWaitMs,
                shareUrl = "http://127.0.0.1:" + server.HttpPort + "/share?player_id=" + p.id,
                realHost = "127.0.0.1", realPort = server.TcpPort,
            };
            foreach (int id in SkinIds) resp.skinList.Add(new SkinProperty { skinId = id, isUnlocked = p.skins[id], price = SkinPrice(id) });
            Send(p, Cmd.CMD_USER_VERIFY_RESP, ResultCode.RESULT_SUCCESS, resp);
            Send(p, Cmd.CMD_ANNOUNCEMENT_PUSH, ResultCode.RESULT_SUCCESS, new AnnouncementPush { content = server.settings.Announcement });
        }

        static uint VoicePriceFor(Player p) { return p.voiceTurns == 0 ? 0u : VoicePrice; }

        ResultCode CheckName(string name)
        {
            int bytes = Encoding.UTF8.GetByteCount(name ?? "");
            if (bytes < 2) return ResultCode.RESULT_NAME_LENGTH_SHORT;
            if (bytes > 18) return ResultCode.RESULT_NAME_LENGTH_LONG;
            foreach (string word in server.settings.BannedWords)
                if (name.IndexOf(word, StringComparison.OrdinalIgnoreCase) >= 0) return ResultCode.RESULT_NAME_SCREEN_FONT;
            return ResultCode.RESULT_SUCCESS;
        }

        void Join(Player p, JoinRoomRequest req)
        {
            ResultCode check = CheckName(req.playerName);
            if (check != ResultCode.RESULT_SUCCESS) { Send(p, Cmd.CMD_JOIN_ROOM_RESP, check, new JoinRoomResponse()); return; }
            // There is one room, so a friend's room (req.friendId) is always this one.
            ExitRoom(p);
            p.nickname = req.playerName;
            p.friendId = req.friendId;
            p.inRoom = true;
            p.snake = NewSnake(p, p.nickname, p.selectedSkinId);
            Send(p, Cmd.CMD_JOIN_ROOM_RESP, ResultCode.RESULT_SUCCESS, EnterResponse(p));
            PushRanks(p);
            foreach (Player other in InRoom())
            {
                Send(other, Cmd.CMD_ROOM_NOTICE_PUSH, ResultCode.RESULT_SUCCESS, new RoomNoticePush { content = p.nickname + " 进入了房间" });
                if (other != p) ShowNewSnake(other, p.snake);
            }
        }

        /// <summary>The room as the player's snake sees it: the snakes and beans around its head.</summary>
        JoinRoomResponse EnterResponse(Player p)
        {
            p.viewX = p.snake.x;
            p.viewY = p.snake.y;
            p.areas = AreasAround(p.viewX, p.viewY);
            p.inView.Clear();
            var resp = new JoinRoomResponse { roomId = RoomId, playerId = p.snake.id, mapWidth = (uint)MapSize, mapHeight = (uint)MapSize, moveRate = Speed / Step, countDown = 0 };
            foreach (SnakeState s in snakes)
                if (s.alive && (s == p.snake || p.areas.Contains(AreaOf(s.x, s.y)))) { resp.snakeList.Add(ToProto(s)); p.inView.Add(s.id); }
            foreach (Bean b in beans.Values) if (p.areas.Contains(AreaOf(b.x, b.y))) resp.beanList.Add(ToProto(b));
            return resp;
        }

        void ShowNewSnake(Player p, SnakeState s)
        {
            if (!p.areas.Contains(AreaOf(s.x, s.y)) || p.inView.Contains(s.id)) return;
            p.inView.Add(s.id);
            Send(p, Cmd.CMD_JOIN_VISUAL_AREA_PUSH, ResultCode.RESULT_SUCCESS, new JoinVisualAreaPush { snake = ToProto(s) });
        }

        void Move(Player p, MoveRequest req)
        {
            SnakeState s = p.snake;
            if (s == null || !s.alive || req.snake?.head?.direction == null) return;
            float dx = req.snake.head.direction.x, dy = req.snake.head.direction.y, m = (float)Math.Sqrt(dx * dx + dy * dy);
            if (m > 1e-4f) { s.targetX = dx / m; s.targetY = dy / m; }
            s.dash = req.snake.state == 1;
        }

        void BuyLife(Player p)
        {
            if (!p.inRoom || (p.snake != null && p.snake.alive)) { Send(p, Cmd.CMD_BUY_LIFE_RESP, ResultCode.RESULT_FAILED, new JoinRoomResponse()); return; }
            if (p.gold < BuyLifeGold) { Send(p, Cmd.CMD_BUY_LIFE_RESP, ResultCode.RESULT_NOT_ENOUGH_MONEY, new JoinRoomResponse()); return; }
            p.gold -= BuyLifeGold;
            Send(p, Cmd.CMD_GOLD_PUSH, ResultCode.RESULT_SUCCESS, new GoldPush { goldNum = p.gold });
            p.snake = NewSnake(p, p.nickname, p.selectedSkinId);
            Send(p, Cmd.CMD_BUY_LIFE_RESP, ResultCode.RESULT_SUCCESS, EnterResponse(p));
            PushRanks(p);
            foreach (Player other in InRoom()) if (other != p) ShowNewSnake(other, p.snake);
        }

        void ExitRoom(Player p)
        {
            if (p.snake != null && p.snake.alive)
            {
                p.snake.alive = false;
                snakes.Remove(p.snake);
                foreach (Player other in InRoom())
                    if (other != p && other.inView.Remove(p.snake.id))
                        Send(other, Cmd.CMD_KILL_PUSH, ResultCode.RESULT_SUCCESS, new KillPush { killerId = p.snake.id, killedId = p.snake.id });
            }
            p.snake = null;
            p.inRoom = false;
        }

        public void Leave(Session session)
        {
            lock (sync)
            {
                Player p = session.player;
                if (p == null || p.session != session) return;
                ExitRoom(p);
                p.session = null;
            }
        }

        void PurchaseSkin(Player p, int skinId)
        {
            ResultCode result = !p.skins.ContainsKey(skinId) || p.skins[skinId] ? ResultCode.RESULT_FAILED
                : p.gold < SkinPrice(skinId) ? ResultCode.RESULT_NOT_ENOUGH_MONEY : ResultCode.RESULT_SUCCESS;
            if (result == ResultCode.RESULT_SUCCESS)
            {
                p.gold -= SkinPrice(skinId);
                p.skins[skinId] = true;
                Send(p, Cmd.CMD_GOLD_PUSH, ResultCode.RESULT_SUCCESS, new GoldPush { goldNum = p.gold });
            }
            Send(p, Cmd.CMD_PURCHASE_SKIN_RESP, result, new PurchaseSkinResponse { skinId = skinId });
        }

        void SelectSkin(Player p, int skinId)
        {
            bool ok = p.skins.TryGetValue(skinId, out bool unlocked) && unlocked;
            if (ok) p.selectedSkinId = skinId;
            Send(p, Cmd.CMD_SELECT_SKIN_RESP, ok ? ResultCode.RESULT_SUCCESS : ResultCode.RESULT_FAILED, new SelectSkinResponse { skinId = skinId });
        }

        void BuyVoice(Player p)
        {
            uint price = VoicePriceFor(p);
            if (p.gold < price) { Send(p, Cmd.CMD_USER_BUY_VIOCE_RESP, ResultCode.RESULT_NOT_ENOUGH_MONEY, new PurchaseVoiceResp { nextPrice = (int)price }); return; }
            p.gold -= (int)price;
            p.voiceTurns++;
            if (price > 0) Send(p, Cmd.CMD_GOLD_PUSH, ResultCode.RESULT_SUCCESS, new GoldPush { goldNum = p.gold });
            Send(p, Cmd.CMD_USER_BUY_VIOCE_RESP, ResultCode.RESULT_SUCCESS, new PurchaseVoiceResp { nextPrice = (int)VoicePriceFor(p) });
        }

        void Tick()
        {
            lock (sync)
            {
                try { Simulate(); }
                catch (Exception e) { Console.Error.WriteLine("tick: " + e); }
            }
        }

        void Simulate()
        {
            clock += Step;
            steps++;
            var eaten = new List<(SnakeState, Bean)>();
            var killed = new List<(SnakeState, SnakeState)>();
            foreach (SnakeState s in snakes.ToList())
            {
                if (s.owner == null) SteerBot(s);
                Turn(s);
                float v = s.dash ? Speed * 2 : Speed;
                s.x += s.dirX * v;
                s.y += s.dirY * v;
                s.state = s.dash ? 1u : 0u;
                var pos = new Position { x = s.x, y = s.y };
                s.trail.Add(pos);
                if (s.trail.Count > 4000) s.trail.RemoveRange(0, 1000);
                s.movedPos.Add(pos);
                s.movedDir.Add(new Position { x = s.dirX, y = s.dirY });
                float eatRange = 15 + s.Radius / 20f;
                foreach (Bean b in beans.Values)
                    if (Math.Abs(b.x - s.x) < eatRange && Math.Abs(b.y - s.y) < eatRange && Dist(b.x, b.y, s.x, s.y) < eatRange) eaten.Add((s, b));
            }
            foreach (var (s, b) in eaten)
            {
                if (!beans.Remove(b.id)) continue;
                s.weight += b.weight;
                foreach (Player p in InRoom())
                    if (p.areas.Contains(AreaOf(b.x, b.y)))
                    {
                        var push = new EatBeanPush();
                        push.eatItem.Add(new EatBeanItem { snakeId = s.id, beanId = b.id, beanAreaId = AreaOf(b.x, b.y) });
                        Send(p, Cmd.CMD_EAT_BEAN_PUSH, ResultCode.RESULT_SUCCESS, push);
                    }
            }
            foreach (SnakeState s in snakes)
            {
                if (Math.Abs(s.x) > MapSize / 2 || Math.Abs(s.y) > MapSize / 2) { killed.Add((s, s)); continue; }
                foreach (SnakeState other in snakes)
                {
                    if (other == s) continue;
                    float touch = 12f * (s.Radius + other.Radius) / 360;
                    if (BodyPoints(other).Any(q => Dist(q.x, q.y, s.x, s.y) < touch)) { killed.Add((s, other)); break; }
                }
            }
            foreach (var (dead, killer) in killed) Kill(dead, killer);
            var fresh = new List<Bean>();
            while (beans.Count < TargetBeans && fresh.Count < 20) fresh.Add(AddBean(RandomPos(), RandomPos(), (uint)random.Next(1, 4)));
            SendBeans(fresh, 0);
            for (int i = botRespawns.Count - 1; i >= 0; i--)
                if (botRespawns[i] <= clock) { botRespawns.RemoveAt(i); SpawnBot(); }
            if (steps % 4 == 0) PushMoves();
            if (steps % 40 == 0) PushRanks();
        }

        static float Dist(float ax, float ay, float bx, float by) { return (float)Math.Sqrt((ax - bx) * (ax - bx) + (ay - by) * (ay - by)); }

        /// <summary>Turns the heading toward the requested direction, at most 12 degrees a step.</summary>
        static void Turn(SnakeState s)
        {
            double cur = Math.Atan2(s.dirY, s.dirX), want = Math.Atan2(s.targetY, s.targetX);
            double diff = Math.IEEERemainder(want - cur, Math.PI * 2), max = 12 * Math.PI / 180;
            cur += Math.Max(-max, Math.Min(max, diff));
            s.dirX = (float)Math.Cos(cur);
            s.dirY = (float)Math.Sin(cur);
        }

        void SteerBot(SnakeState s)
        {
            if (Math.Abs(s.x) > MapSize / 2 - 600 || Math.Abs(s.y) > MapSize / 2 - 600) { s.targetX = -s.x; s.targetY = -s.y; }
            else if (random.Next(80) == 0) { double a = random.NextDouble() * Math.PI * 2; s.targetX = (float)Math.Cos(a); s.targetY = (float)Math.Sin(a); }
        }

        void Kill(SnakeState dead, SnakeState killer)
        {
            if (!dead.alive) return;
            dead.alive = false;
            snakes.Remove(dead);
            foreach (Player p in InRoom())
            {
                p.inView.Remove(dead.id);
                Send(p, Cmd.CMD_KILL_PUSH, ResultCode.RESULT_SUCCESS, new KillPush { killerId = killer.id, killedId = dead.id });
            }
            if (dead.owner != null)
            {
                dead.owner.highestScore = Math.Max(dead.owner.highestScore, (int)dead.weight);
                dead.owner.viewX = dead.x;
                dead.owner.viewY = dead.y;
            }
            else botRespawns.Add(clock + 3);
            var dropped = new List<Bean>();
            foreach (Position q in BodyPoints(dead))
                if (Math.Abs(q.x) < MapSize / 2 && Math.Abs(q.y) < MapSize / 2) dropped.Add(AddBean(q.x, q.y, 3));
            SendBeans(dropped, dead.id);
        }

        void SendBeans(List<Bean> list, uint killedSnakeId)
        {
            if (list.Count == 0) return;
            foreach (Player p in InRoom())
            {
                var push = new RefreshBeanPush { killedSnakeId = killedSnakeId };
                foreach (Bean b in list) if (p.areas.Contains(AreaOf(b.x, b.y))) push.beanList.Add(ToProto(b));
                if (push.beanList.Count > 0) Send(p, Cmd.CMD_REFRESH_BEAN_PUSH, ResultCode.RESULT_SUCCESS, push);
            }
        }

        void PushMoves()
        {
            seq++;
            foreach (Player p in InRoom())
            {
                if (p.snake != null && p.snake.alive) { p.viewX = p.snake.x; p.viewY = p.snake.y; }
                HashSet<int> areas = AreasAround(p.viewX, p.viewY);
                if (!areas.SetEquals(p.areas))
                {
                    var refresh = new RefreshVisualAreaPush();
                    refresh.areaIdList.AddRange(areas);
                    foreach (Bean b in beans.Values)
                    {
                        int a = AreaOf(b.x, b.y);
                        if (areas.Contains(a) && !p.areas.Contains(a)) refresh.beanList.Add(ToProto(b));
                    }
                    foreach (SnakeState s in snakes)
                        if (!p.inView.Contains(s.id) && areas.Contains(AreaOf(s.x, s.y))) { refresh.snakeList.Add(ToProto(s)); p.inView.Add(s.id); }
                    p.areas = areas;
                    Send(p, Cmd.CMD_REFRESH_VISUAL_AREA_PUSH, ResultCode.RESULT_SUCCESS, refresh);
                }
                var push = new MovePush { seq = seq };
                foreach (SnakeState s in snakes)
                {
                    if (!areas.Contains(AreaOf(s.x, s.y))) { p.inView.Remove(s.id); continue; }
                    ShowNewSnake(p, s);
                    var b = new MoveSnakeBase { id = s.id, weight = s.weight, rank = Rank(s), speed = (uint)(s.dash ? Speed * 2 : Speed), state = s.state, count = s.BodyCount };
                    b.headPostionList.AddRange(s.movedPos);
                    b.headDirectionList.AddRange(s.movedDir);
                    push.snakeList.Add(new MoveSnake { basex = b, upgrade = new MoveSnakeUpgrade { radius = s.Radius, regionFlag = s.region } });
                }
                SnakeMessage msg = Server.Message(Cmd.CMD_MOVE_PUSH, ResultCode.RESULT_SUCCESS, push);
                if (p.session.udp != null) server.SendUdp(p.session.udp, msg);
                else p.session.Send(Server.Frame(msg));
            }
            foreach (SnakeState s in snakes) { s.movedPos.Clear(); s.movedDir.Clear(); }
        }

        int Rank(SnakeState s) { return 1 + snakes.Count(o => o.weight > s.weight); }

        /// <summary>Sends the rank list to everyone in the room, or only to the given player.</summary>
        void PushRanks(Player only = null)
        {
            var ordered = snakes.OrderByDescending(s => s.weight).ToList();
            foreach (SnakeState s in ordered)
                if (s.weight > bestScore) { bestScore = s.weight; bestName = s.name; bestId = s.id; }
            var push = new RankListPush { todayMaxScore = bestScore, todayMaxScoreName = bestName, playerId = bestId };
            foreach (SnakeState s in ordered.Take(10)) push.scoreList.Add(new PlayerScore { playerName = s.name, score = (int)s.weight, playerId = s.id });
            foreach (Player p in InRoom()) if (only == null || p == only) Send(p, Cmd.CMD_RANK_LIST_PUSH, ResultCode.RESULT_SUCCESS, push);
        }
    }
}
