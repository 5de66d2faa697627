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
        Assert.StartsWith("游客", UserManager.Instance.nickname);
        World.RunUntil(() => World.Find("NameField").GetComponent<UnityEngine.UI.InputField>().text != "");
        string shown = World.runner.Show();
        Assert.Contains("[HomeUI]", shown);
        Assert.Contains("NameField: [" + UserManager.Instance.nickname + "]", shown);
        Assert.Contains("BestText: 历史最佳：0", shown);
    }
}
