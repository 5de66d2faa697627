/*
 * Covers joining a friend's room from an invite, voice chat in battle, the region label and the
 * UDP handshake. An invite can arrive as a URL or as a JSON object, and both are sent to the Game
 * object by name. After leaving a friend's room the client clears the friend id and looks the
 * server up again. The tests detect that through a new session object on the fake server. The
 * voice tests read the voice SDK's recorded channels, played files and location fields.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SocialTests : WorldTest
{
    [Fact]
    public void AnInviteOpenedByThePlatformJoinsTheFriendsRoomAndLeavingLooksTheServerUpAgain()
    {
        World.Home();
        long me = UserManager.Instance.playerId;
        // Building an invite stores the share URL on the share panel. It is read from there, the
        // panel is cancelled, and the URL is fed back as if the platform had opened the app with
        // it.
        UI.ToastShareUI.Instance.ShowInviteFriend();
        string link = World.Get<string>(UI.ToastShareUI.Instance, "shareUrl");
        World.Do("send ToastShareUI OnCancelBtnClick");
        World.Do("send Game OniOSOpenFromUri " + link + "&from=singlemessage");
        Assert.True(World.RunUntil(() => World.Shown("BattleUI") && World.MySnake != null));
        // The invite carries the inviting player's id, which the joining session records as its
        // friendId.
        Assert.Equal((ulong)me, World.Me.friendId);

        object session = World.Me.session;
        World.ExitBattle();
        // Sessions are compared by reference, so a different non-null session shows that a fresh
        // lookup and login happened.
        Assert.Equal(0, UserManager.Instance.friendId);
        Assert.True(World.RunUntil(() => World.Me.session != null && World.Me.session != session));

        // The JSON form can name another host. The server name follows it while in the room and
        // returns to the looked-up address after leaving.
        string json = "{\"player_id\":" + me + ",\"server_ip\":\"localhost\",\"server_port\":\"" + World.server.TcpPort + "\"}";
        World.Do("send Game onOpenFromUri " + json);
        Assert.True(World.RunUntil(() => World.Shown("BattleUI") && World.MySnake != null));
        Assert.Equal("localhost", UserManager.Instance.GetServerName());
        session = World.Me.session;
        World.ExitBattle();
        Assert.True(World.RunUntil(() => World.Me.session != null && World.Me.session != session));
        Assert.Equal("127.0.0.1", UserManager.Instance.GetServerName());
        World.Home();
    }

    [Fact]
    public void TheIosUrlAndTheAndroidJsonGiveTheSameFriend()
    {
        World.Home();
        var game = World.Find("Game").GetComponent<Game>();
        var parse = typeof(Game).GetMethod("OniOSOpenFromUri", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
        // Neither this URL nor the JSON with only a player id leaves a friend id set. The wait on
        // playerId lets any reconnect finish before the second form is tried.
        parse.Invoke(game, new object[] { "http://h/open?player_id=77&server_ip=10.0.0.9" });
        Assert.Equal(0, UserManager.Instance.friendId);
        Assert.True(World.RunUntil(() => UserManager.Instance.playerId != 0));
        World.Do("send Game onOpenFromUri {\"player_id\":\"77\"}");
        Assert.Equal(0, UserManager.Instance.friendId);
    }

    [Fact]
    public void VoiceChatLogsInJoinsTheRoomChannelRecordsSendsAndShowsTheSpeakerAndRegion()
    {
        World.StartBattle("voice");
        var sdk = YunvaIM.YunVaImSDK.instance;
        // The voice channel is named after the server address and the room id.
        Assert.True(World.RunUntil(() => sdk.channels.Contains("127.0.0.1/" + RoomManager.Instance.roomId)));
        Assert.NotEqual(0u, RoomManager.Instance.roomId);
        // The region comes from the SDK's location. It is stored on the player and shown with the
        // nickname in battle.
        Assert.Equal("广东深圳", IMManager.Instance.RegionFlag);
        Assert.True(World.RunUntil(() => World.Me.region == "广东深圳"));
        Assert.True(World.RunUntil(() => World.Find("Names").GetComponentsInChildren<NicknameUI>().Any(n => n.nameText.text == "voice" && n.regionText.text == "广东深圳" && n.regionText.gameObject.activeSelf)));

        // With voiceTurns reset, the shown price is 10.
        World.Me.voiceTurns = 0;
        World.Do("send VoicePanel OnStartRecordClick");
        Assert.True(World.RunUntil(() => World.Shown("RecordCountdown")));
        Assert.True(World.Shown("Speaking"));
        Assert.Equal("10", World.Text("VoicePrice"));
        Assert.True(World.RunUntil(() => World.Shown("Speaker")));
        Assert.Equal(sdk.nickname, World.Text("SpeakerName"));
        Assert.False(World.Shown("RecordCountdown"));
        // The recording is played back as an .amr file. The voice button stays disabled while the
        // speaker is shown.
        Assert.EndsWith(".amr", sdk.played.Last());
        Assert.False(World.Find("VoiceButton").GetComponent<UnityEngine.UI.Button>().interactable);

        // Voice switched off mid-recording ends the recording and the speaker; on again, both can start anew.
        World.Me.gold = 100;
        World.Do("send VoicePanel OnStartRecordClick");
        Assert.True(World.RunUntil(() => World.Shown("RecordCountdown")));
        World.Do("send BattleUI OnSettingBtnClick");
        Assert.True(World.Opened("SettingUI"));
        World.Do("set VoiceDropdown 2");
        World.Do("set VoiceDropdown 0");
        World.Do("send SettingUI OnCloseClick");
        Assert.False(World.Shown("RecordCountdown") || World.Shown("Speaker"));
        Assert.True(World.Find("VoiceButton").GetComponent<UnityEngine.UI.Button>().interactable);
        // Background music is back at full volume once the recording is cut off.
        Assert.Equal(1f, BgmManager.Instance.GetComponent<AudioSource>().volume);

        World.Do("send VoicePanel OnStartRecordClick");
        Assert.True(World.RunUntil(() => World.Shown("RecordCountdown")));
        World.Run(1f);
        var logs = new System.Collections.Generic.List<string>();
        // Logs are captured over the exit while a recording is running. No end-of-recording
        // message may appear, and the SDK must be left with a single channel entry.
        Application.LogCallback keep = (message, stack, type) => logs.Add(message);
        Application.logMessageReceived += keep;
        World.ExitBattle();
        World.Run(0.5f);
        Application.logMessageReceived -= keep;
        Assert.DoesNotContain(logs, m => m.StartsWith("结束录音返回"));
        Assert.DoesNotContain("127.0.0.1/" + World.Get<uint>(Battle.Instance, "lastRoomID"), sdk.channels.Skip(1));
        Assert.Single(sdk.channels);
    }

    [Fact]
    public void TheRegionIsTheCityWhenLongOrTheSameAsTheProvinceElseBoth()
    {
        World.Home();
        // The cases trace the rule. Two different two-character names are joined, and an equal
        // province and city give one name. A five-character city stands alone.
        foreach (var (province, city, region) in new[] { ("广东", "深圳", "广东深圳"), ("北京", "北京", "北京"), ("新疆", "乌鲁木齐市", "乌鲁木齐市") })
        {
            YunvaIM.YunVaImSDK.province = province;
            YunvaIM.YunVaImSDK.city = city;
            IMManager.Instance.GetLocation();
            Assert.Equal(region, IMManager.Instance.RegionFlag);
        }
        // Restores the default location that the voice test expects.
        YunvaIM.YunVaImSDK.province = "广东";
        YunvaIM.YunVaImSDK.city = "深圳";
        IMManager.Instance.GetLocation();
    }

    [Fact]
    public void TheClientAnnouncesItsSnakeOverUdpUntilADatagramComesBack()
    {
        World.StartBattle();
        Assert.True(World.RunUntil(() => World.Me.session.udp != null));
        // sendConnUdpInvoked returns to false once the client stops announcing, after a datagram
        // has come back.
        Assert.True(World.RunUntil(() => !World.Get<bool>(Network.Instance, "sendConnUdpInvoked")));
        // A datagram that is no message does not stop the ones after it.
        using (var stray = new System.Net.Sockets.UdpClient()) stray.Send(new byte[] { 255, 255, 255, 255 }, 4, World.Me.session.udp);
        World.Run(0.1f);
        // After the stray datagram the snake must still move more than 20 units, so later
        // datagrams are still being read.
        Vector3 head = World.MySnake.curHeadPos;
        Assert.True(World.RunUntil(() => Vector3.Distance(World.MySnake.curHeadPos, head) > 20));
        World.ExitBattle();
    }
}
