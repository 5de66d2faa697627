/*
 * Drives one snake's visuals from server data. Init builds the head, body parts and optional tail
 * from a full snapshot. SyncSnakeData queues incremental head positions and directions and applies
 * state, body count and radius, while RefreshSnakeData snaps everything to a new snapshot.
 * MoveAhead pops one queued position and direction per call and drags each body part to keep a
 * radius-scaled gap behind the part ahead, so the queues only drain as it is called. For the local
 * player (isMe), Update sends the wanted direction and the local dash state to the room about
 * every 0.1 seconds.
 */
using UnityEngine;
using com.solvenor.snake.network;
using System.Collections.Generic;
using DG.Tweening;
using UI;

public class SnakeController : MonoBehaviour {

	public BodyController templateBody;
    public HeadController head;
    public BodyController tailBody;
    public List<BodyController> bodyParts = new List<BodyController> ();
    public bool isMe;
	public bool isVisible;
    public string nickname = string.Empty;
    public uint id;
    public uint weight;
    public int rank;
    /// <summary>
    /// Incremented by AddBodyPart and decremented by ReduceBodyPart together with bodyParts, so it
    /// equals bodyParts.Count. It supplies each new part's index.
    /// </summary>
    private int totalBodyCount;
    private bool hasTail;
    private NicknameUI nicknameUI;
    public Transform eatZoneCenter;

    private float lastSyncTime = 0;

    public List<Vector3> syncedTargetPosList = new List<Vector3>();//服务器下发来的位置数据被加入到该数据列表中
    /// <summary>
    /// Rotations built from server head directions, queued alongside syncedTargetPosList. MoveAhead
    /// removes the first entry of each queue per call.
    /// </summary>
    private List<Quaternion> syncedTargetDirList = new List<Quaternion>();
    public float smoothRotSpeed = 17f;
    public float smoothRotSpeedDash = 25f;
    public float snakeRotSpeed = 180f;
    public float smoothMoveSpeed = 17f;
    public float dashSmoothMoveSpeed = 25f;
    private Vector3 tempEuler = Vector3.zero;
    public Vector3 curHeadPos = Vector3.zero;
    private Vector3 rightVector = Vector3.right;
    private SkinModel skinModel;
	/// <summary>
	/// Length of one repeat of the body pattern. AddBodyPart indexes bodySprList with index modulo
	/// this value, so it must be positive and no larger than bodySprList.Count.
	/// </summary>
	private int skinLoopCount;
	private List<Sprite> bodySprList;
    /// <summary>
    /// Radius in thousandths of unit scale. For example, 180 scales every piece to 0.18 and
    /// multiplies headGap and bodyGap by 0.18 in MoveAhead.
    /// </summary>
    public uint curRadius = 180;
    private float maxNicknameOffset = -110f;

    private uint curSpeed;
    public float bodyGap = 10.0f;
    public float headGap = 10.0f;
    /// <summary>
    /// Numeric SnakeState value taken from server data or set by OnDead. Once it is Die,
    /// SyncSnakeState ignores further changes.
    /// </summary>
    public uint curSnakeState;

    /// <summary>
    /// Dash state requested by local input through OnSpeedUpStart and OnSpeedUpEnd. It is only
    /// reported to the server by SendMoveReq and does not change the visuals.
    /// </summary>
    private SnakeState localSnakeState = SnakeState.Normal;

    public Vector2 localTargetDir;

    private float fadeSpeed = 3f;
    private float destroyTime = 3f;
    /// <summary>
    /// World distance from the view centre beyond which CheckAndHide deactivates a piece.
    /// </summary>
    private float limitDistance = 1500f;

    /// <summary>
    /// While dashing, MoveAhead increments this pulse counter each time setHaloTimer passes 0.005
    /// seconds and hands it to every body part.
    /// </summary>
    private int setHaloCount;
    private float setHaloTimer;

    private int testCount = 0;

    private float curNicknameOffset = 0f;
    /// <summary>
    /// Body count last reported by the server. SyncBodyCount and RefreshSnakeData compare new
    /// counts against it to decide how many parts to add or remove.
    /// </summary>
    private uint curBodyCount = 0;

    void Start()
    {
        // The template is only a source for Instantiate in AddBodyPart. Hiding it keeps it from
        // rendering as a stray segment; each clone is activated explicitly.
        templateBody.gameObject.SetActive(false);
    }

    void Update()
    {
        if (isMe && curSnakeState != (uint)SnakeState.Die)
        {
            // Sends at most one move request per frame once 0.1 seconds have built up. Resetting
            // to zero drops the overshoot, so the real interval is slightly above 0.1 seconds. A
            // dead snake stops sending.
            lastSyncTime += Time.deltaTime;
            if (lastSyncTime >= 0.1f)//同步时间
            {
                lastSyncTime = 0f;
                SendMoveReq();
            }
        }

        // 同步昵称位置
        if (isVisible && null != nicknameUI)
        {
            Vector3 curNicknamePos = nicknameUI.transform.position;
            // The offset is negative for any positive radius, so the target sits below the head.
            // Moving 10% of the remaining gap each frame makes the label trail the head smoothly
            // instead of snapping.
            Vector3 targetNicknamePos = head.transform.position + new Vector3(0, curNicknameOffset, 0);
            nicknameUI.transform.position = Vector3.Lerp(curNicknamePos, targetNicknamePos, 0.1f); ;
        }
    }

    /// <summary>
    /// Order matters here. The skin lists and radius must be set and the head scaled and rotated
    /// before the body loop, because AddBodyPart reads skinLoopCount and bodySprList and copies
    /// rotation and scale from the head for the first part.
    /// </summary>
    public void Init (Snake snakeData, NicknameUI nameText)
	{
        isVisible = true;

        int skinID = SkinController.CheckSkinID((int)snakeData.skinId);
        skinModel = SkinController.GetSkinModel(skinID);
        // The loop length and the sprite list are chosen as a pair, so the modulo in AddBodyPart
        // indexes the list that matches its count.
        if (GlobalSetting.IsOpenHighQuality)
        {
            skinLoopCount = skinModel.loopSpriteCount;
            bodySprList = skinModel.bodySprList;
        }
        else
        {
			skinLoopCount = skinModel.loopSpriteCountLow;
			bodySprList = skinModel.bodySprListLow;
        }

        Sprite skinHeadSpr = GlobalSetting.IsOpenHighQuality ? skinModel.headSpr : skinModel.headSprLow;

        id = snakeData.id;
        weight = snakeData.weight;
        rank = snakeData.rank;

        SnakeHead syncHead = snakeData.head;
        curBodyCount = snakeData.body.count;
        LogUtility.Log("body count:" + curBodyCount);

        curRadius = snakeData.head.radius;
        headGap = skinModel.headGap;
        bodyGap = skinModel.bodyGap;

        RefreshNicknameOffset();
        head.SetSprite(skinHeadSpr);
        head.SetEyes(skinModel, skinID);
        head.transform.localPosition = new Vector3(syncHead.position.x, syncHead.position.y, 0f);
        head.transform.localScale = GetScaleByRadius(curRadius);
        Vector2 dir = new Vector2(syncHead.direction.x, syncHead.direction.y);
        localTargetDir = dir.normalized;
        // Rotate adds to the head's current rotation, whereas RefreshSnakeData assigns
        // localRotation outright.
        float angle = GetAngleToTargetDirection(dir.normalized);
        head.transform.Rotate(Vector3.forward, angle);

        List<Position> posDatas = snakeData.body.positionList;

        // Parts without a snapshot position are stacked on their predecessor. With a count of 5
        // and 3 positions, parts 3 and 4 both start where part 2 is.
        for (int i=0; i<curBodyCount; ++i)
        {
            if (i < posDatas.Count)
            {
                AddBodyPart(posDatas[i]);
            }
            else
            {
                AddBodyPart();
            }
        }

        // hasTail is set only after the loop, so AddBodyPart skips tailBody.SetOrder during Init.
        // The tail order is given here instead: with 3 parts ordered -1, -2 and -3, the tail gets
        // -4.
        hasTail = skinModel.hasTail;
        if (hasTail)
        {
            Sprite tailSpr = SingletonMonoBehavior<Battle>.Instance.IsHighQuality ? skinModel.tailSpr : skinModel.tailSprLow;
            tailBody.Init(tailSpr, skinModel.dashColor, -bodyParts.Count - 1);
            tailBody.SetSnakeState(curSnakeState);

            tailBody.gameObject.SetActive(true);
            tailBody.transform.localScale = GetScaleByRadius(curRadius);
            // With no body parts the tail starts on the head.
            if (bodyParts.Count > 0)
            {
                tailBody.transform.localPosition = bodyParts[bodyParts.Count - 1].transform.localPosition;
            }
            else
            {
                tailBody.transform.localPosition = head.transform.localPosition;
            }
        }
        else
        {
            tailBody.gameObject.SetActive(false);
        }

        nickname = snakeData.name;

        nicknameUI = nameText;
        // The label is placed at its target offset at once, so Update's lerp starts from the right
        // spot rather than sliding in from elsewhere.
        nicknameUI.transform.position = head.transform.position + new Vector3(0f, curNicknameOffset, 0f);
    }

    /// <summary>
    /// 根据当前方向获取应该旋转到的角度
    /// </summary>
    private float GetAngleToTargetDirection(Vector2 targetDir)
    {
        float angle = 0f;
        // Vector2.Angle is unsigned (0 to 180), so the sign comes from y. For example, (0,1) gives
        // 90, (0,-1) gives -90 and (-1,0) gives 180.
        float cross = targetDir.y < 0 ? -1 : 1;

        angle = (cross * Vector2.Angle(Vector2.right, targetDir));
        
        return angle;
    }

    /// <summary>
    /// 根据服务器数据同步蛇的状态
    /// </summary>
    public void SyncSnakeData(MoveSnake moveData)
    {
        MoveSnakeBase baseData = moveData.basex;
		MoveSnakeUpgrade upgrade = moveData.upgrade;

		weight = baseData.weight;
		rank = baseData.rank;
		curSpeed = baseData.speed;

        // Positions and directions are only queued here; MoveAhead applies them later, one per
        // call.
        SyncMoveData(baseData);
        SyncSnakeState(baseData.state);
        SyncBodyCount(baseData.count);

        // upgrade may be null. In that case the radius and the label's region flag stay as they
        // were.
        if (upgrade != null)
		{
			SyncBodyRadius(upgrade.radius);

            if (null != nicknameUI)
            {
                nicknameUI.RefreshRegion(upgrade.regionFlag);
            }
		}
	}

    /// <summary>
    /// Full resync: snaps head and existing body parts to the server positions, drops any queued
    /// moves and directions, and adds or removes parts to match the server's count.
    /// </summary>
    public void RefreshSnakeData(Snake snakeData)
    {
        uint bodyCount = snakeData.body.count;
        List<Position> posList = snakeData.body.positionList;
        SnakeHead head_ = snakeData.head;

        head.transform.localPosition = new Vector3(head_.position.x, head_.position.y, 0f);  
        Vector2 frontDir = new Vector2(head_.direction.x, head_.direction.y);
        Vector2 dir = frontDir.normalized;
        float angle = GetAngleToTargetDirection(dir);
        head.transform.localRotation = Quaternion.AngleAxis(angle, Vector3.forward);
        
        // Clearing both queues drops moves queued before this snapshot, so a later MoveAhead
        // cannot pull the head back to older positions.
        syncedTargetPosList.Clear();
        syncedTargetDirList.Clear();
        // Assumes posList holds at least bodyCount entries and bodyParts holds curBodyCount parts.
        for (int i = 0; i < bodyCount; ++i)
        {
            Position pos = posList[i];
            if (i < curBodyCount)
            {
                float posX = pos.x;
                float posY = pos.y;
                BodyController bodyCon = bodyParts[i];
                Vector3 bodyPos = new Vector3(posX, posY, 0f);
                bodyCon.transform.localPosition = bodyPos;
                // curPos is set as well because MoveAhead measures spacing from curPos, not from
                // the transform.
                bodyCon.curPos = bodyPos;
            }
            else
            {
                AddBodyPart(pos);
            }
        }
        // Parts past the server's count are removed from the tail end.
        for (uint i = bodyCount; i < curBodyCount; ++i)
        {
            ReduceBodyPart();
        }

        // Assigned only after both loops, because each loop compares against the previous count.
        curBodyCount = bodyCount;
        // SyncBodyRadius only rescales if the snapshot radius differs from the current one.
        SyncBodyRadius(snakeData.head.radius);
    }

    private void SyncMoveData(MoveSnakeBase data)
    {
        //先同步坐标数据
        for (int i = 0; i < data.headPostionList.Count; i++)
        {
            Position pos = data.headPostionList[i];
            Vector3 syncedPos = new Vector3(pos.x, pos.y);
            syncedTargetPosList.Add(syncedPos);
        }
        //同步方向数据
        for (int i = 0; i < data.headDirectionList.Count; i++)
        {
            Position direction = data.headDirectionList[i];
            Vector3 temp = new Vector3(direction.x, direction.y);
            Vector3 dir = temp.normalized;
            // FromToRotation from Vector3.right turns the head's +x axis onto the direction, the
            // same reference axis GetAngleToTargetDirection measures from.
            Quaternion angle = Quaternion.FromToRotation(Vector3.right, dir);
            syncedTargetDirList.Add(angle);
        }
    }

    public void SetTargetDirection(Vector2 dir)
    {
        // Only stores the wanted direction and moves the pupils. The head turns only when server
        // directions reach MoveAhead, and SendMoveReq sends this stored value.
        localTargetDir = dir.normalized;
        float angle = GetAngleToTargetDirection(localTargetDir);
        head.SetPupilPos(angle);
    }

    /// <summary>
    /// When isRealMove is false, the queues, curHeadPos and each part's curPos still advance, but
    /// no transform is changed. The simulated chain therefore stays in step without being drawn.
    /// </summary>
    public void MoveAhead(bool isRealMove)
    {
        // Nothing moves until at least one position is queued. Directions queued without positions
        // wait here.
        if (syncedTargetPosList.Count == 0)
        {
            return;
        }

        //先同步数据列表中第一个方向数据
        if (syncedTargetDirList.Count > 0)
        {
            if (isRealMove)
            {
                head.transform.localRotation = syncedTargetDirList[0];
            }
            syncedTargetDirList.RemoveAt(0);
        }

        //同步数据列表中第一个坐标数据
        if (syncedTargetPosList.Count > 0)
        {
            if (isRealMove)
            {
                head.transform.localPosition = syncedTargetPosList[0];
            }
            // curHeadPos is updated even when not drawing, since it is the first body part's
            // leader below.
            curHeadPos = syncedTargetPosList[0];
            syncedTargetPosList.RemoveAt(0);
        }


        // Gaps scale with radius. For example, headGap 10 at curRadius 180 gives 1.8 units.
        float syncRate = (float)curRadius / 1000;
        float headGapTmp = headGap * syncRate;
        float bodyGapTmp = bodyGap * syncRate;

        bool isDash = curSnakeState == (uint)SnakeState.Dash;
        bool isTestHalo = false;
        if (isDash)
        {
            setHaloTimer += Time.deltaTime;
            if (setHaloTimer > 0.005f)
            {
                isTestHalo = true;
                setHaloTimer = 0f;
                setHaloCount++;
            }
        }
        //根据坐标和方向数据移动自己
        int count = bodyParts.Count;
        // Parts are walked head to tail, so part i follows part i-1's curPos as already moved in
        // this call. Part 0 has no prevBody and follows curHeadPos instead.
        for (int i=0; i<count; ++i)
        {
            BodyController preBody;
            BodyController curBody = bodyParts[i];
            if (isTestHalo)
            {
                curBody.SetHaloState(bodyParts.Count, setHaloCount);
            }
            float distance = 0;
            Vector3 preBodyPos = Vector3.zero;
            if (i > 0)
            {
                distance = bodyGapTmp;
                preBody = curBody.prevBody;
                preBodyPos = preBody.curPos;
            }
            else
            {
				distance = headGapTmp;
                preBodyPos = curHeadPos;
            }
            Vector3 selfPos = curBody.curPos;
            Vector3 distanceDir = preBodyPos - selfPos;
            Vector3 viewDir = distanceDir.normalized;
 
        	// 当前的身体部分与目标点的距离
        	if (Vector3.Distance(preBodyPos, selfPos) < distance)
            {
				continue;
			}

        	// 朝目标点移动距离
            Vector3 targetPos = preBodyPos + (-distance * viewDir);
            curBody.curPos = targetPos;
			if (isRealMove)
			{
				// 更新身体部分位置
				curBody.transform.localPosition = targetPos;

				// 更新身体方向
				if(curBody.curDir != viewDir && SingletonMonoBehavior<Battle>.Instance.IsHighQuality)
				{
           			float viewAngle = Vector3.Angle(rightVector, viewDir);
					viewAngle = viewDir.y > 0 ? viewAngle : -viewAngle;
           			tempEuler.Set(0f, 0f, viewAngle);
           			curBody.curDir = viewDir;
                    curBody.transform.eulerAngles = tempEuler;
				}
			}
        }

        // The tail trails the last part's transform rather than its curPos and skips the
        // minimum-distance check, so it is repositioned one gap behind on every drawn move.
        if (hasTail)
        {
            Vector3 tailPreBodyPos = bodyParts.Count > 0 ? bodyParts[bodyParts.Count - 1].transform.localPosition : curHeadPos;
            Vector3 tailSelfPos = tailBody.transform.localPosition;
            Vector3 tailDistanceDir = tailPreBodyPos - tailSelfPos;
            Vector3 tailViewDir = tailDistanceDir.normalized;
            Vector3 tailTargetPos = tailPreBodyPos + (-bodyGapTmp * tailViewDir);
            float tailViewAngle = Vector3.Angle(Vector3.right, tailViewDir);
            tailViewAngle = tailViewDir.y > 0 ? tailViewAngle : -tailViewAngle;
            tempEuler.Set(0f, 0f, tailViewAngle);
            if (isRealMove)
            {
                tailBody.transform.localPosition = tailTargetPos;
                tailBody.transform.eulerAngles = tempEuler;
            }
        }
    }

    /// <summary>
    /// 发送移动请求
    /// </summary>
    private void SendMoveReq()
    {
        // Builds a partial Snake with the id, the normalized wanted direction and the local state.
        // Only while dashing is a body added, holding just the last part's position, or the head's
        // when there are no parts.
        Snake snake = new Snake();
        snake.id = id;

        SnakeHead head_ = new SnakeHead();

        Position dir = new Position();
        dir.x = localTargetDir.x;
        dir.y = localTargetDir.y;
        head_.direction = dir;
        snake.head = head_;

        //判断加速时，发送蛇身数据
        if(localSnakeState == SnakeState.Dash)
        {
            Position lastPos = new Position();
            if(bodyParts.Count>0)
            {
                BodyController bodyCon = bodyParts[bodyParts.Count - 1];
                lastPos.x = bodyCon.transform.localPosition.x;
                lastPos.y = bodyCon.transform.localPosition.y;
            }
            else
            {
                lastPos.x = head.transform.localPosition.x;
                lastPos.y = head.transform.localPosition.y;
            }
            
            snake.body = new SnakeBody();
            snake.body.positionList.Add(lastPos);
        }

        snake.state = (uint)localSnakeState;
        RoomManager.Instance.SendMove(snake);
    }

	public void SyncBodyRadius(uint syncedRadius)
    {
        // Only rescales on change. The head, every body part and the tail share one uniform scale,
        // and the nickname offset follows the new radius.
        if(syncedRadius != curRadius)
        {
            curRadius = syncedRadius;
            Vector3 scale = GetScaleByRadius(curRadius);

            head.transform.localScale = scale;
            int count = bodyParts.Count;

            for (int i=0; i<count; ++i)
            {
                bodyParts[i].transform.localScale = scale;
            }

            if (hasTail)
            {
                tailBody.transform.localScale = scale;
            }
            RefreshNicknameOffset();
        }
    }
    
    private Vector3 GetScaleByRadius(uint radius)
    {
        // For example, radius 180 gives a uniform scale of 0.18.
        return ((float)radius * 1 / 1000) * Vector3.one;
    }
    
    
    /// <summary>
    /// 根据半径刷新昵称高度
    /// </summary>
    private void RefreshNicknameOffset()
    {
        // At radius 180 this gives -110 × 0.18 - 15 = -34.8; at radius 1000 it gives -125.
        curNicknameOffset = maxNicknameOffset * ((float)curRadius / 1000) - 15;
    }

    public void SyncBodyCount(uint syncedBodyCount)
    {
        // 如果相同，什么也不做
        if(syncedBodyCount > curBodyCount)//增加身体
        {
            // Each subtraction happens only in the branch where it cannot underflow. For example,
            // 7 reported against 5 current adds 2 parts.
            uint addCount = syncedBodyCount - curBodyCount;
            for(int i=0; i<addCount; ++i)
            {
                // Added parts get no position and start on the current last part. They are pulled
                // out as MoveAhead stretches the chain.
                AddBodyPart();
            }
        }
        else if(syncedBodyCount < curBodyCount)//减少身体
        {
            uint reduceCount = curBodyCount - syncedBodyCount;
            for(int i=0; i<reduceCount; ++i)
            {
                ReduceBodyPart();
            }
        }
        curBodyCount = syncedBodyCount;
    }

    /// <summary>
    /// Appends a part at the tail end. It clones the template, links the part to the current last
    /// part, copies that predecessor's rotation and scale, and chooses the sprite and draw order
    /// from the part's index.
    /// </summary>
    public void AddBodyPart(Position bodyInitPos = null)
    {
        BodyController newBody = Instantiate<BodyController>(templateBody);
        newBody.transform.SetParent(transform);
        newBody.transform.SetSiblingIndex(2);

        Transform bodyParentTrans;
        // Using totalBodyCount here is equivalent to checking bodyParts.Count, because the two
        // rise and fall together.
        if (totalBodyCount > 0)
        {
            BodyController bodyParent = bodyParts[bodyParts.Count - 1];
            bodyParentTrans = bodyParent.transform;
            newBody.prevBody = bodyParent;
		}
        else
        {
            bodyParentTrans = head.transform;
        }

        Vector3 targetPosition = Vector3.zero;
        if (bodyInitPos == null)
        {
            targetPosition = bodyParentTrans.localPosition;
        }
        else
        {
            float posX = bodyInitPos.x;
            float posY = bodyInitPos.y;
            targetPosition = new Vector3(posX, posY, 0f);
        }

        newBody.transform.localEulerAngles = bodyParentTrans.localEulerAngles;
        newBody.transform.localPosition = targetPosition;
        newBody.curPos = targetPosition;
        newBody.transform.localScale = bodyParentTrans.localScale;
        
        newBody.snakeID = id;
        newBody.index = totalBodyCount;
        
        totalBodyCount++;

        //1.skinLoopCount表示第一轮蛇皮需要的小球数量
        //2.newBody.index % skinLoopCount 保证了每一轮蛇皮中尾号与皮肤中对应顺序一致
        //3.newBody.index / skinLoopCount 表示此时蛇纹第几轮
		int skinLoopCycle = newBody.index % skinLoopCount;
        Sprite skinBodySpr = bodySprList[skinLoopCycle];
        // Index 0 gets order -1 and index 5 gets -6, so each part's order is one below the part
        // ahead. The tail is then kept one below the newest part.
        int bodyOrder = -1 * newBody.index - 1;
        newBody.Init(skinBodySpr, skinModel.dashColor, bodyOrder);
        // totalBodyCount is already incremented, so index 0 is named body_1.
        newBody.name = "body_" + totalBodyCount;

        newBody.gameObject.SetActive(true);
        //把当前蛇的状态传递给新建的Body
		newBody.SetSnakeState(curSnakeState);

		bodyParts.Add(newBody);
        if (hasTail)
        {
            tailBody.SetOrder(bodyOrder - 1);
        }
    }

    private void ReduceBodyPart()
    {
        // Does nothing on an empty body. Destroy is deferred to the end of the frame, but the part
        // leaves bodyParts at once, so MoveAhead no longer touches it.
        if (bodyParts.Count > 0)
        {
            int lastIndex = bodyParts.Count - 1;
            GameObject lastBodyGO = bodyParts[lastIndex].gameObject;
            GameObject.Destroy(lastBodyGO);

            totalBodyCount--;
            bodyParts.RemoveAt(lastIndex);
        }
    }
    
    public void OnSpeedUpStart()
    {
        // Only affects what SendMoveReq reports. Visible dash effects follow curSnakeState from
        // server data.
        localSnakeState = SnakeState.Dash;
    }

    public void OnSpeedUpEnd()
    {
        localSnakeState = SnakeState.Normal;
    }

    /// <summary>
    /// 根据服务器数据，切换当前蛇的状态
    /// </summary>
    /// <param name="state">State.</param>
    public void SyncSnakeState(uint state)
    {
        // Die is terminal: once curSnakeState is Die, any later state is ignored. Parts created
        // later pick up the state in AddBodyPart, so only existing pieces are updated here.
        if(state != curSnakeState && curSnakeState != (uint)SnakeState.Die)
        {
            curSnakeState = state;
            for(int i=0; i<bodyParts.Count; ++i)
            {
                bodyParts[i].SetSnakeState(curSnakeState);
            }
            if (hasTail)
            {
                tailBody.SetSnakeState(curSnakeState);
            }
        }
    }

    public void OnDead()
    {
        // Starts the fade on every piece, then schedules OnFadeComplete by name after destroyTime.
        // Renaming that method would stop the callback.
        head.OnDead(fadeSpeed);
        for (int i = 0; i < bodyParts.Count; ++i)
        {
            bodyParts[i].OnDead(fadeSpeed);
        }

        if (hasTail)
        {
            tailBody.OnDead(fadeSpeed);
        }

        //3秒后删除游戏对象
        Invoke("OnFadeComplete", destroyTime);
        // Marking the snake Die last also stops Update's move requests and turns CheckAndHide and
        // CheckVisibleState into no-ops.
        SyncSnakeState((uint)SnakeState.Die);
    }

    void OnFadeComplete()
    {
		// The local player's snake object is kept and every other snake is destroyed; the name
		// label is destroyed in both cases.
		if (isMe == false)
		{
			DestroyImmediate(gameObject);
		}
		DestroyImmediate (nicknameUI.gameObject);
	}

	public void Clear()
	{
		// Only the label is removed, and only if one was assigned.
		if (nicknameUI != null)
		{
			DestroyImmediate (nicknameUI.gameObject);
		}
	}

    /// <summary>
    /// Culls each piece by world distance to viewCenter. Beyond limitDistance a piece is
    /// deactivated, otherwise reactivated, and the name label follows the head. Inactive parts are
    /// still moved by MoveAhead, because it works from curPos and sets transforms without checking
    /// active state.
    /// </summary>
    public void CheckAndHide(Vector3 viewCenter)
    {
        if (curSnakeState != (uint)SnakeState.Die)
        {
            float distance;

            int bodyCount = bodyParts.Count;
            for (int i = 0; i < bodyCount; ++i)
            {
                BodyController body = bodyParts[i];
                distance = Vector3.Distance(body.transform.position, viewCenter);
                if (distance > limitDistance)
                {
                    body.gameObject.SetActive(false);
                }
                else
                {
                    body.gameObject.SetActive(true);
                }
            }

            distance = Vector3.Distance(head.transform.position, viewCenter);
            if (distance > limitDistance)
            {
                head.gameObject.SetActive(false);
                nicknameUI.gameObject.SetActive(false);
            }
            else
            {
                head.gameObject.SetActive(true);
                nicknameUI.gameObject.SetActive(true);
            }

            if (hasTail)
            {
                distance = Vector3.Distance(tailBody.transform.position, viewCenter);
                if (distance > limitDistance)
                {
                    tailBody.gameObject.SetActive(false);
                }
                else
                {
                    tailBody.gameObject.SetActive(true);
                }
            }
        }
    }

    public void CheckVisibleState()
    {
        if (curSnakeState != (uint)SnakeState.Die)
        {
            // While alive, isVisible controls both the whole snake object and its label.
            gameObject.SetActive(isVisible);
            nicknameUI.gameObject.SetActive(isVisible);
        }
    }
}
