/*
 * Sets the frame rate on start, reports logout on quit, and turns invite data from a JSON string
 * or an iOS URL into a JoinFriendRoom call; any parsing failure is logged and no room is joined.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

using Base;
using DataEye;
using LitJson;

public class Game : SingletonMonoBehavior<Game>
{
	private int targetFrame = 40;
	
	void Start ()
	{
		Application.targetFrameRate = targetFrame;
		ExceptionUtility.HandledException();
	}
	
	public void OnApplicationQuit()
	{
		SingletonMonoBehavior<DataEyeManager>.Instance.SendAccountLogout();
	}
	
	//接收从微信平台返回的json
	void onOpenFromUri(string json)
	{
		LogUtility.Log("onLoginSuccess  --- json :" + json);
		try
		{
			JsonData obj = JsonMapper.ToObject(json);
			// Parsing the ToString form accepts the id whether the JSON holds it as a number or a
			// string; the port is read the same way.
			long playerId = long.Parse(obj["player_id"].ToString());
			string serverIp = (string)obj["server_ip"];
			int serverPort = int.Parse(obj["server_port"].ToString());
			SingletonMonoBehavior<UserManager>.Instance.JoinFriendRoom(playerId, serverIp, serverPort);
			LogUtility.Log("onOpenFromUri  playerId :" + playerId + " serverIp : " + serverIp + " serverPort : " + serverPort);
		}
		catch (Exception e)
		{
			LogUtility.Log("onOpenFromUri  Exception :" + e.ToString());
		}
	}

	//ios接收uri回调
	void OniOSOpenFromUri(string url)
	{
		LogUtility.Log("OniOSOpenFromUri " + url);
		
		try
		{
			//url的格式为 ...?from=singlemessage&isappinstalled=1&player_id=xxx&server_ip=xxx&server_port=xxx
			//需要分割出"?"之后的字符 这样分割出来的为 from=singlemessage&isappinstalled=1&player_id=xxx...
			int pos = url.IndexOf("?");
			// With no question mark IndexOf gave -1, so Substring(0) treats the whole URL as the
			// query.
			string queryString = url.Substring(pos + 1);
			LogUtility.Log("OniOSOpenFromUri  queryString :" + queryString);
			//进一步分割为 from   singlemessage  isappinstalled  1  player_id xxx ...
			string[] info = queryString.Split(new string[]{"&"}, StringSplitOptions.RemoveEmptyEntries);
			Dictionary<string, string> values = new Dictionary<string, string>();
			for (int i = 0; i < info.Length; ++i)
			{
				// A pair without a value leaves one element and the read of index 1 throws; a
				// repeated key makes Add throw; both end in the catch.
				string[] queryInfo = info[i].Split(new string[]{"="}, StringSplitOptions.RemoveEmptyEntries);
				values.Add(queryInfo[0], queryInfo[1]);
			}
			
			// Values are used as split, without URL decoding; for example player_id=7 and
			// server_port=9000 give 7 and 9000.
			long playerId = long.Parse(values["player_id"].ToString());
			string serverIp = values["server_ip"];
			int serverPort = int.Parse(values["server_port"].ToString());
			SingletonMonoBehavior<UserManager>.Instance.JoinFriendRoom(playerId, serverIp, serverPort);
			LogUtility.Log("OniOSOpenFromUri  playerId :" + playerId + " serverIp : " + serverIp + " serverPort : " + serverPort);
		}
        catch (Exception e)
		{
			LogUtility.LogError("OniOSOpenFromUri  Exception :" + e.ToString());
		}
	}
}
