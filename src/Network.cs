/*
 * Connects a Unity client to a game server over TCP and UDP, frames protobuf messages for sending,
 * and hands received messages to listener methods on Unity's main thread. Init resets all state,
 * starts an asynchronous TCP connect and opens a UDP socket. The socket callbacks run off the main
 * thread: they put decoded SnakeMessage objects into recvMessageList and state-change
 * notifications into actionList, each under a lock on that list. Update runs the queued actions,
 * then passes each queued message to the method that ScanListener registered for its cmd, after
 * deserializing the message's data field. Extension classes wrap single request commands in a
 * SnakeMessage and send it over TCP.
 */
using UnityEngine;
using System.Net;
using System.Net.Sockets; 
using System;
using System.Reflection;
using System.Collections.Generic;
using System.IO;
using com.solvenor.snake.network;

public class Network : SingletonMonoBehavior<Network> {

	/// <summary>
	/// Set from socket callbacks through ChangeNetworkState; TCP sends and SendConnUdp go ahead
	/// only while it is Connected.
	/// </summary>
	private ENetworkState networkState;
	private NetworkStateDelegate stateDelegate;
	/// <summary>
	/// Holds the IP text returned by NetworkUtility.GetIP; MakeUdpClient parses it again to build
	/// the UDP endpoint.
	/// </summary>
	private string host = string.Empty;
	private IPAddress hostAddress;
	private int port;

	private TcpClient tcpClient;
	private UdpClient udpClient;

	/// <summary>
	/// The destination for UDP sends; EndReceive in OnUdpRecv overwrites it by ref with the sender
	/// of each datagram.
	/// </summary>
	private IPEndPoint remoteUdpEndPoint;

	/// <summary>
	/// Holds one listener per command; ScanListener replaces an earlier entry for the same command,
	/// so the target scanned last receives it.
	/// </summary>
	private Dictionary<com.solvenor.snake.network.Cmd, NetworkListenerItem> msgListenerDict = new Dictionary<com.solvenor.snake.network.Cmd, NetworkListenerItem>();
	/// <summary>
	/// Holds frames that wait for the TCP write in flight to finish; the lock on this list also
	/// guards sendPending.
	/// </summary>
	private List<byte[]> sendMessageList = new List<byte[]>();
	/// <summary>
	/// A 10 MiB buffer for the TCP stream; bytes 0 up to recvOffset were read but do not yet form a
	/// complete frame.
	/// </summary>
	private byte[] recvBuffer = new byte[RECV_BUFFER_SIZE];
	/// <summary>
	/// Takes messages decoded by both the TCP and the UDP callbacks; Update drains it under the
	/// same lock.
	/// </summary>
	private List<com.solvenor.snake.network.SnakeMessage> recvMessageList = new List<com.solvenor.snake.network.SnakeMessage>();
	private List<Action> actionList = new List<Action>();

	private bool sendPending = false; // if there is message to send
	private int recvOffset = 0; // the buffer offset of the last unparsed bytes

	/// <summary>
	/// The 4-byte big-endian length written before each frame body; the length does not count these
	/// 4 bytes.
	/// </summary>
	private static int HEADER_SIZE = 4; //The size of (int)message length
	private static int RECV_BUFFER_SIZE = 10 * 1024 * 1024;

	/// <summary>
	/// ParseMessage sets it to the milliseconds between the two most recent TCP frames, together
	/// with lastTime and lastCmd.
	/// </summary>
	private long timeInterval = 0;
	private long lastTime = 0;
	private com.solvenor.snake.network.Cmd lastCmd;

	/// <summary>
	/// Clear runs first, so results from earlier sockets fail the AsyncState checks in the
	/// callbacks. The TCP client is built for the parsed address's family, so IPv4 and IPv6 hosts
	/// both work. Only the TCP protocol value starts a connect; the UDP socket is made whatever the
	/// protocol.
	/// </summary>
	public void Init(ENetworkProtocol protocol, string host, int port, NetworkStateDelegate networkDelegate){
		Clear ();
		this.host = NetworkUtility.GetIP (host);
		this.hostAddress = IPAddress.Parse (this.host);
		LogUtility.Log ("Init GetIP:"+this.host);
		this.port = port;
		this.stateDelegate = networkDelegate;
		if (protocol == ENetworkProtocol.ENetworkProtocol_TCP) {
			this.tcpClient = new TcpClient (hostAddress.AddressFamily);
			this.tcpClient.BeginConnect (hostAddress, port, OnConnect, tcpClient);
		}
		MakeUdpClient ();
		// OnUdpRecv cancels the repeat and resets the flag when the first datagram arrives; until
		// then the flag stops a second Init from stacking another repeating invoke.
		if (!sendConnUdpInvoked) {
			sendConnUdpInvoked = true;
			InvokeRepeating ("SendConnUdp", 1f, 1f);
		}
	}

	public bool IsTcpAvailable(){
		if (networkState == ENetworkState.Connected) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// The TcpClient and UdpClient are dropped before they are closed, so the callbacks their closing
	/// completes fail the AsyncState check and do not touch new state; the link state and the send
	/// flag start afresh for the next Init.
	/// </summary>
	public void Clear(){
		if (actionList != null) {
			actionList.Clear ();
		}
		if (tcpClient != null) {
			TcpClient oldClient = tcpClient;
			tcpClient = null;
			oldClient.Close ();
		}
		if (udpClient != null) {
			UdpClient oldUdpClient = udpClient;
			udpClient = null;
			oldUdpClient.Close ();
		}
		networkState = ENetworkState.None;
		recvOffset = 0;
		lock (sendMessageList) {
			sendMessageList.Clear ();
			sendPending = false;
		}
		lock (recvMessageList) {
			recvMessageList.Clear ();
		}
	}

	/// <summary>
	/// Makes up to three attempts to bind to a local port chosen by the OS (port 0). If all three
	/// fail, udpClient stays null, no receive starts, and SendUdpMessage skips its sends.
	/// </summary>
	public void MakeUdpClient(){
		for (int i = 0, max = 3; i < max; i++) {
			try{
				remoteUdpEndPoint = new IPEndPoint (IPAddress.Parse (host), port);
				udpClient = new UdpClient(0, hostAddress.AddressFamily);
			}catch(Exception ex){
				udpClient = null;
				LogUtility.LogError("UdpSocket ex:"+ex);
				continue;
			}
			break;
		}
		if (udpClient != null) {
			// The client is passed as AsyncState so OnUdpRecv can ignore results from a client
			// that has since been replaced.
			udpClient.BeginReceive (OnUdpRecv, udpClient);
		}

	}

	private bool sendConnUdpInvoked = false;
	/// <summary>
	/// Called every second by InvokeRepeating. snakeId is unsigned, so the first check returns only
	/// while it is 0. The request goes out only after a snake id is set and TCP is Connected.
	/// </summary>
	private void SendConnUdp(){

		uint snakeId = Battle.Instance.mySnakeID;
		if (snakeId <= 0) {
			return;
		}
		if (networkState != ENetworkState.Connected) {
			return;
		}

		com.solvenor.snake.network.SnakeMessage msg = new com.solvenor.snake.network.SnakeMessage ();
		msg.cmd = com.solvenor.snake.network.Cmd.CMD_CONNECT_UDP_REQ;
		ConnectUdpRequest req = new ConnectUdpRequest();
		req.snakeId = snakeId;
		SendUdpMessage (msg, req);
	}

	/// <summary>
	/// The AsyncState check ignores connects from a client that Clear has dropped. The first read
	/// starts at recvOffset, which Clear set to 0. Any exception, including a refused connect
	/// reported by EndConnect, sets the state to ConnectFail.
	/// </summary>
	private void OnConnect(IAsyncResult ar){
		try{
			if(ar.IsCompleted && tcpClient == ar.AsyncState){
				tcpClient.EndConnect(ar);
				tcpClient.GetStream().BeginRead(this.recvBuffer, this.recvOffset, RECV_BUFFER_SIZE - this.recvOffset, OnRecv, tcpClient);
				ChangeNetworkState(ENetworkState.Connected);
			}else{
				LogUtility.Log("OnConnect Old Result");
			}
		}catch(Exception ex){
			LogUtility.Log("OnConnect error:" + ex.ToString());
			this.ChangeNetworkState(ENetworkState.ConnectFail);
		}
	} 

	/// <summary>
	/// If pbReq is given, it is serialized into message.data, which changes the caller's message.
	/// The message is then serialized after 4 reserved bytes, and its length is written into them.
	/// Example: a 10-byte body gives a 14-byte array that starts with 00 00 00 0A.
	/// </summary>
	public byte[] MakeByteArray(com.solvenor.snake.network.SnakeMessage message, ProtoBuf.IExtensible pbReq){
		if (pbReq != null) {
			MemoryStream ms = new MemoryStream ();
			ProtoBuf.Serializer.Serialize (ms, pbReq);
			message.data = ms.ToArray ();
		}

		MemoryStream stream = new MemoryStream ();
		stream.Seek (Network.HEADER_SIZE, SeekOrigin.Begin);
		long posMessageBegin = stream.Position;
		ProtoBuf.Serializer.Serialize (stream, message);
		long posMessageEnd = stream.Position;
		int messageSize = (int)(posMessageEnd - posMessageBegin);
		/* Message body size is before the actual body, in network byte order. */
		byte[] messageLen = BitConverter.GetBytes (IPAddress.HostToNetworkOrder(messageSize));
		stream.Seek (0, SeekOrigin.Begin);
		stream.Write (messageLen, 0, messageLen.Length);
		stream.Seek (0, SeekOrigin.Begin);
		stream.SetLength (Network.HEADER_SIZE + messageSize);
		byte[] result = stream.ToArray ();
		return result;
	}

	/// <summary>
	/// Scans only non-public instance methods declared on the target's own type, so public or
	/// inherited handlers are not registered. Update invokes each handler with (SnakeMessage,
	/// payload object). Remove before Add keeps a second registration for the same command from
	/// throwing.
	/// </summary>
	public void ScanListener(INetworkListener target){
		Type targetType = target.GetType ();
		MethodInfo[] methodInfoArr = targetType.GetMethods (BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
		foreach (MethodInfo methodInfo in methodInfoArr) {
			object[] aArr = methodInfo.GetCustomAttributes (typeof(NetworkListenerAttribute), true);
			if (aArr.Length > 0) {
				NetworkListenerAttribute attr = (NetworkListenerAttribute)aArr [0];
				msgListenerDict.Remove (attr.pbCmd);
				msgListenerDict.Add (attr.pbCmd, new NetworkListenerItem (target, methodInfo, attr.pbType));
			}
		}
	}

	/// <summary>
	/// Under the lock, a frame is queued if a write is in flight, and started at once otherwise.
	/// OnSend takes queued frames from the front, so frames are written in call order. If the
	/// socket has dropped, the state becomes SendError and this frame is discarded.
	/// </summary>
	public void SendTcpMessage(com.solvenor.snake.network.SnakeMessage message, ProtoBuf.IExtensible pbReq){
		if (networkState != ENetworkState.Connected) {
			LogUtility.LogWarning ("SendTcpMessage not connected");
			return;
		}
		byte[] msgArr = MakeByteArray (message, pbReq);

		totalSend += msgArr.Length;

		lock (sendMessageList) {
			NetworkStream requestStream;
			if(tcpClient.Connected){
				if (this.sendPending) {
					sendMessageList.Add(msgArr);
				} 
				else {
					this.sendPending = true;
					requestStream = tcpClient.GetStream ();
					requestStream.BeginWrite(msgArr, 0, msgArr.Length, OnSend, tcpClient);
				}
			}else{
				ChangeNetworkState(ENetworkState.SendError);
			}
		}
	}


	/// <summary>
	/// Sends each message as one datagram, with the length prefix from MakeByteArray. This method
	/// checks no connection state.
	/// </summary>
	private void SendUdpMessage(com.solvenor.snake.network.SnakeMessage message, ProtoBuf.IExtensible pbReq){
		byte[] msgArr = MakeByteArray (message, pbReq);
		totalSend += msgArr.Length;
		if (udpClient != null) {
			udpClient.BeginSend (msgArr, msgArr.Length, remoteUdpEndPoint, OnUdpSend, udpClient);
		}
	}

	/// <summary>
	/// Only a real change is reported. The queued lambda reads networkState when Update runs it, so
	/// two quick changes both report the later state.
	/// </summary>
	private void ChangeNetworkState(ENetworkState state){
		if(this.networkState != state)
		{
			this.networkState = state;
			RunInMainLoop (() =>
				{
					this.stateDelegate(networkState);
				});
		}
	}

	/// <summary>
	/// Each completed write either starts the next queued frame or clears sendPending, which lets
	/// SendTcpMessage write directly again.
	/// </summary>
	private void OnSend(IAsyncResult ar){
		try{
			if(ar.IsCompleted && this.tcpClient == ar.AsyncState){
				this.tcpClient.GetStream().EndWrite(ar);
				lock (sendMessageList) {
					if(sendMessageList.Count > 0){
						sendPending = true;
						byte[] sendBuffer = sendMessageList[0];
						// The buffer is removed before its write begins: a write that completes at
						// once calls OnSend again on this thread, inside this same lock.
						sendMessageList.RemoveAt (0);
						this.tcpClient.GetStream().BeginWrite(sendBuffer, 0, sendBuffer.Length, OnSend, tcpClient);
					}else{
						sendPending = false;
					}
				}
			}else{
				LogUtility.LogError("OnSend Old Result");
			}
		}catch(Exception ex){
			LogUtility.LogError("OnSend ex:" + ex.ToString());
			this.ChangeNetworkState(ENetworkState.SendError);
		}
	}

	/// <summary>
	/// UDP send errors are only logged; networkState tracks only the TCP link.
	/// </summary>
	private void OnUdpSend(IAsyncResult ar){
		try{
			if(ar.IsCompleted && udpClient == ar.AsyncState){
				udpClient.EndSend(ar);
			}else{
				LogUtility.LogError("OnUdpSend Old Result");
			}
		}catch(Exception ex){
			LogUtility.LogError("OnUdpSend ex:" + ex.ToString());
		}
	}

	/// <summary>
	/// Runs on the receive callback thread after every read. Example: recvOffset is 20 and the
	/// first header says 10. That frame uses 14 bytes and leaves 6. The next header says 8, which
	/// is more than the 2 bytes left after it, so the loop stops. The 6 bytes move to the front and
	/// recvOffset becomes 6.
	/// </summary>
	private void ParseMessage(){
		// offset counts unparsed bytes from totalOffset onward, so after each frame it shrinks by
		// HEADER_SIZE plus the body length.
		int offset = this.recvOffset;
		int totalOffset = 0;
		while (true) {
			if(offset < HEADER_SIZE){
				break;
			}
			int messageLen = IPAddress.NetworkToHostOrder(System.BitConverter.ToInt32(this.recvBuffer, totalOffset));
			// A length larger than the bytes on hand means the frame is still incomplete; parsing
			// waits for the next read.
			if(messageLen < 0 || messageLen > offset - HEADER_SIZE)
				break;
			MemoryStream stream = new MemoryStream(this.recvBuffer, totalOffset + HEADER_SIZE, messageLen);
			com.solvenor.snake.network.SnakeMessage bsMsg = (com.solvenor.snake.network.SnakeMessage)ProtoBuf.Serializer.NonGeneric.Deserialize (typeof(com.solvenor.snake.network.SnakeMessage), stream);

			lock (recvMessageList) {
				// On the first frame, lastTime is set to now, so the first interval is 0.
				if (lastTime == 0) {
					lastTime = GetCurrentTimestampMS ();
				}
				long currentTime = GetCurrentTimestampMS ();
				timeInterval = currentTime - lastTime;
				lastTime = currentTime;
				lastCmd = bsMsg.cmd;

				recvMessageList.Add (bsMsg);
			}

			totalOffset += HEADER_SIZE + messageLen;
			offset -= HEADER_SIZE + messageLen;
		}
		// The buffer is compacted only when a frame was used; otherwise the partial bytes stay in
		// place and the next read appends after them.
		if(totalOffset > 0 && offset >= 0)
		{
			/* Move the remaining bytes to the front of recvBuffer. */
			Array.Copy(this.recvBuffer, totalOffset, this.recvBuffer, 0, offset);
			this.recvOffset = offset;
		}
	}

	/// <summary>
	/// Subtracts the local-time Unix epoch from local now, giving milliseconds since that epoch;
	/// this file uses the value only for intervals.
	/// </summary>
	private long GetCurrentTimestampMS(){
		DateTime dt0 = System.TimeZone.CurrentTimeZone.ToLocalTime (new System.DateTime (1970, 1, 1));
		return (long)(System.DateTime.Now - dt0).TotalMilliseconds;
	}

	/// <summary>
	/// A read of zero bytes means the peer closed the stream: the state becomes RecvError and no
	/// further read starts. Otherwise the next read appends after any leftover partial frame.
	/// </summary>
	private void OnRecv(IAsyncResult ar){
		try{
			if(ar.IsCompleted && ar.AsyncState == tcpClient){
				int readByteCount = tcpClient.GetStream().EndRead(ar);
				if(readByteCount > 0){
					recvOffset += readByteCount;
					totalRecv += readByteCount;
					ParseMessage();
					tcpClient.GetStream().BeginRead(recvBuffer, recvOffset, RECV_BUFFER_SIZE - recvOffset, OnRecv, tcpClient);
				}else{
					this.ChangeNetworkState(ENetworkState.RecvError);
				}
			}else{
				LogUtility.LogError("OnRecv Old Result");
			}
		}catch(Exception ex){
			LogUtility.LogError("OnRecv ex:" + ex.ToString());
			this.ChangeNetworkState(ENetworkState.RecvError);
		}
	}

	private void OnUdpRecv(IAsyncResult ar){

		try{
			if(ar.IsCompleted && udpClient == ar.AsyncState){
				// CancelInvoke is a Unity call, so it is queued for the main thread rather than
				// made from this callback thread.
				if (sendConnUdpInvoked) {
					RunInMainLoop (() => {
						CancelInvoke("SendConnUdp");
						sendConnUdpInvoked = false;
					});
				}

				byte[] bArr = udpClient.EndReceive(ar, ref remoteUdpEndPoint);
				totalRecv += bArr.Length;
				MemoryStream stream = new MemoryStream(bArr, 0, bArr.Length);
				// Each datagram is deserialized whole, from its first byte, as one SnakeMessage.
				com.solvenor.snake.network.SnakeMessage bsMsg = (com.solvenor.snake.network.SnakeMessage)ProtoBuf.Serializer.NonGeneric.Deserialize (typeof(com.solvenor.snake.network.SnakeMessage), stream);
				lock (recvMessageList) {
					recvMessageList.Add (bsMsg);
				}
				// Starts the next receive, since each BeginReceive delivers only one datagram.
				udpClient.BeginReceive(OnUdpRecv, udpClient);
			}else{
				LogUtility.LogError("OnUdpRecv Old Result");
			}
		}catch(Exception ex){
			LogUtility.LogError("OnUdpRecv ex:" + ex.ToString());
			// A bad datagram or a passing receive error does not end the UDP receive loop; a
			// closed or replaced client does.
			UdpClient client = udpClient;
			if (!(ex is ObjectDisposedException) && client == ar.AsyncState) {
				client.BeginReceive(OnUdpRecv, client);
			}
		}
	}


	/// <summary>
	/// Queues work for the main thread; Update runs and clears the queue once per frame.
	/// </summary>
	private void RunInMainLoop(Action action){
		lock (actionList) {
			actionList.Add (action);
		}
	}

	void Start () {

	}

	/// <summary>
	/// Byte counters updated by the send methods and the receive callbacks; ShowStats reads and
	/// resets them.
	/// </summary>
	private long totalSend = 0;
	private long totalRecv = 0;
	private float beginTime = 0;

	/// <summary>
	/// The first call only records the start time. Once 1.1 s or more has passed, it logs bytes per
	/// second and resets. Example: 2200 bytes sent over 1.1 s logs a sendSpeed of 2000.
	/// </summary>
	void ShowStats(){
		if (beginTime <= 0) {
			beginTime = Time.realtimeSinceStartup;
		}
		float endTime = Time.realtimeSinceStartup;
		float deltaTime = endTime - beginTime;
		if (deltaTime < 1.1f) {
			return;
		}
		float sendSpeed = totalSend / deltaTime;
		float recvSpeed = totalRecv / deltaTime;
		LogUtility.Log ("sendSpeed:"+sendSpeed+",recvSpeed:"+recvSpeed);
		totalSend = 0;
		totalRecv = 0;
		beginTime = 0;
	}

	/// <summary>
	/// Actions run first, so state changes are reported before the messages of the same frame are
	/// handled. Handlers run while recvMessageList is locked, so callbacks that add messages wait
	/// until dispatch ends.
	/// </summary>
	void Update () {
		lock (actionList) {
			for(int i = 0;i < actionList.Count;i ++){
				actionList[i]();
			}
			actionList.Clear();
		}

		lock(recvMessageList)
		{
			// Logs a warning when more than five messages were queued since the last frame.
			if(recvMessageList.Count > 5){
				LogUtility.LogWarning("count:"+recvMessageList.Count);
			}

			if(recvMessageList.Count > 0)
			{
				int max = recvMessageList.Count;
				for(int i = 0;i < max;i ++)
				{
					com.solvenor.snake.network.SnakeMessage message = recvMessageList[i];
					NetworkListenerItem listenerItem;
					// A message whose cmd has no registered listener is dropped when the list is
					// cleared.
					if(msgListenerDict.TryGetValue (message.cmd, out listenerItem)){
						object pb = null;
						// Null or empty data passes null as the payload argument.
						if(message.data != null && message.data.Length > 0){
							MemoryStream stream = new MemoryStream(message.data, 0, message.data.Length);
							pb = ProtoBuf.Serializer.NonGeneric.Deserialize (listenerItem.cbType, stream);
						}
						listenerItem.cbMethod.Invoke (listenerItem.cbTarget, new object[]{ message, pb});
					}
				}
				recvMessageList.Clear ();
			}
		}
	}

	/// <summary>
	/// Drops and closes both sockets so their callbacks stop updating this object.
	/// </summary>
	protected override void OnDestroy(){
		base.OnDestroy ();
		Clear ();
	}
}


/// <summary>
/// Heartbeat requests carry no payload; SendTcpMessage drops them unless TCP is Connected.
/// </summary>
public static class NetworkExHeartBeat{
	public static void ReqHeartBeat(this Network net){
		com.solvenor.snake.network.SnakeMessage msg = new com.solvenor.snake.network.SnakeMessage ();
		msg.cmd = com.solvenor.snake.network.Cmd.CMD_HEART_BEAT_REQ;
		net.SendTcpMessage (msg, null);
	}
	public static void ReqHeartBeatConfirm(this Network net){
		com.solvenor.snake.network.SnakeMessage msg = new com.solvenor.snake.network.SnakeMessage ();
		msg.cmd = com.solvenor.snake.network.Cmd.CMD_HEART_BEAT_CONFIRM_REQ;
		net.SendTcpMessage (msg, null);
	}
}

/// <summary>
/// Requests for joining and leaving a room, lives, voice and region, sent over TCP; only join and
/// region carry a payload.
/// </summary>
public static class NetworkExBattle{
	public static void ReqJoinRoom(this Network net, string nickname, ulong playerId, string regionFlag, ulong fid){
		com.solvenor.snake.network.SnakeMessage msg = new com.solvenor.snake.network.SnakeMessage ();
		msg.cmd = com.solvenor.snake.network.Cmd.CMD_JOIN_ROOM_REQ;
		JoinRoomRequest pb = new JoinRoomRequest ();
		pb.playerName = nickname;
		pb.playerId = playerId;
		pb.regionFlag = regionFlag;
		pb.friendId = fid;
		Network.Instance.SendTcpMessage (msg, pb);
	}

	public static void ReqFirstTimePlay(this Network net){
		com.solvenor.snake.network.SnakeMessage msg = new com.solvenor.snake.network.SnakeMessage ();
		msg.cmd = com.solvenor.snake.network.Cmd.CMD_FIRST_OPERATE_REQ;
		net.SendTcpMessage (msg, null);
	}

	public static void ReqBuyLife(this Network net){
		com.solvenor.snake.network.SnakeMessage msg = new com.solvenor.snake.network.SnakeMessage ();
		msg.cmd = com.solvenor.snake.network.Cmd.CMD_BUY_LIFE_REQ;
		net.SendTcpMessage (msg, null);
	}
	public static void ReqBuyVoice(this Network net){
		com.solvenor.snake.network.SnakeMessage msg = new com.solvenor.snake.network.SnakeMessage ();
		msg.cmd = com.solvenor.snake.network.Cmd.CMD_USER_BUY_VIOCE_REQ;
		net.SendTcpMessage (msg, null);
	}

	public static void ReqExitRoom(this Network net){
		com.solvenor.snake.network.SnakeMessage msg = new com.solvenor.snake.network.SnakeMessage ();
		msg.cmd = com.solvenor.snake.network.Cmd.CMD_EXIT_ROOM_REQ;
		net.SendTcpMessage (msg, null);
	}

	public static void ReqRegion(this Network net, string region){
		com.solvenor.snake.network.SnakeMessage msg = new com.solvenor.snake.network.SnakeMessage ();
		msg.cmd = com.solvenor.snake.network.Cmd.CMD_REGION_REQ;
		RegionRequest pb = new RegionRequest ();
		pb.regionFlag = region;
		Network.Instance.SendTcpMessage (msg, pb);
	}
}

/// <summary>
/// Skin requests that carry the skin id in a protobuf payload.
/// </summary>
public static class NetworkExSkin{
	public static void ReqPurchaseSkin(this Network net, int sid){
		com.solvenor.snake.network.SnakeMessage msg = new com.solvenor.snake.network.SnakeMessage ();
		msg.cmd = com.solvenor.snake.network.Cmd.CMD_PURCHASE_SKIN_REQ;
		PurchaseSkinRequest pb = new PurchaseSkinRequest ();
		pb.skinId = sid;
		net.SendTcpMessage (msg, pb);
	}
	public static void ReqSelectSkin(this Network net, int sid){
		com.solvenor.snake.network.SnakeMessage msg = new com.solvenor.snake.network.SnakeMessage ();
		msg.cmd = com.solvenor.snake.network.Cmd.CMD_SELECT_SKIN_REQ;
		SelectSkinRequest pb = new SelectSkinRequest ();
		pb.skinId = sid;
		net.SendTcpMessage (msg, pb);
	}
}

public static class NetworkExUser{
	public static void ReqVerifyUser(this Network net, string channel, string token){
		com.solvenor.snake.network.SnakeMessage msg = new com.solvenor.snake.network.SnakeMessage ();
		msg.cmd = com.solvenor.snake.network.Cmd.CMD_USER_VERIFY_REQ;
		UserVerifyRequest pb = new UserVerifyRequest ();
		pb.platform = channel;
		pb.token = token;
		Network.Instance.SendTcpMessage (msg, pb);
	}
}

public static class NetworkExguideClick{
	public static void ReqguideClick(this Network net, int sid){
		com.solvenor.snake.network.SnakeMessage msg = new com.solvenor.snake.network.SnakeMessage ();
		msg.cmd = com.solvenor.snake.network.Cmd.CMD_GUIDE_CLICK_REQ;
		GuideClickRequest pb = new GuideClickRequest ();
		pb.stepIndex = sid;
		net.SendTcpMessage (msg, pb);
	}
}
public static class NetworkExgunClick{
	public static void ReqgunClick(this Network net, int sid){
		com.solvenor.snake.network.SnakeMessage msg = new com.solvenor.snake.network.SnakeMessage ();
		msg.cmd = com.solvenor.snake.network.Cmd.CMD_GUIDE_CLICK_REQ;
		GuideClickRequest pb = new GuideClickRequest ();
		pb.stepIndex = sid;
		net.SendTcpMessage (msg, pb);
	}
}




/// <summary>
/// Marks a handler method for ScanListener: pbCmd picks the command, and pbType is the type Update
/// uses to deserialize message.data. Each method takes only one such attribute.
/// </summary>
[AttributeUsage(AttributeTargets.Method, Inherited = false, AllowMultiple = false)]
public class NetworkListenerAttribute : Attribute
{
	/// <summary>
	/// The only constructor overwrites this default.
	/// </summary>
	public com.solvenor.snake.network.Cmd pbCmd = com.solvenor.snake.network.Cmd.CMD_USER_VERIFY_REQ;
	public System.Type pbType;
	protected string description;
	public NetworkListenerAttribute(com.solvenor.snake.network.Cmd cmd, System.Type type, string desc)
	{
		this.pbCmd = cmd;
		this.description = desc;
		this.pbType = type;
	}
	
	public string Description
	{
		get
		{
			return this.description;
		}
	}
}
