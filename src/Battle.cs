/*
 * Runs the client side of a snake battle: it subscribes to room, user and input-setting events,
 * builds snake and food objects from server data, and advances snakes every frame. A join or
 * buy-life response clears the current battle and then initialises it again. Move pushes queue
 * target positions on snake controllers, and Update drains those queues at a fixed pace or, when
 * the backlog grows, at a faster catch-up rate. Food controllers move between a shown list and a
 * reusable buffer as beans are eaten or leave the visible areas. Deaths run as a coroutine that
 * ends in the revive screen, followed by a timed clear.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using com.solvenor.snake.network;
using UnityEngine.UI;
using DataEye;

public class Battle : SingletonMonoBehavior<Battle>
{
    /// <summary>
    /// Holds every controller made by GenerateSnake, including the player's own. Another snake's
    /// death removes its entry, and ClearBattleData destroys all of them and empties the list.
    /// </summary>
    private List<SnakeController> snakeList = new List<SnakeController>();
    /// <summary>
    /// Number of hidden food controllers that InitFoodPool builds once at Start.
    /// </summary>
    private int foodPoolInitSize = 1000;
    /// <summary>
    /// Inactive food controllers waiting for reuse. InitFoodPool, SnakeEatFood, visual-area pruning
    /// and ClearBattleData feed it. Only HandleRefreshVisualAreaPush takes from it, because
    /// GenerateFood always instantiates a new object.
    /// </summary>
    private List<FoodController> foodBufferPool = new List<FoodController>();
    /// <summary>
    /// Food controllers currently shown for the battle. Eating, pruning or clearing moves them back
    /// into foodBufferPool.
    /// </summary>
    private List<FoodController> curFoodPool = new List<FoodController>();

    /// <summary>
    /// Seconds between handling the player's own death and calling ShowReviveWait.
    /// </summary>
    public float deadWaitTime = 3f;

    private OperationMode mode;

    private bool isHighQuality;

    /// <summary>
    /// Set only when the player's snake dies. It is empty for a wall death and otherwise keeps the
    /// killer's nickname if that snake was found.
    /// </summary>
    private string killerName = string.Empty;
    /// <summary>
    /// Head position at the player's last death. It goes to the minimap when rejoining the same
    /// room and is reset to zero by ExitRoom.
    /// </summary>
    private Vector3 deadPos = Vector3.zero;

    /// <summary>
    /// Seconds per normal movement step, so normal pacing gives 40 steps per second.
    /// </summary>
    private float moveInterval = 0.025f;

    public UI.BattleUI battleUI;
    public UI.HomeUI menuUI;
    public SnakeController snakeTemplate;
    public FoodController foodTemplate;
    public NicknameUI nameTextTemplate;
    public GameObject speedBtn;
    public GameObject rockerObj;
    public Transform rockerCenter;
    public GameObject rocker_mode;
    public GameObject speedUp_mode;
    public MapController mapCtrl;
    public MinimapUI minimapUI;
    public Image arrowImg;
    public RankUI rankUI;
    public MyInfoUI myInfoUI;

    public uint mySnakeID;
    private SnakeController mySnakeController;

    public Camera worldCam;
    /// <summary>
    /// Camera size captured in Awake. Zooming is measured from it and InitBattle restores it.
    /// </summary>
    private float initCamSize;
    /// <summary>
    /// Head radius of the player's snake when it was generated. It is the zero point for camera
    /// zoom in RefreshCameraSize.
    /// </summary>
    private uint initSnakeRadius;
    private uint curRadius;

    /// <summary>
    /// Room of the previous join. If a new join has the same id, the minimap is told to reuse state
    /// together with deadPos.
    /// </summary>
    private uint lastRoomID;

    /// <summary>
    /// Killer id from the most recent kill push, for any snake and not only the player's.
    /// </summary>
    private uint killerID;
    private EKillOrigin killOrigin;
    /// <summary>
    /// 死亡时候的成就
    /// </summary>
    private EAchievementType achievementType;
    /// <summary>
    /// Rank state from the latest rank push, read by CheckDeadAchivement when the player dies.
    /// </summary>
    private List<PlayerScore> curRankList = new List<PlayerScore>();
    private int myRankNum;
    private long bestPlayerID;
    private ulong bestPlayerScore;

    /// <summary>
    /// Slider value where 50 gives a drag scale factor of 1 in SetDragDelta.
    /// </summary>
    private int curSensitivity = 50;
    /// <summary>
    /// Area ids from the latest visual-area push. IsFoodInVisualArea tests food against this list.
    /// </summary>
    private List<int> curAreaList = new List<int>();

    /// <summary>
    /// Catch-up movement state. maxPosCount is the longest queued position list reported by the
    /// latest move push, minus the steps taken since then. Between pushes it can go below zero.
    /// </summary>
    private bool isFastMove = false;
    private float moveTimer = 0f;
    private int maxPosCount = 0;

    /// <summary>
    /// isBattleStart is true from InitBattle until ClearBattleData or ExitRoom. isBattleCleared is
    /// set by ClearBattleData and reset by InitBattle. ExitRoom only acts if one of them is true.
    /// </summary>
    private bool isBattleStart = false;
    private bool isBattleCleared = false;

    /// <summary>
    /// Starts from GlobalSetting. The first direction input flips it and sends the first-time-play
    /// notice once.
    /// </summary>
    private bool isOldPlayer = false;

    /// <summary>
    /// Drag state. initArrowPos and totalDelta are reset by ShowArrow, and SetDragDelta accumulates
    /// the scaled deltas on top of that start.
    /// </summary>
    private Vector2 totalDelta = Vector2.zero;
    private Vector3 initArrowPos;
    private Vector3 curArrowPos;
    private float arrowFadeTime = 0.2f;

    public OperationMode Mode { get { return mode; } }

    public bool IsHighQuality { get { return isHighQuality; } }

    #region Main

    protected override void Awake()
    {
        base.Awake();

        // The control mode is fixed here, and OnSettingChangeEvent lays out the controls based on
        // it.
        mode = OperationMode.RockerAndSpeedBtn;
        isOldPlayer = GlobalSetting.IsOldPlayer;

        // Read before any zoom tween can change the camera.
        initCamSize = worldCam.orthographicSize;
    }

    void Start()
    {
        SkinController.InitSkinData();

        // Unity clones copy the active state, so clones made from these hidden templates start
        // inactive until GenerateSnake or GenerateFood activates them.
        snakeTemplate.gameObject.SetActive(false);
        foodTemplate.gameObject.SetActive(false);
        nameTextTemplate.gameObject.SetActive(false);
        battleUI.gameObject.SetActive(false);

        InitFoodPool();
        RegisterEvents();
    }

    /// <summary>
    /// A network error goes to ExitRoom the same way a successful exit-room response does.
    /// </summary>
    void RegisterEvents()
    {
        SingletonMonoBehavior<RoomManager>.Instance.onJoinRoomEvent += OnRMJoinRoomEvent;
        SingletonMonoBehavior<RoomManager>.Instance.onMoveEvent += OnRMMoveEvent;
        SingletonMonoBehavior<RoomManager>.Instance.OnRefreshBeanEvent += OnRMRefreshBeanEvent;
        SingletonMonoBehavior<RoomManager>.Instance.OnEatBeanEvent += OnRMEatBeanEvent;
        SingletonMonoBehavior<RoomManager>.Instance.onKillEvent += OnRMKillEvent;
        SingletonMonoBehavior<RoomManager>.Instance.OnJoinVisualAreaEvent += OnRMJoinVisualAreaEvent;
        SingletonMonoBehavior<RoomManager>.Instance.OnRefreshVisualAreaEvent += OnRMRefreshVisualAreaEvent;
        SingletonMonoBehavior<RoomManager>.Instance.OnRankListPushEvent += OnRMRankListPushEvent;
        SingletonMonoBehavior<RoomManager>.Instance.OnRoomNoticeEvent += OnRMRoomNoticeEvent;
        SingletonMonoBehavior<RoomManager>.Instance.onBuyLifeEvent += OnRMBuyLifeEvent;
        SingletonMonoBehavior<RoomManager>.Instance.onExitRoomEvent += OnRMExitRoomEvent;

        SingletonMonoBehavior<UserManager>.Instance.onNetErrorEvent += ExitRoom;

        SingletonMonoBehavior<OperationManager>.Instance.onRockerStateChangeEvent += OnSettingChangeEvent;
        SingletonMonoBehavior<OperationManager>.Instance.onSensitivityChangeEvent += OnSensitivityChangeEvent;
    }

    void InitFoodPool()
    {
        for (int i = 0; i < foodPoolInitSize; i++)
        {
            // Each pooled controller gets an empty Bean with its own Position so Init has data to
            // read. It stays invisible and inactive until HandleRefreshVisualAreaPush
            // re-initialises it with a real bean.
            Bean tempBean = new Bean();
            tempBean.position = new Position();

            FoodController tempFC = Instantiate(foodTemplate);
            tempFC.transform.SetParent(foodTemplate.transform.parent);
            tempFC.Init(tempBean);
            tempFC.isVisible = false;
            tempFC.gameObject.SetActive(false);

            foodBufferPool.Add(tempFC);
        }
    }

    /// <summary>
    /// 挑战地图时，与进入房间后下发的数据进行初始化。
    /// </summary>
    void InitBattle(JoinRoomResponse resp)
    {
        // Must be set before GenerateSnake runs, because that method compares each snake id to
        // mySnakeID to find the player's snake.
        mySnakeID = resp.playerId;
        isHighQuality = GlobalSetting.IsOpenHighQuality;
        curSensitivity = GlobalSetting.OperationSensitivity;

        List<Snake> snkList = resp.snakeList;
        List<Bean> beanList = resp.beanList;

        for (int i = 0; i < snkList.Count; i++)
        {
            Snake snkData = snkList[i];
            GenerateSnake(snkData);
        }

        for (int i = 0; i < beanList.Count; i++)
        {
            Bean beanData = beanList[i];
            GenerateFood(beanData);
        }

        uint mapWidth = resp.mapWidth;
        uint mapHeight = resp.mapHeight;
        mapCtrl.Init(mapWidth, mapHeight);

        rankUI.Init();
        myInfoUI.Init();

        // A rejoin of the same room passes true so the minimap can show deadPos. A new room
        // records its id and passes false.
        if (lastRoomID == resp.roomId)
        {
            minimapUI.Init(mapWidth, mapHeight, true, deadPos);
        }
        else
        {
            lastRoomID = resp.roomId;

            minimapUI.Init(mapWidth, mapHeight, false, deadPos);
        }

        menuUI.Push(battleUI, true);

        // Applies the rocker and speed-button layout for the current settings.
        OnSettingChangeEvent();

        // A zero duration hides the direction arrow instantly.
        arrowImg.CrossFadeAlpha(0, 0f, true);

        isBattleStart = true;
        isBattleCleared = false;

        // Default result for the next death. CheckDeadAchivement may override it.
        achievementType = EAchievementType.Dead;

        // Stops any running zoom tween so it cannot resize the camera after the reset.
        worldCam.DOKill();
        worldCam.orthographicSize = initCamSize;
    }

    /// <summary>
    /// 12 is set for smooth transition when speed change frequently
    /// 9 is set for the fastest speed that can be reached by smooth transition
    /// </summary>
    void Update()
    {
        if (null != mySnakeController)
        {
            // The info panel and minimap position refresh on every third frame only. Camera zoom
            // and visibility checks run every frame.
            if (Time.frameCount % 3 == 0)
            {
                myInfoUI.RefreshMyInfo(mySnakeController.weight, mySnakeController.rank);
                minimapUI.RefreshMyPosition(mySnakeController.curHeadPos);
            }

            RefreshCameraSize(mySnakeController.curRadius);

            Vector3 myHeadPos = mySnakeController.head.transform.position;
            HideSnakeOutOfView(myHeadPos);
        }

        if(isBattleStart)
        {
            int moveCount = 0;

            // Catch-up mode starts when the backlog exceeds 12 and ends only when it drops below
            // 9. For example, a backlog of 18 moves 18/6+1=4 steps, leaving 14. Then 14 gives 3
            // steps, 11 gives 2, and 9 gives 2, which leaves 7. On the next frame 7 is below 9, so
            // normal pacing resumes.
            if (isFastMove && maxPosCount < 9)
            {
                isFastMove = false;
            }

            if (maxPosCount > 12 || isFastMove)
            {
                isFastMove = true;
                moveCount = maxPosCount / 6 + 1;
            }
            else
            {
                // Normal pacing keeps the leftover time. With 0.01 s carried and a 0.06 s frame,
                // 0.07/0.025 gives 2 steps and 0.02 s carries over.
                moveTimer += Time.deltaTime;
                moveCount = (int)(moveTimer / moveInterval);
                moveTimer -= moveInterval * moveCount;
            }

            if (moveCount > 0)
            {
                MoveSnakes(moveCount);
            }

            // The backlog drops by the steps taken, including steps taken at normal pace.
            maxPosCount -= moveCount;
        }
    }

    void RefreshCameraSize(uint syncedRadius)
    {
        if (syncedRadius != curRadius)
        {
            curRadius = syncedRadius;
            // Each unit of radius gained widens the view by 0.45. A radius 20 above the start adds
            // 9 to the initial size. The result is truncated to int and tweened linearly over 3
            // seconds.
            int newCamSize = (int)(initCamSize + 0.45f * (curRadius - initSnakeRadius));
            worldCam.DOOrthoSize(newCamSize, 3f).SetEase(Ease.Linear);
        }
    }

    void HideSnakeOutOfView(Vector3 myHeadPos)
    {
        // Each snake decides its own visibility.
        for (int i = 0; i < snakeList.Count; i++)
        {
            SnakeController snakeCtrl = snakeList[i];
            snakeCtrl.CheckVisibleState();
        }
    }

    void MoveSnakes(int moveCount)
    {
        for (int i = 0; i < snakeList.Count; i++)
        {
            SnakeController snakeCtrl = snakeList[i];

            bool isLastMove = false;
            // Each snake advances moveCount steps, and only the final step of the batch passes
            // true. For moveCount 3 the calls are false, false, true.
            for (int j = 0; j < moveCount; j++)
            {
                if (j == moveCount - 1)
                {
                    isLastMove = true;
                }
                snakeCtrl.MoveAhead(isLastMove);
            }
        }
    }

    #endregion

    #region Generate

    void GenerateSnake(Snake snakeData)
    {
        // The snake clone and its nickname label go under their templates' parents. The label
        // follows the snake's head.
        SnakeController snakeCtrl = Instantiate(snakeTemplate);
        snakeCtrl.transform.SetParent(snakeTemplate.transform.parent);
        snakeCtrl.transform.localPosition = Vector3.zero;
        snakeCtrl.transform.localScale = Vector3.one;

        NicknameUI nameUI = Instantiate(nameTextTemplate);
        nameUI.transform.SetParent(nameTextTemplate.transform.parent);
        nameUI.transform.localScale = Vector3.one;
        nameUI.InitData(snakeData.name);
        nameUI.GetComponent<FollowTarget>().target = snakeCtrl.head.transform;

        string goName = "snake_" + snakeData.id;

        // For the player's own snake, the controller is stored, the radius baseline for zoom is
        // recorded, the camera follows the head and the name label lerps.
        if (snakeData.id == mySnakeID)
        {
            mySnakeController = snakeCtrl;
            mySnakeController.isMe = true;

            initSnakeRadius = snakeData.head.radius;
            curRadius = initSnakeRadius;

            goName = "my_snake_" + snakeData.id;

            worldCam.GetComponent<FollowTarget>().target = mySnakeController.head.transform;
            nameUI.GetComponent<FollowTarget>().isLerp = true;
        }

        snakeCtrl.Init(snakeData, nameUI);
        snakeCtrl.gameObject.name = goName;
        snakeCtrl.gameObject.SetActive(true);

        snakeList.Add(snakeCtrl);
    }

    void GenerateFood(Bean bean)
    {
        // Always a new instance. Buffered controllers are not reused here.
        FoodController tempFC = Instantiate(foodTemplate);
        tempFC.transform.SetParent(foodTemplate.transform.parent);
        tempFC.Init(bean);
        tempFC.isVisible = true;
        tempFC.gameObject.SetActive(true);

        curFoodPool.Add(tempFC);
    }

    #endregion

    #region EventHandlers

    void OnRMJoinRoomEvent(ResultCode result, JoinRoomResponse resp)
    {
        // Failed results are dropped without action in every handler of this region.
        if (result == ResultCode.RESULT_SUCCESS)
        {
            // ClearBattleData resets isBattleStart to false before the check below.
            ClearBattleData();
            if (false == isBattleStart)
            {
                InitBattle(resp);
            }
        }
    }

    void OnRMMoveEvent(ResultCode result, MovePush push)
    {
        if (result == ResultCode.RESULT_SUCCESS)
        {
            HandleMovePush(push);
        }
    }

    void OnRMRefreshBeanEvent(ResultCode result, RefreshBeanPush push)
    {
        if (result == ResultCode.RESULT_SUCCESS)
        {
            Debug.LogError("OnRMRefreshBeanEvent");
            HandleRefreshBeanPush(push);
        }
    }

    void OnRMEatBeanEvent(ResultCode result, EatBeanPush push)
    {
        if (result == ResultCode.RESULT_SUCCESS)
        {
            for (int i = 0; i < push.eatItem.Count; i++)
            {
                EatBeanItem item = push.eatItem[i];
                SnakeEatFood(item.snakeId, item.beanId);
            }
        }
    }

    void OnRMJoinVisualAreaEvent(ResultCode result, JoinVisualAreaPush push)
    {
        if (result == ResultCode.RESULT_SUCCESS)
        {
            Snake snake = push.snake;
            HandleNewSnakeData(snake);
        }
    }

    void OnRMRefreshVisualAreaEvent(ResultCode result, RefreshVisualAreaPush push)
    {
        if (result == ResultCode.RESULT_SUCCESS)
        {
            HandleRefreshVisualAreaPush(push);
        }
    }

    void OnRMKillEvent(ResultCode result, KillPush push)
    {
        if (result == ResultCode.RESULT_SUCCESS)
        {
            // Runs as a coroutine because death handling may wait several frames for the dead
            // snake's queue to empty.
            StartCoroutine(OnSnakeDead(push));
        }
    }

    void OnRMRankListPushEvent(ResultCode result, RankListPush push)
    {
        if (result == ResultCode.RESULT_SUCCESS)
        {
            HandleRankListPush(push);
        }
    }

    void OnRMRoomNoticeEvent(ResultCode result, RoomNoticePush push)
    {
        if (result == ResultCode.RESULT_SUCCESS)
        {
            HandleRoomNoticePush(push);
        }
    }

    void OnRMBuyLifeEvent(ResultCode result, JoinRoomResponse resp)
    {
        if (result == ResultCode.RESULT_SUCCESS)
        {
            HandleBuyLifeResp(resp);
        }
    }

    void OnRMExitRoomEvent(ResultCode result)
    {
        if (result == ResultCode.RESULT_SUCCESS)
        {
            ExitRoom(ENetworkState.None);
        }
    }

    #endregion

    #region HandlePush

    void HandleMovePush(MovePush movePush)
    {
        // Every snake is first marked invisible, so only snakes named in this push end up visible.
        // HandleNewSnakeData later refreshes only snakes left invisible here.
        for (int i = 0; i < snakeList.Count; i++)
        {
            snakeList[i].isVisible = false;
        }

        for (int i = 0; i < movePush.snakeList.Count; i++)
        {
            MoveSnake snk = movePush.snakeList[i];
            MoveSnakeBase snkBase = snk.basex;
            for (int j = 0; j < snakeList.Count; j++)
            {
                SnakeController snkCtrl = snakeList[j];

                if (snkCtrl.id == snkBase.id)
                {
                    snkCtrl.isVisible = true;

                    snkCtrl.SyncSnakeData(snk);

                    // Raises the backlog that Update paces against to the longest queue after
                    // syncing.
                    if (snkCtrl.syncedTargetPosList.Count > maxPosCount)
                    {
                        maxPosCount = snkCtrl.syncedTargetPosList.Count;
                    }
                }
            }
        }
    }

    void HandleRefreshBeanPush(RefreshBeanPush refreshBeanPush)
    {
        if (refreshBeanPush.killedSnakeId != 0)
        {
            Debug.LogError("refreshBeanPush.beanList.Count: " + refreshBeanPush.beanList.Count);
        }
        for (int i = 0; i < refreshBeanPush.beanList.Count; i++)
        {
            GenerateFood(refreshBeanPush.beanList[i]);
        }
    }

    void SnakeEatFood(uint snakeID, uint beanID)
    {
        // Vector3.one marks that no eater was found. In that case the eaten food animates from its
        // own position instead of the eater's eat zone.
        Vector3 ateEatZoneCenterPos = Vector3.one;

        for (int i = 0; i < snakeList.Count; i++)
        {
            SnakeController sc = snakeList[i];

            if (sc.id == snakeID)
            {
                ateEatZoneCenterPos = sc.eatZoneCenter.position;
                break;
            }
        }

        int ptr = 0;
        // Every entry with the bean id is handled. After a removal the next item shifts into ptr,
        // so ptr only advances when there is no match.
        while (ptr < curFoodPool.Count)
        {
            FoodController fc = curFoodPool[ptr];
            if (beanID == fc.id)
            {
                Vector3 ease_from = Vector3.one;
                if (ateEatZoneCenterPos != Vector3.one)
                {
                    ease_from = ateEatZoneCenterPos;
                }
                else
                {
                    ease_from = fc.transform.position;
                }
                fc.GetEaten(ease_from);

                curFoodPool.Remove(fc);

                foodBufferPool.Add(fc);
            }
            else
            {
                ptr++;
            }
        }
    }

    void HandleRefreshVisualAreaPush(RefreshVisualAreaPush push)
    {
        // First creates or refreshes snakes and replaces the area list. Then shown food outside
        // the new areas goes back to the buffer. Last, the pushed beans are placed.
        int snkCnt = push.snakeList.Count;
        for (int i = 0; i < snkCnt; i++)
        {
            HandleNewSnakeData(push.snakeList[i]);
        }

        curAreaList = push.areaIdList;

        int fPtr = 0;
        while (fPtr < curFoodPool.Count)
        {
            FoodController fCtrl = curFoodPool[fPtr];

            // With an empty area list, every visible food is pruned.
            if (fCtrl.isVisible)
            {
                bool isInVisualArea = IsFoodInVisualArea(fCtrl.areaID);
                if (false == isInVisualArea)
                {
                    fCtrl.Reset();
                    curFoodPool.Remove(fCtrl);
                    foodBufferPool.Add(fCtrl);
                    continue;
                }
            }

            fPtr++;
        }

        int beanCount = push.beanList.Count;
        int usableCount = foodBufferPool.Count;
        // Pushed beans reuse buffered controllers, which are re-initialised, activated and moved
        // to curFoodPool. Beans beyond the shrinking usable count are instantiated through
        // GenerateFood.
        for (int i = 0; i < beanCount; i++)
        {
            Bean b = push.beanList[i];
            if (i < usableCount)
            {
                FoodController fCtrl = foodBufferPool[i];
                fCtrl.Init(b);
                fCtrl.isVisible = true;
                fCtrl.gameObject.SetActive(true);
                foodBufferPool.Remove(fCtrl);
                usableCount--;
                curFoodPool.Add(fCtrl);
            }
            else
            {
                GenerateFood(b);
            }
        }
    }

    IEnumerator OnSnakeDead(KillPush killData)
    {
        uint deadSnakeID = killData.killedId;
        killerID = killData.killerId;
        bool isMe = (deadSnakeID == mySnakeID);

        SnakeController deadSnake = null;
        SnakeController killerSnake = null;
        // One pass finds both the dead and the killer controllers by id. Either can stay null if
        // that snake is not in snakeList.
        for (int i = 0; i < snakeList.Count; i++)
        {
            SnakeController tempSC = snakeList[i];
            if (tempSC.id == killerID)
            {
                killerSnake = tempSC;
            }

            if (tempSC.id == deadSnakeID)
            {
                deadSnake = tempSC;
            }
        }

        // Die is sent to the dead snake, and the coroutine waits until its queued positions are
        // all consumed. Only then does the death handling below run.
        if (null != deadSnake)
        {
            deadSnake.SyncSnakeState((uint)SnakeState.Die);
            while (deadSnake.syncedTargetPosList.Count > 0)
            {
                yield return null;
            }
        }

        if (isMe)
        {
            // The player's snake stays in snakeList and stays referenced until ShowReviveWait, so
            // the camera keeps following it during the wait.
            mySnakeController.OnDead();
            deadPos = mySnakeController.curHeadPos;

            // A killer id equal to the player's own id is treated as hitting the wall, with no
            // killer name.
            if (killerID == mySnakeID)
            {
                killOrigin = EKillOrigin.Wall;
                killerName = string.Empty;
            }
            else if (killerID != mySnakeID)
            {
                killOrigin = EKillOrigin.Player;
                if (null != killerSnake)
                {
                    killerName = killerSnake.nickname;
                }
                // ShowEmoji ignores null snakes, so a killer outside snakeList shows no emoji.
                ShowEmoji(killerSnake, EmojiType.Happy);
                ShowEmoji(deadSnake, EmojiType.Sad);
            }

            CheckDeadAchivement();

            // Achievements are decided before the revive screen, which appears after deadWaitTime
            // seconds.
            Invoke("ShowReviveWait", deadWaitTime);
        }
        else
        {
            if (null != deadSnake)
            {
                // Other snakes are told they are dead and dropped from the list, so movement and
                // visibility checks skip them.
                deadSnake.OnDead();
                snakeList.Remove(deadSnake);
            }

            if (killerID != deadSnakeID)
            {
                ShowEmoji(killerSnake, EmojiType.Happy);
                ShowEmoji(deadSnake, EmojiType.Sad);
            }
        }
    }

    /// <summary>
    /// 蛇“欢笑”，蛇“哭泣”的表情
    /// </summary>
    void ShowEmoji(SnakeController snake, EmojiType type)
    {
        // An emoji shows only while the player's snake exists and the target head is within 1500
        // world units of it.
        if (null != snake && null != mySnakeController)
        {
            float dist = Vector3.Distance(snake.head.transform.position, mySnakeController.head.transform.position);
            if (dist < 1500)
            {
                battleUI.ShowEmoji(snake.head.transform, type);
            }
        }
    }

    void HandleRankListPush(RankListPush push)
    {
        RefreshRankInfo(push.scoreList, push.todayMaxScore, push.todayMaxScoreName, push.playerId);
    }

    void HandleRoomNoticePush(RoomNoticePush push)
    {
        battleUI.ShowRoomAnnouncement(push.content);
    }

    void HandleBuyLifeResp(JoinRoomResponse resp)
    {
        // ClearBattleData also cancels the pending timed clear from ShowReviveWait, so buying a
        // life inside that window replaces the battle at once.
        battleUI.HideRevive();

        ClearBattleData();
        InitBattle(resp);
    }
    #endregion

    #region Utilities

    void HandleNewSnakeData(Snake snakeData)
    {
        // An unknown id creates a snake. A known snake that was not in the last move push gets its
        // full data refreshed. Visible snakes are left to move syncing.
        SnakeController snk = FindSnake(snakeData.id);

        if (null == snk)
        {
            GenerateSnake(snakeData);
        }
        else
        {
            if (false == snk.isVisible)
            {
                snk.RefreshSnakeData(snakeData);
            }
        }
    }

    /// <summary>
    /// Scans the whole list without stopping, so the last match is returned. Returns null if there
    /// is none.
    /// </summary>
    SnakeController FindSnake(uint snakeID)
    {
        SnakeController snakeCtrl = null;
        for (int i = 0; i < snakeList.Count; i++)
        {
            SnakeController tempSC = snakeList[i];
            if (snakeID == tempSC.id)
            {
                snakeCtrl = tempSC;
            }
        }

        return snakeCtrl;
    }

    /// <summary>
    /// Linear scan of curAreaList. Returns false when the list is empty.
    /// </summary>
    bool IsFoodInVisualArea(int foodAreaID)
    {
        bool isIn = false;

        for (int i = 0; i < curAreaList.Count; i++)
        {
            if (foodAreaID == curAreaList[i])
            {
                isIn = true;
            }
        }

        return isIn;
    }

    void RefreshRankInfo(List<PlayerScore> rankList, ulong todayMaxScore, string todayMaxScoreName, long todayMaxID)
    {
        // Keeps the list and today's best for CheckDeadAchivement, and shows them on the UI.
        curRankList = rankList;
        rankUI.RefreshRankInfo(rankList);

        bestPlayerID = todayMaxID;
        bestPlayerScore = todayMaxScore;
        battleUI.RefreshTodaysBestInfo(todayMaxScoreName, todayMaxScore);
    }

    void CheckDeadAchivement()
    {
        // Any entry for the player in the current rank list sets RankTop. The checks below can
        // then override it with Breakthrough, and after that with BestOfToday, so the last
        // matching check wins. Before the first rank push the list is empty.
        for (int i = 0; i < curRankList.Count; i++)
        {
            PlayerScore ps = curRankList[i];
            if (ps.playerId == mySnakeID)
            {
                achievementType = EAchievementType.RankTop;
                // 1-based rank. If the player is not listed, the value from an earlier death is
                // kept.
                myRankNum = i + 1;
                break;
            }
        }

        // Score here is the snake weight. A new personal best updates highestScore and reports it
        // as the account level through DataEye.
        SingletonMonoBehavior<UserManager>.Instance.myScore = mySnakeController.weight;
        if (SingletonMonoBehavior<UserManager>.Instance.myScore > SingletonMonoBehavior<UserManager>.Instance.highestScore)
        {
            achievementType = EAchievementType.Breakthrough;
            SingletonMonoBehavior<UserManager>.Instance.highestScore = (int)SingletonMonoBehavior<UserManager>.Instance.myScore;
            SingletonMonoBehavior<DataEyeManager>.Instance.SendAccountSetLevel((uint)SingletonMonoBehavior<UserManager>.Instance.highestScore);
        }

        if (bestPlayerID == mySnakeID)
        {
            // BestOfToday applies when the player holds today's best and their weight is above
            // that score or less than 100 below it. For a best of 5000, a weight of 4950 is 50
            // below, so it qualifies.
            if (mySnakeController.weight > bestPlayerScore
                || bestPlayerScore - mySnakeController.weight < 100)
            {
                achievementType = EAchievementType.BestOfToday;
            }
        }
    }

    void ShowReviveWait()
    {
        // Dropping the reference stops input, the info panel and zoom from targeting the dead
        // snake.
        mySnakeController = null;
        battleUI.ShowRevive(killOrigin, killerName, SingletonMonoBehavior<UserManager>.Instance.myScore, achievementType, myRankNum);
        // The battle is cleared one second before the revive wait ends. For a reviveWaitTime of
        // 10, that is after 9 s.
        Invoke("ClearBattleData", SingletonMonoBehavior<UserManager>.Instance.reviveWaitTime - 1);
    }

    void ExitRoom(ENetworkState state)
    {
        // Resetting lastRoomID and deadPos makes the next join count as a new room with no death
        // marker on the minimap.
        if (isBattleStart || isBattleCleared)
        {
            isBattleStart = false;
            deadPos = Vector3.zero;
            lastRoomID = 0;

            // A death's revive screen still to come belongs to the battle being left.
            CancelInvoke("ShowReviveWait");
            mySnakeController = null;

            ClearBattleData();

            battleUI.OnHide();

            battleUI.Pop();
        }
    }

    void ClearBattleData()
    {
        // Clearing by any path cancels a clear scheduled by ShowReviveWait.
        CancelInvoke("ClearBattleData");

        for (int i = 0; i < curFoodPool.Count; i++)
        {
            // Each shown food is reset and returned to the buffer. Snakes are cleared and
            // destroyed at once rather than pooled.
            FoodController fc = curFoodPool[i];
            fc.Reset();
            foodBufferPool.Add(fc);
        }
        curFoodPool.Clear();

        for (int i = 0; i < snakeList.Count; i++)
        {
            snakeList[i].Clear();
            DestroyImmediate(snakeList[i].gameObject);
        }
        snakeList.Clear();

        isBattleStart = false;
        isBattleCleared = true;
    }

    void OnSettingChangeEvent()
    {
        // Any mode other than RockerAndSpeedBtn hides all three controls.
        if (mode != OperationMode.RockerAndSpeedBtn)
        {
            speedBtn.SetActive(false);
            arrowImg.gameObject.SetActive(false);
            rockerObj.SetActive(false);
        }
        else if (GlobalSetting.RockerState == ERockerState.Hide)
        {
            rockerObj.SetActive(false);
            speedBtn.transform.SetParent(speedUp_mode.transform);
            speedBtn.transform.localPosition = Vector3.zero;
            speedBtn.transform.localScale = Vector3.one;
        }
        else if (GlobalSetting.RockerState == ERockerState.Right)
        {
            rockerObj.SetActive(true);
            rockerObj.transform.SetParent(speedUp_mode.transform);
            speedBtn.transform.SetParent(rocker_mode.transform);
            speedBtn.transform.localPosition = Vector3.zero;
            rockerObj.transform.localPosition = Vector3.zero;
            speedBtn.transform.localScale = Vector3.one;
            rockerObj.transform.localScale = Vector3.one;
        }
        else
        {
            rockerObj.SetActive(true);
            rockerObj.transform.SetParent(rocker_mode.transform);
            speedBtn.transform.SetParent(speedUp_mode.transform);
            speedBtn.transform.localPosition = Vector3.zero;
            rockerObj.transform.localPosition = Vector3.zero;
            speedBtn.transform.localScale = Vector3.one;
            rockerObj.transform.localScale = Vector3.one;
        }
    }

    void OnSensitivityChangeEvent()
    {
        curSensitivity = GlobalSetting.OperationSensitivity;
    }

    #endregion

    #region BtnInteractive

    public void SetTargetDirection(Vector2 dir)
    {
        // The first direction input in a battle also sends the one-time first-play notice.
        if (isBattleStart && (null != mySnakeController))
        {
            CheckIsFirstTimePlay();

            mySnakeController.SetTargetDirection(dir);
        }
    }

    /// <summary>
    /// 显示方向指针
    /// </summary>
    public void ShowArrow(Vector2 pos)
    {
        if (isBattleStart && (null != mySnakeController))
        {
            // Fades the arrow in over arrowFadeTime. It points along the snake's current local
            // direction, 80 units from the centre, and the drag baseline restarts there.
            arrowImg.CrossFadeAlpha(1f, arrowFadeTime, true);

            float angle = GetAngleToTargetDirection(mySnakeController.localTargetDir);
            arrowImg.transform.localRotation = Quaternion.AngleAxis(angle, Vector3.forward);

            arrowImg.transform.localPosition = mySnakeController.localTargetDir * 80;

            initArrowPos = arrowImg.transform.localPosition;
            curArrowPos = arrowImg.transform.localPosition;
            totalDelta = Vector2.zero;
        }
    }

    public void HideArrow()
    {
        if (isBattleStart && (null != mySnakeController))
        {
            // Fades the arrow out and returns the rocker knob to the centre.
            arrowImg.CrossFadeAlpha(0, arrowFadeTime, true);

            rockerCenter.localPosition = Vector3.zero;
        }
    }

    /// <summary>
    /// 设置方向指针
    /// </summary>
    public void SetDragDelta(Vector2 delta)
    {
        if (isBattleStart && (null != mySnakeController))
        {
            CheckIsFirstTimePlay();

            // Sensitivity 50 scales drag by 1.0, 80 by 1.3 and 20 by 0.7.
            float sSpan = 1 + (curSensitivity - 50) * 0.01f;
            Vector2 sensitivityDelta = delta * sSpan;

            // The steering direction is the current arrow position plus the scaled delta,
            // normalised, and it is sent straight to the snake.
            Vector2 offsetPos = (Vector2)curArrowPos + sensitivityDelta;
            Vector2 dragTargetLocalDir = offsetPos.normalized;

            float angle = GetAngleToTargetDirection(dragTargetLocalDir);
            arrowImg.transform.localRotation = Quaternion.AngleAxis(angle, Vector3.forward);

            mySnakeController.SetTargetDirection(dragTargetLocalDir);

            totalDelta += sensitivityDelta;

            // The arrow position comes from the accumulated delta, with its distance clamped to at
            // least 40. Starting at (80,0) with a total delta of (-100,0) gives (-20,0), which is
            // placed at (-40,0), and the knob goes to (-50,0).
            Vector2 newTouchPos = (Vector2)initArrowPos + totalDelta;
            Vector2 newTargetDir = (newTouchPos - Vector2.zero).normalized;
            float dist = Vector2.Distance(Vector2.zero, newTouchPos);
            curArrowPos = newTargetDir * Mathf.Max(40, dist);
            arrowImg.transform.localPosition = curArrowPos;

            rockerCenter.localPosition = newTargetDir * 50;
        }
    }

    float GetAngleToTargetDirection(Vector2 targetDir)
    {
        float angle = 0;

        // Vector2.Angle is unsigned from 0 to 180, so it is negated below the x axis to get a
        // signed rotation about z. (0,1) gives 90, (0,-1) gives -90 and (-1,0) gives 180.
        int isDown = targetDir.y < 0 ? -1 : 1;
        angle = isDown * Vector2.Angle(Vector2.right, targetDir);

        return angle;
    }

    /// <summary>
    /// 按下加速按钮
    /// </summary>
    public void OnSpeedUpBtnDown()
    {
        // Works whenever the player's snake exists, without checking isBattleStart.
        if (null != mySnakeController)
        {
            mySnakeController.OnSpeedUpStart();
        }
    }

    /// <summary>
    /// 松开加速按钮
    /// </summary>
    public void OnSpeedUpBtnUp()
    {
        if (null != mySnakeController)
        {
            mySnakeController.OnSpeedUpEnd();
        }
    }

    void CheckIsFirstTimePlay()
    {
        // Sends the notice once per instance, starting from the value read from GlobalSetting in
        // Awake.
        if (false == isOldPlayer)
        {
            isOldPlayer = true;
            SingletonMonoBehavior<RoomManager>.Instance.SendFirstTimePlay();
        }
    }
    #endregion
}
