using System.Linq;
using com.solvenor.snake.network;
using UnityEngine;
using Xunit;

public class BattleTests : WorldTest
{
    static void Start(string name)
    {
        World.Run(3.1f);
        World.Do("set NameField " + name);
        World.Do("send HomeUI OnStartBtnClick");
    }

    [Fact]
    public void PlayChecksTheNameThenOpensTheBattleScreen()
    {
        Start("");
        Assert.Equal("请输入昵称", World.Toast());
        Start("a");
        Assert.True(World.RunUntil(() => World.Toast() == "名字长度过短，请重新输入"));
        Start("admin2");
        Assert.True(World.RunUntil(() => World.Toast() == "包含敏感词，请重新输入"));
        Assert.False(World.Shown("BattleUI"));

        World.StartBattle("snake");
        Assert.True(World.RunUntil(() => !World.Shown("HomeUI")));
        Assert.Equal(1000f, World.Find("lineTop").transform.localPosition.y);
        Assert.Equal(-1000f, World.Find("lineLeft").transform.localPosition.x);
        Assert.True(World.RunUntil(() => World.Text("MyScore") != "0" && World.Text("MyRank") != "0"));
        Assert.True(World.RunUntil(() => Object.FindObjectOfType<RankUI>().gameObject.GetComponentsInChildren<RankItem>().Any(i => i.nameText.text == "snake")));
        Vector3 head = World.MySnake.curHeadPos;
        Vector3 point = World.Find("MyPoint").transform.localPosition;
        Assert.InRange(point.x, head.x * 200 / 2000 - 2, head.x * 200 / 2000 + 2);
        World.ExitBattle();
    }

    [Fact]
    public void NamesUpTo21Utf8BytesGoToTheServer()
    {
        Start(new string('长', 8));
        Assert.Equal("输入过长，请重新输入", World.Toast());
        Start(new string('长', 7));
        Assert.True(World.RunUntil(() => World.Toast() == "名字长度过长，请重新输入"));
    }
}
