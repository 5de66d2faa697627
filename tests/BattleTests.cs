/*
 * Plays battles end to end against the in-process game server. World advances the client's frames
 * and time, sends scripted clicks and touches, and polls conditions with RunUntil, which returns
 * false if the condition never holds. The tests check on-screen text, scene objects and named
 * members read through World.Get, and sometimes server-side state through World.Me and
 * World.server. Each battle test ends with World.ExitBattle, so the next test starts from the home
 * screen.
 */
using System.Linq;
using com.solvenor.snake.network;
using UnityEngine;
using Example;
using Xunit;

public class BattleTests : WorldTest
{
    /// <summary>
    /// Advances the world by 3.1 before typing the name, then presses HomeUI's start button. It
    /// does not wait for an answer, so each caller reads or awaits the resulting toast itself.
    /// </summary>
    static void Start(string name)
    {
        World.Run(3.1f);
        World.Do("set NameField " + name);
        World.Do("send HomeUI OnStartBtnClick");
    }

    [Fact]
    public void PlayChecksTheNameThenOpensTheBattleScreen()
    {
        // The empty-name toast is read at once, but the next toasts are awaited with RunUntil, so
        // those checks finish later than the empty-name check.
        Start("");
        Assert.Equal("请输入昵称", World.Toast());
        Start("a");
        Assert.True(World.RunUntil(() => World.Toast() == "名字长度过短，请重新输入"));
        Start("admin2");
        Assert.True(World.RunUntil(() => World.Toast() == "包含敏感词，请重新输入"));
        Assert.False(World.Shown("BattleUI"));

        // The snake's name "snake" is looked for again in the rank list below.
        World.StartBattle("snake");
        Assert.True(World.RunUntil(() => !World.Shown("HomeUI")));
        Assert.Equal(1500f, World.Find("lineTop").transform.localPosition.y);
        Assert.Equal(-1500f, World.Find("lineLeft").transform.localPosition.x);
        Assert.True(World.RunUntil(() => World.Text("MyScore") != "0" && World.Text("MyRank") != "0"));
        Assert.True(World.RunUntil(() => Object.FindObjectOfType<RankUI>().gameObject.GetComponentsInChildren<RankItem>().Any(i => i.nameText.text == "snake")));
        Vector3 head = World.MySnake.curHeadPos;
        Vector3 point = World.Find("MyPoint").transform.localPosition;
        // The marker tracks the head at a scale of 200 per 3000 units, with a tolerance of 2. For
        // example, a head at x = 1500 must put MyPoint between 98 and 102.
        Assert.InRange(point.x, head.x * 200 / 3000 - 2, head.x * 200 / 3000 + 2);
        World.ExitBattle();
    }

    [Fact]
    public void NamesUpTo21Utf8BytesGoToTheServer()
    {
        // '长' is 3 UTF-8 bytes. Eight of them make 24 bytes, which is refused at once. Seven make
        // exactly 21 bytes, which are sent, and only then does a too-long toast come back, so it
        // is awaited.
        Start(new string('长', 8));
        Assert.Equal("输入过长，请重新输入", World.Toast());
        Start(new string('长', 7));
        Assert.True(World.RunUntil(() => World.Toast() == "名字长度过长，请重新输入"));
    }

    [Fact]
    public void RockerDragSteersAndTheSpeedButtonDashes()
    {
        World.StartBattle();
        GlobalSetting.OperationSensitivity = 50;
        OperationManager.Instance.OnSensitivityChange();
        World.Do("down 640 360");
        Vector2 start = World.MySnake.localTargetDir;
        World.Do("drag 640 560");
        Vector2 dir = World.MySnake.localTargetDir;
        // With sensitivity 50, a 200-pixel downward drag is added to the old direction scaled by
        // 80. For example, a start of (1, 0) gives (80, 200) normalized, so y ≈ 0.928. The check
        // uses 3 decimal places.
        Assert.Equal(((Vector2)(start * 80) + new Vector2(0, 200)).normalized.y, dir.y, 3);
        // The server-side snake must take up the new direction within 0.01, which shows the turn
        // was sent.
        Assert.True(World.RunUntil(() => System.Math.Abs(World.Me.snake.targetY - dir.y) < 0.01f));
        World.Do("send Battle OnSpeedUpBtnDown");
        Assert.True(World.RunUntil(() => World.Me.snake.dash));
        World.Do("send Battle OnSpeedUpBtnUp");
        Assert.True(World.RunUntil(() => !World.Me.snake.dash));
        World.Do("up 640 560");
        Vector3 before = World.MySnake.curHeadPos;
        // After the finger lifts, the snake keeps moving on its last direction.
        Assert.True(World.RunUntil(() => Vector3.Distance(World.MySnake.curHeadPos, before) > 20));
        World.Run(0.1f);
        Vector3 cam = Battle.Instance.worldCam.transform.position;
        // Precision 1 compares the camera and head x rounded to one decimal place.
        Assert.Equal(World.MySnake.head.transform.position.x, cam.x, 1);
        World.ExitBattle();
    }

    static FoodController[] Foods()
    {
        // Counts only beans that are active and visible, so pooled or hidden beans never become
        // steering targets.
        return World.Find("Foods").GetComponentsInChildren<FoodController>().Where(f => f.gameObject.activeSelf && f.isVisible).ToArray();
    }

    /// <summary>Steers my snake each frame until done. When the server's bot or the wall kills it,
    /// a new battle starts and begin runs again, so no step waits on a dead snake.</summary>
    static bool SteerUntil(System.Action begin, System.Func<SnakeController, bool> steer)
    {
        begin();
        return World.RunUntil(() =>
        {
            SnakeController me = World.MySnake;
            // A missing or dead snake makes this poll start a new battle and rerun begin, so steer
            // only ever sees a live snake. A restart returns false, so the poll continues with the
            // same 30 limit.
            if (me != null && me.curSnakeState != (uint)SnakeState.Die) return steer(me);
            World.StartBattle();
            begin();
            return false;
        }, 30);
    }

    [Fact]
    public void EatenBeansFlyToTheEaterAndTheVisualAreaFollowsTheHead()
    {
        World.StartBattle();
        uint weight = 0;
        FoodController[] before = null;
        Assert.True(SteerUntil(() =>
        {
            // The weight and bean list are taken again on each restart, so the weight check
            // compares against the current life.
            weight = World.MySnake.weight;
            before = Foods();
            Assert.NotEmpty(before);
        }, me =>
        {
            Vector3 head = me.curHeadPos;
            FoodController food = Foods().OrderBy(f => Vector3.Distance(f.transform.position, head)).First();
            Battle.Instance.SetTargetDirection(food.transform.position - head);
            // The test is done once the weight rises above the weight recorded at the start.
            return me.weight > weight;
        }));
        Assert.True(World.RunUntil(() => before.Any(f => !f.gameObject.activeSelf && f.transform.localScale == Vector3.zero)));
        var pool = World.Get<System.Collections.Generic.List<FoodController>>(Battle.Instance, "foodBufferPool");
        Assert.Contains(before.First(f => !f.gameObject.activeSelf), pool);

        System.Collections.Generic.List<int> areas = null;
        // The current area list is remembered by reference. Steering toward the map centre
        // continues until Battle replaces that list object. A change to its contents alone does
        // not count, because != compares references.
        Assert.True(SteerUntil(() => areas = World.Get<System.Collections.Generic.List<int>>(Battle.Instance, "curAreaList"), me =>
        {
            Battle.Instance.SetTargetDirection(new Vector2(-me.curHeadPos.x, -me.curHeadPos.y));
            return World.Get<System.Collections.Generic.List<int>>(Battle.Instance, "curAreaList") != areas;
        }));
        areas = World.Get<System.Collections.Generic.List<int>>(Battle.Instance, "curAreaList");
        // Beans still shrinking toward their eater are already back in the pool.
        Assert.All(Foods().Except(pool), f => Assert.Contains(f.areaID, areas));

        // A snake back in view is resynced whole: its queued turns go, and so do parts past the server's count.
        SnakeController me = World.MySnake;
        Assert.True(me.bodyParts.Count > 1);
        // A dummy queued turn is planted so the resync can be seen to clear it.
        World.Get<System.Collections.Generic.List<Quaternion>>(me, "syncedTargetDirList").Add(Quaternion.identity);
        var at = new Position { x = me.curHeadPos.x, y = me.curHeadPos.y };
        var body = new SnakeBody { count = 1 };
        body.positionList.Add(at);
        // The resync has a body count of 1 and a single position, so any longer body must be cut
        // down to one part.
        me.RefreshSnakeData(new Snake { id = me.id, head = new SnakeHead { position = at, direction = new Position { x = 1 }, radius = me.curRadius }, body = body });
        Assert.Single(me.bodyParts);
        Assert.Empty(World.Get<System.Collections.Generic.List<Quaternion>>(me, "syncedTargetDirList"));
        World.ExitBattle();
    }

    /// <summary>Dashes into the nearest wall and waits for the kill push.</summary>
    static SnakeController DieAtTheWall()
    {
        SnakeController me = World.MySnake;
        Vector3 head = me.curHeadPos;
        // Heads along whichever axis the head is further out on, toward that side. For example, a
        // head at (-800, 300) steers (-1, 0).
        Battle.Instance.SetTargetDirection(System.Math.Abs(head.x) > System.Math.Abs(head.y)
            ? new Vector2(System.Math.Sign(head.x), 0) : new Vector2(0, System.Math.Sign(head.y)));
        // Dashing makes the snake reach the wall sooner, and the wait allows up to 30.
        Battle.Instance.OnSpeedUpBtnDown();
        Assert.True(World.RunUntil(() => me.curSnakeState == (uint)SnakeState.Die, 30));
        return me;
    }

    [Fact]
    public void DeathFadesThenReviveBuysALifeOrIsRefused()
    {
        World.StartBattle();
        // Bean ids are compared against the highest one seen before death, so only beans created
        // after the death count as its drops.
        uint newest = Foods().Max(f => f.id);
        SnakeController me = DieAtTheWall();
        Vector3 deadAt = me.curHeadPos;
        Assert.True(World.RunUntil(() => Foods().Any(f => f.id > newest && Vector3.Distance(f.transform.position, deadAt) < 100)));
        World.Run(0.5f);
        // Half a second after death, the head has started fading and no panel is shown yet.
        Assert.True(World.Get<SpriteRenderer>(me.head, "headSpr").color.a < 1);
        Assert.False(World.Shown("RevivePanel") || World.Shown("AchievementPanel"));
        Assert.True(World.RunUntil(() => World.Shown("RevivePanel") || World.Shown("AchievementPanel")));
        string panel = World.Shown("RevivePanel") ? "RevivePanel" : "AchievementPanel";
        World.Run(0.2f);
        // The countdown text must hold exactly one digit in parentheses.
        Assert.Matches(@"立刻复活\(\d\)", World.Find(panel).GetComponentsInChildren<UnityEngine.UI.Text>().First(t => t.name == "Countdown").text);

        // Gold is set on the server-side player. With 0 gold, a revive gives no snake and leaves
        // the panel up.
        World.Me.gold = 0;
        World.Do("send BattleUI OnReviveBtnClick");
        World.Run(0.5f);
        Assert.Null(World.MySnake);
        Assert.True(World.Shown(panel));

        World.Me.gold = 100;
        World.Do("send BattleUI OnReviveBtnClick");
        // The new life must be a different SnakeController from the dead one.
        Assert.True(World.RunUntil(() => World.MySnake != null && World.MySnake != me));
        Assert.False(World.Shown(panel));
        // The charge is read back on the client: 100 minus a cost of 20 gives 80.
        Assert.True(World.RunUntil(() => UserManager.Instance.gold == 80));
        World.ExitBattle();
    }

    [Fact]
    public void ACountdownThatRunsOutClearsTheBattle()
    {
        World.StartBattle();
        DieAtTheWall();
        Assert.True(World.RunUntil(() => World.Shown("RevivePanel") || World.Shown("AchievementPanel")));
        // The player is still in the room, so the server's bot and new beans may be shown after the clear.
        var snakes = World.Get<System.Collections.Generic.List<SnakeController>>(Battle.Instance, "snakeList");
        SnakeController[] shownSnakes = snakes.ToArray();
        uint[] shownBeans = Foods().Select(f => f.id).ToArray();
        Assert.NotEmpty(shownSnakes);
        Assert.NotEmpty(shownBeans);
        // Waiting the full revive time with no click must close the panel and remove every snake
        // and bean that was shown.
        World.Run(UserManager.Instance.reviveWaitTime);
        Assert.False(World.Shown("RevivePanel") || World.Shown("AchievementPanel"));
        Assert.Empty(snakes.Where(left => shownSnakes.Any(s => ReferenceEquals(s, left))));
        Assert.Empty(Foods().Where(f => shownBeans.Contains(f.id)));
        World.ExitBattle();
    }

    [Fact]
    public void RankTodaysBestAndTheAchievementAtDeath()
    {
        // The rank list comes with the join, before the room's notice of it.
        var heard = new System.Collections.Generic.List<string>();
        System.Action<ResultCode, JoinRoomResponse> onJoin = (r, m) => heard.Add("join");
        System.Action<ResultCode, RankListPush> onRank = (r, m) => heard.Add("rank");
        System.Action<ResultCode, RoomNoticePush> onNotice = (r, m) => heard.Add("notice");
        RoomManager.Instance.onJoinRoomEvent += onJoin;
        RoomManager.Instance.OnRankListPushEvent += onRank;
        RoomManager.Instance.OnRoomNoticeEvent += onNotice;
        World.StartBattle();
        Assert.True(World.RunUntil(() => heard.Contains("notice")));
        // The handlers are removed before the asserts, so a failure here cannot leave them
        // attached for later tests.
        RoomManager.Instance.onJoinRoomEvent -= onJoin;
        RoomManager.Instance.OnRankListPushEvent -= onRank;
        RoomManager.Instance.OnRoomNoticeEvent -= onNotice;
        // Events from before the join are skipped. Then the first three events heard must be the
        // join, the rank list and the room notice, in that order.
        Assert.Equal(new[] { "join", "rank", "notice" }, heard.SkipWhile(h => h != "join").Take(3));
        RankItem top = World.Find("RankList").GetComponentsInChildren<RankItem>().First(i => i.gameObject.activeSelf);
        Assert.True(World.RunUntil(() => top.nameText.text != ""));
        Assert.Equal("1", top.rankText.text);
        Assert.True(World.RunUntil(() => World.Text("BestName") != "" && World.Text("BestScore") != ""));
        DieAtTheWall();
        Assert.True(World.RunUntil(() => World.Shown("AchievementPanel")));
        var type = World.Get<EAchievementType>(Battle.Instance, "achievementType");
        // The panel's title object is chosen from achievementType. Any type other than RankTop or
        // Breakthrough expects the BestOfToday title.
        string title = type == EAchievementType.RankTop ? "RankTopTitle" : type == EAchievementType.Breakthrough ? "BreakthroughTitle" : "BestOfTodayTitle";
        Assert.True(World.Shown(title));
        Assert.Equal("本轮长度:" + UserManager.Instance.myScore, World.Find("AchievementPanel").GetComponentsInChildren<UnityEngine.UI.Text>().First(t => t.name == "Length").text);
        World.ExitBattle();

        // A new life's labels show its first score and rank even when they equal the last life's.
        MyInfoUI info = World.Get<MyInfoUI>(Battle.Instance, "myInfoUI");
        // Calling Init between two identical refreshes checks that Init forgets the last values.
        // Otherwise the second refresh with 12 and 2 would not write the labels.
        info.RefreshMyInfo(12, 2);
        info.Init();
        info.RefreshMyInfo(12, 2);
        Assert.Equal("12", info.myScoreText.text);
        Assert.Equal("2", info.myRankText.text);
    }

    [Fact]
    public void AchievementAtDeathLetsTheLastMatchingRuleWin()
    {
        // Battle and SnakeController are made by reflection outside any scene, so only the fields
        // set below take part.
        var battle = (Battle)System.Activator.CreateInstance(typeof(Battle), true);
        var me = (SnakeController)System.Activator.CreateInstance(typeof(SnakeController), true);
        var rank = new System.Collections.Generic.List<PlayerScore> { new PlayerScore { playerId = 7 }, new PlayerScore { playerId = 5 } };
        Scene.Set(battle, "mySnakeID", 5u);
        Scene.Set(battle, "mySnakeController", me);
        int highest = UserManager.Instance.highestScore;
        // Each check sets the weight, the record, and the day's best id and score. It resets
        // achievementType to Dead and runs the private CheckDeadAchivement, then returns the type
        // it left.
        System.Func<uint, long, ulong, int, EAchievementType> check = (weight, bestId, bestScore, record) =>
        {
            me.weight = weight;
            UserManager.Instance.highestScore = record;
            Scene.Set(battle, "bestPlayerID", bestId);
            Scene.Set(battle, "bestPlayerScore", bestScore);
            Scene.Set(battle, "achievementType", EAchievementType.Dead);
            typeof(Battle).GetMethod("CheckDeadAchivement", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(battle, null);
            return World.Get<EAchievementType>(battle, "achievementType");
        };
        // A death before the first rank list.
        Assert.Equal(EAchievementType.Dead, check(50, 7, 500, 100));
        Scene.Set(battle, "curRankList", rank);
        // In the rank list [7, 5], my id 5 is second. So RankTop is given, and myRankNum is 2,
        // even though the weight of 50 is below the record of 100.
        Assert.Equal(EAchievementType.RankTop, check(50, 7, 500, 100));
        Assert.Equal(2, World.Get<int>(battle, "myRankNum"));
        // A weight of 150 beats the record of 100. Breakthrough is given over RankTop, and the
        // record becomes 150.
        Assert.Equal(EAchievementType.Breakthrough, check(150, 7, 500, 100));
        Assert.Equal(150, UserManager.Instance.highestScore);
        Assert.Equal(EAchievementType.BestOfToday, check(150, 5, 240, 200));
        Assert.Equal(EAchievementType.RankTop, check(150, 5, 250, 200));
        rank.Clear();
        // With the rank list emptied, no rule matches and the result stays Dead.
        Assert.Equal(EAchievementType.Dead, check(150, 7, 500, 200));
        // The shared record is restored so later tests see their own value.
        UserManager.Instance.highestScore = highest;
    }

    [Fact]
    public void AKillNearThePlayerShowsAnEmoji()
    {
        World.StartBattle();
        // The kill push is raised directly on the client event, with my snake as the killer.
        RoomManager.Instance.onKillEvent(ResultCode.RESULT_SUCCESS, new KillPush { killerId = Battle.Instance.mySnakeID, killedId = 999 });
        World.Run(0.1f);
        // Only an active emoji counts, so an unused pooled one is not mistaken for the result.
        Emoji emoji = World.Find("Emojis").GetComponentsInChildren<Emoji>().FirstOrDefault(e => e.gameObject.activeSelf);
        Assert.NotNull(emoji);
        Assert.StartsWith("emoji_happy_", World.Get<UnityEngine.UI.Image>(emoji, "img").sprite.name);
        World.ExitBattle();
    }

    [Fact]
    public void NoticesScrollTheHeartbeatShowsThePingAndFpsIsLabelled()
    {
        World.StartBattle("notice");
        Assert.True(World.RunUntil(() => World.Shown("RoomNotice") && World.Find("RoomNotice").GetComponentsInChildren<UnityEngine.UI.Text>().Any(t => t.text == "notice 进入了房间")));
        Transform line = World.Find("RoomNotice").GetComponentsInChildren<UnityEngine.UI.Text>().First().transform;
        float x = line.localPosition.x;
        World.Run(0.5f);
        Assert.True(line.localPosition.x < x);
        Assert.True(World.RunUntil(() => World.Find("NetIcon").GetComponent<UnityEngine.UI.Image>().sprite != null));
        Assert.StartsWith("net_wifi_", World.Find("NetIcon").GetComponent<UnityEngine.UI.Image>().sprite.name);
        Assert.StartsWith(" FPS : ", World.scene.fpsLabel.text);
        World.ExitBattle();
        x = line.localPosition.x;
        World.Run(0.5f);
        Assert.Equal(x, line.localPosition.x);

        // The client connection is dropped and rebuilt, so a fresh verify brings the announcement
        // again.
        Network.Instance.Clear();
        UserManager.Instance.ConnectServerAndVerify();
        GameObject banner = World.Find("ToastAnnouncementUI").GetComponentsInChildren<UnityEngine.UI.Text>().First().gameObject;
        // The banner's parent is hidden first, so that becoming active again shows the
        // announcement arrived.
        banner.transform.parent.gameObject.SetActive(false);
        Assert.True(World.RunUntil(() => banner.activeInHierarchy));
        Assert.Equal(World.server.settings.Announcement, banner.GetComponent<UnityEngine.UI.Text>().text);
    }

    [Fact]
    public void ANetworkErrorToastsAndEndsTheBattleAndAnUnansweredVerifyReconnects()
    {
        World.StartBattle();
        // The server side closes my session's socket, and the client must report the receive
        // error.
        World.Me.session.client.Close();
        Assert.True(World.RunUntil(() => World.Toast() == "#网络异常# RecvError"));
        Assert.True(World.RunUntil(() => !World.Shown("BattleUI") && World.Shown("HomeUI")));
        // Ending the battle on the error also clears playerId.
        Assert.Equal(0, UserManager.Instance.playerId);

        // The server leaves one verify unanswered. Logging in still succeeds, and the counter ends
        // at 0, so that one drop was used.
        World.server.settings.DropVerifies = 1;
        UserManager.Instance.ConnectServerAndVerify();
        Assert.True(World.RunUntil(() => UserManager.Instance.playerId != 0));
        Assert.Equal(0, World.server.settings.DropVerifies);
    }
}
