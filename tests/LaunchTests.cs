using Base;
using UnityEngine;
using Xunit;

public class LaunchTests : WorldTest
{
    [Fact]
    public void LaunchLogsInLooksUpConnectsAndShowsHome()
    {
        string token = SDK.ChannelManager.Instance.loginData.accessToken;
        Assert.Equal(StringUtility.GetMd5Value(SystemInfo.deviceUniqueIdentifier), token);
        Assert.True(Network.Instance.IsTcpAvailable());
        Assert.Contains("[HomeUI]", World.launchScreen);
        Assert.Contains("NameField: [游客" + UserManager.Instance.playerId + "]", World.launchScreen);
        Assert.Contains("BestText: 历史最佳：0", World.launchScreen);
    }
}
