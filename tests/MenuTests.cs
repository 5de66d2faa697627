/*
 * Drives the home-screen menus through the shared test world. It covers lookup settings that open
 * the update and maintenance dialogs, the skin shop, settings applied to a running battle, the
 * share bridges, the tutorial, arena and quit flow, and the guide steps recorded for old players.
 * Each test starts from World.Home, sends UI handlers by name through World.Do and waits with
 * RunUntil for panels to open or close. Tests change shared state such as the fake server's
 * settings, Application flags, the platform and the player's gold. They reset what later lookups
 * and tests read before returning.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : WorldTest
{
    [Fact]
    public void ANewerVersionOpensTheUpdateScreenAndMaintenanceTheQuitDialog()
    {
        World.Home();
        var settings = World.server.settings;
        // A newer version on the fake server makes the next lookup open the update screen, with
        // the version string embedded in its message.
        settings.NewVersion = "2.0";
        settings.DownloadUrl = "http://127.0.0.1/snake.apk";
        UserManager.Instance.SendGetServer();
        Assert.True(World.Opened("UpdateUI"));
        Assert.Equal("发现新版本2.0,是否更新?", World.Text("Message"));
        // OK opens the download URL from the settings. Cancel then dismisses the screen, because
        // the update is not forced.
        World.Do("send UpdateUI OnOkBtnClick");
        Assert.Equal("http://127.0.0.1/snake.apk", Application.openedURLs.Last());
        World.Do("send UpdateUI OnCancelBtnClick");
        Assert.True(World.RunUntil(() => !World.Shown("UpdateUI")));
        World.Home();

        // With force set to 1, cancelling requests quit instead of dismissing. So the settings are
        // reset and the screen is popped directly afterwards.
        settings.Force = 1;
        UserManager.Instance.SendGetServer();
        Assert.True(World.Opened("UpdateUI"));
        World.Do("send UpdateUI OnCancelBtnClick");
        Assert.True(Application.isQuitRequested);
        // The quit flag stays set across steps and tests, so it is cleared here. Otherwise a later
        // quit assertion could pass on this one.
        Application.isQuitRequested = false;
        settings.Force = 0;
        settings.NewVersion = "";
        World.Find("UpdateUI").GetComponent<UI.UpdateUI>().Pop();

        // A state of 1 makes the next lookup show the maintenance dialog, whose OK button requests
        // quit.
        settings.State = 1;
        UserManager.Instance.SendGetServer();
        Assert.True(World.RunUntil(() => World.Shown("MaintenanceDialog")));
        World.Do("send ToastUI OnBtnOkClick");
        Assert.True(Application.isQuitRequested);
        Application.isQuitRequested = false;
        settings.State = 0;
        // The dialog is hidden directly, and state is back at 0, so later lookups in other tests
        // do not reopen it.
        World.Find("MaintenanceDialog").SetActive(false);
        World.Run(1);
    }

    /// <summary>
    /// Returns the sprite name on the shop's avatar image, which carries the id of the skin being
    /// previewed.
    /// </summary>
    static string Skin()
    {
        return World.Find("Avatar").GetComponent<UnityEngine.UI.Image>().sprite.name;
    }

    [Fact]
    public void TheShopBrowsesBuysAndUsesSkinsAndOpensAfterConnectingWhenLoggedOut()
    {
        World.Home();
        // Gold is set so the 40-gold skin is affordable and the balance after buying is known: 100
        // − 40 = 60.
        World.Me.gold = 100;
        World.Do("send HomeUI OnMallBtnClick");
        Assert.True(World.Opened("MallUI"));
        // The shop opens on the skin in use, with the in-use mark shown.
        Assert.Equal("avatar_skin_" + SkinManager.Instance.skinId, Skin());
        Assert.True(World.Shown("UsingMark"));
        // One step back shows 10009, then two steps forward show 10002. The test expects 10002 to
        // be unowned, with a buy button and a price of 40.
        World.Do("send MallUI OnPreBtnClick");
        Assert.Equal("avatar_skin_10009", Skin());
        World.Do("send MallUI OnNextBtnClick");
        World.Do("send MallUI OnNextBtnClick");
        Assert.Equal("avatar_skin_10002", Skin());
        Assert.True(World.Shown("BuyButton"));
        Assert.Equal("40", World.Text("Price"));

        World.Do("send MallUI OnBuyBtnClick");
        // The purchase completes asynchronously. So the test waits until the gold text reads 60
        // and the use button has replaced the buy button.
        Assert.True(World.RunUntil(() => World.Text("GoldText") == "60" && World.Shown("UseButton")));
        World.Do("send MallUI OnUseBtnClick");
        // Using the skin must update both the client's skin id and the player record held by the
        // test world.
        Assert.True(World.RunUntil(() => World.Shown("UsingMark") && SkinManager.Instance.skinId == 10002));
        Assert.Equal(10002, World.Me.selectedSkinId);

        // With no gold, buying the next skin shows a not-enough-gold toast and opens the share
        // panel instead.
        World.Me.gold = 0;
        World.Do("send MallUI OnNextBtnClick");
        World.Do("send MallUI OnBuyBtnClick");
        Assert.True(World.RunUntil(() => World.Shown("ShareUI")));
        Assert.Equal("糖糖不足，分享可以获得更多糖糖", World.Toast());
        World.Run(1);
        World.Do("send ShareUI OnCloseBtnClick");
        World.Run(1);
        World.Do("send MallUI OnBackBtnClick");
        Assert.True(World.RunUntil(() => !World.Shown("MallUI")));

        // Closing the session's socket logs the client out, which shows as playerId returning to
        // 0. Opening the shop afterwards must reconnect and log in again, leaving a nonzero
        // playerId.
        World.Me.session.client.Close();
        Assert.True(World.RunUntil(() => UserManager.Instance.playerId == 0));
        World.Do("send HomeUI OnMallBtnClick");
        Assert.True(World.Opened("MallUI"));
        Assert.NotEqual(0, UserManager.Instance.playerId);
        World.Do("send MallUI OnBackBtnClick");
        World.Home();
    }

    [Fact]
    public void SettingsChangeMusicQualitySensitivityVoiceAndTheRockerLayout()
    {
        World.Home();
        World.Do("send HomeUI OnSettingBtnClick");
        Assert.True(World.Opened("SettingUI"));
        // The music toggle starts and stops the background-music AudioSource at once.
        AudioSource bgm = BgmManager.Instance.GetComponent<AudioSource>();
        World.Do("set MusicToggle off");
        Assert.False(bgm.isPlaying);
        World.Do("set MusicToggle on");
        Assert.True(bgm.isPlaying);
        World.Do("set NormalQualityToggle on");
        // A slider value of 0.8 is shown as 80, and later becomes Battle.curSensitivity once a
        // battle starts.
        World.Do("set SensitivitySlider 0.8");
        Assert.Equal("80", World.Text("SensitivityText"));
        // Voice option 2 hides the voice panel in battle. Rocker option 1 swaps the rocker and the
        // speed button between their two mounts.
        World.Do("set VoiceDropdown 2");
        World.Do("set RockerDropdown 1");
        World.Do("send SettingUI OnCloseClick");
        Assert.True(World.RunUntil(() => !World.Shown("SettingUI")));

        World.StartBattle();
        Assert.Equal(80, World.Get<int>(Battle.Instance, "curSensitivity"));
        // Normal quality makes the snake head use the low-detail sprite.
        Assert.EndsWith("/low_head", World.Get<SpriteRenderer>(World.MySnake.head, "headSpr").sprite.name);
        Assert.False(World.Shown("VoicePanel"));
        Assert.Equal("SpeedUpMount", World.Find("Rocker").transform.parent.name);
        Assert.Equal("RockerMount", World.Find("SpeedButton").transform.parent.name);

        World.Do("send BattleUI OnSettingBtnClick");
        Assert.True(World.Opened("SettingUI"));
        // Rocker option 2 hides the rocker and moves the speed button back to its own mount.
        // Option 0 shows the rocker again in its default mount.
        World.Do("set RockerDropdown 2");
        Assert.False(World.Shown("Rocker"));
        Assert.Equal("SpeedUpMount", World.Find("SpeedButton").transform.parent.name);
        World.Do("set RockerDropdown 0");
        Assert.True(World.Shown("Rocker"));
        Assert.Equal("RockerMount", World.Find("Rocker").transform.parent.name);
        World.Do("set VoiceDropdown 0");
        Assert.True(World.Shown("VoicePanel"));
        World.Do("set HighQualityToggle on");
        World.Do("set SensitivitySlider 0.5");
        World.Do("send SettingUI OnCloseClick");
        // Closing settings inside a battle applies the new sensitivity at once: 0.5 gives 50.
        Assert.Equal(50, World.Get<int>(Battle.Instance, "curSensitivity"));
        World.ExitBattle();
    }

    /// <summary>
    /// Returns the most recent call recorded by AndroidJavaObject, written as
    /// class.method(arguments).
    /// </summary>
    static string LastBridgeCall() { return AndroidJavaObject.calls.Last(); }

    [Fact]
    public void SharingGoesToTheMessageMomentsAndQQBridgesAndTheClipboard()
    {
        World.Home();
        string url = UserManager.Instance.shareUrl;
        World.Do("send HomeUI OnShareBtnClick");
        Assert.True(World.Opened("ShareUI"));
        Assert.Equal(url, World.Text("LinkText"));
        World.Do("send ShareUI OnShareLinkClick");
        Assert.True(World.Shown("SharePlatforms"));
        // Half a second lets the platform buttons move into place; their vertical position is then
        // checked to one decimal.
        World.Run(0.5f);
        Assert.Equal(0f, World.Find("Buttons").transform.localPosition.y, 1);
        World.Do("send ToastShareUI OnWeixinMessageBtnClick");
        // Each platform button calls its bridge with the current activity, a title, a description
        // and the share URL as the last argument.
        Assert.StartsWith("com.selrazo.slither.WeixinUtil.sendSessionReq(com.unity3d.player.UnityPlayer.currentActivity, 暴走贪吃蛇, 等我变大变粗", LastBridgeCall());
        Assert.EndsWith(", " + url + ")", LastBridgeCall());
        // Sending to a platform also closes the platform panel.
        Assert.True(World.RunUntil(() => !World.Shown("SharePlatforms")));
        World.Do("send ToastShareUI OnWeixinPengyouBtnClick");
        Assert.StartsWith("com.selrazo.slither.WeixinUtil.sendTimelineReq(", LastBridgeCall());
        World.Do("send ToastShareUI OnQQBtnClick");
        Assert.StartsWith("com.selrazo.slither.QQUtil.share(", LastBridgeCall());
        Assert.EndsWith(url + ", http://s.snakegame.example/snake/icon_256x256.png)", LastBridgeCall());
        World.Do("send ToastShareUI OnCopyBtnClick");
        Assert.Equal("com.selrazo.slither.DeviceUtil.copy2Clipboard(com.unity3d.player.UnityPlayer.currentActivity, " + url + ")", LastBridgeCall());
        Assert.Equal("已经复制到剪切板", World.Toast());
        World.Do("send ShareUI OnCloseBtnClick");

        // An achievement share puts the current score into its message. An invite from the battle
        // screen links the player id with the fake server's TCP address and port.
        UserManager.Instance.myScore = 321;
        UI.ToastShareUI.Instance.ShowShareAchievement(EAchievementType.BestOfToday);
        World.Do("send ToastShareUI OnWeixinMessageBtnClick");
        Assert.Contains("今日我最佳！我的分数：321。", LastBridgeCall());
        World.Do("send BattleUI OnInviteBtnClick");
        World.Do("send ToastShareUI OnWeixinMessageBtnClick");
        Assert.EndsWith(string.Format("http://s.snakegame.example/open?player_id={0}&server_ip=127.0.0.1&server_port={1})", UserManager.Instance.playerId, World.server.TcpPort), LastBridgeCall());
        World.Run(1);
    }

    [Fact]
    public void TutorialPagesArenaBackKeyAndQuit()
    {
        World.Home();
        Assert.True(World.tutorialShownAtLaunch);
        World.Do("send HomeUI OnTutorialBtnClick");
        Assert.True(World.Opened("TutorialUI"));
        // Page 1 hides the OK button. Page 3 shows OK in place of the page indicators, and
        // stepping back to page 2 hides OK and lights its indicator point.
        Assert.True(World.Shown("Page1") && !World.Shown("Page2") && !World.Shown("OkButton"));
        World.Do("send TutorialUI OnNextClick");
        World.Do("send TutorialUI OnNextClick");
        Assert.True(World.Shown("Page3") && World.Shown("OkButton") && !World.Shown("Indicators"));
        World.Do("send TutorialUI OnPreClick");
        Assert.True(World.Shown("Page2") && !World.Shown("OkButton"));
        Assert.Equal("point_on", World.Find("Point2").GetComponent<UnityEngine.UI.Image>().sprite.name);
        World.Do("send TutorialUI OnOkClick");
        Assert.True(World.RunUntil(() => !World.Shown("TutorialUI")));

        World.Do("send HomeUI onArenaBtnClick");
        Assert.True(World.Opened("ArenaUI"));
        World.Do("send ArenaUI OnGoingBtnClick");
        World.Do("send ArenaUI OnCloseBtnClick");
        Assert.True(World.RunUntil(() => !World.Shown("ArenaUI")));

        // On the default platform escape does nothing. Once the platform is set to Android, escape
        // opens the quit dialog.
        World.Do("key escape");
        World.Run(0.1f);
        Assert.False(World.Shown("QuitDialog"));
        Application.platform = RuntimePlatform.Android;
        World.Do("key escape");
        World.Run(0.1f);
        Assert.True(World.Shown("QuitDialog"));
        World.Do("send ToastExitGameUI OnCancelBtnClick");
        Assert.False(World.Shown("QuitDialog"));
        World.Do("key escape");
        World.Run(0.1f);
        World.Do("send ToastExitGameUI OnOkBtnClick");
        Assert.True(Application.isQuitRequested);
        // The platform and the quit flag are restored so later tests see the default desktop
        // setup.
        Application.platform = RuntimePlatform.LinuxPlayer;
        Application.isQuitRequested = false;
        World.Do("send ToastExitGameUI OnCancelBtnClick");

        // The analytics account id holds the player id while logged in, and Engine.Quit clears it.
        Assert.Equal(UserManager.Instance.playerId.ToString(), DataEye.DCAccount.accountId);
        Engine.Quit();
        Assert.Null(DataEye.DCAccount.accountId);
    }

    [Fact]
    public void GuidePointsFollowTheOldPlayerFlagAndStopAfterOk()
    {
        World.Home();
        // With the old-player flag set, next then OK record guide steps 1 and 3. The second OK
        // records nothing more, which the extra half second of running confirms.
        GlobalSetting.IsOldPlayer = true;
        // A clone is used so the scene's own tutorial panel is left as it was. The clone is
        // destroyed at the end.
        var tutorial = Object.Instantiate(World.Find("TutorialUI").GetComponent<UI.TutorialUI>());
        tutorial.gameObject.SetActive(true);
        tutorial.OnNextClick();
        tutorial.OnOkClick();
        tutorial.OnOkClick();
        Assert.True(World.RunUntil(() => World.Me.guideSteps.Count >= 2));
        World.Run(0.5f);
        Assert.Equal(new[] { 1, 3 }, World.Me.guideSteps);
        Object.DestroyImmediate(tutorial.gameObject);
    }
}
