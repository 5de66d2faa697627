/*
 * Keeps the TCP connection alive. While TCP is available, Update adds up frame time and sends a
 * heartbeat every three seconds. Start registers this object with the network layer, which finds
 * the response handler through its attribute. That handler estimates one-way latency and answers
 * each successful beat with a confirm. Listeners on onHeartBeatEvent get every response's result
 * code, success or not.
 */
using com.solvenor.snake.network;
using UnityEngine;
using System;

public class HeartBeatManager : SingletonMonoBehavior<HeartBeatManager>, INetworkListener
{
    public Action<ResultCode> onHeartBeatEvent;
    private float heartInterval = 3;
    private float deltaBeat = 0;
    private float sendPingTime = 0;
    public float pingDeley = 0;

    void Start()
    {
        Network.Instance.ScanListener(this);
    }

    void Update()
    {
        if (Network.Instance.IsTcpAvailable())
        {
            // deltaBeat starts at zero and is not reset while TCP is down, so the first beat goes
            // out about three seconds after TCP becomes available.
            if (deltaBeat >= heartInterval)
            {
                deltaBeat = 0;
                sendPingTime = Time.time;
                SendHeartBeat();
            }
            deltaBeat += Time.deltaTime;
        }
    }

    public void SendHeartBeat()
    {
        NetworkExHeartBeat.ReqHeartBeat(Network.Instance);
    }

    [NetworkListener(Cmd.CMD_HEART_BEAT_RESP, typeof(object), "心跳包回调")]
    private void OnHeartBeatResp(SnakeMessage message, object obj)
    {
        if(message.result == ResultCode.RESULT_SUCCESS)
        {
            // Half the round trip: a beat sent at 10.0 and answered at 10.3 gives 0.15.
            pingDeley = (Time.time - sendPingTime)/2;
            SendHeartBeatConfirm();
        }
        if(onHeartBeatEvent != null)
        {
            onHeartBeatEvent(message.result);
        }
    }

    public void SendHeartBeatConfirm()
    {
        NetworkExHeartBeat.ReqHeartBeatConfirm(Network.Instance);
    }
}
