using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The achievement shown at death; Dead is none, which shows the revive panel.
/// </summary>
public enum EAchievementType
{
    Dead,
    RankTop,
    Breakthrough,
    BestOfToday,
}

public enum EKillOrigin
{
    Wall,
    Player,
}

public enum EmojiType
{
    Happy,
    Sad,
}

public enum OperationMode
{
    RockerAndSpeedBtn,
    TapScreen,
}

/// <summary>
/// The snake state synced with the server; Die is 3.
/// </summary>
public enum SnakeState
{
    Normal = 0,
    Dash = 1,
    Die = 3,
}

/// <summary>
/// In the order of SettingUI's voice dropdown.
/// </summary>
public enum EVoiceState
{
    OPEN_ALL,
    Wifi,
}

/// <summary>
/// In the order of SettingUI's rocker dropdown: left, right, hidden.
/// </summary>
public enum ERockerState
{
    ROCKER_STATE_COMMON,
    Right,
    Hide,
}

/// <summary>
/// One skin of SkinController's table, with its sprites.
/// </summary>
public class SkinModel
{
    public int id;
    public int loopSpriteCount;
    public int loopSpriteCountLow;
    public bool hasTail;
    public int eyeRadius;
    public List<Vector3> eyesPosList = new List<Vector3>();
    public string dashColor;
    public float headGap;
    public float bodyGap;
    public Sprite headSpr;
    public Sprite headSprLow;
    public Sprite eyeSpr;
    public Sprite tailSpr;
    public Sprite tailSprLow;
    public List<Sprite> bodySprList = new List<Sprite>();
    public List<Sprite> bodySprListLow = new List<Sprite>();
}
