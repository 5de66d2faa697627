using System;
using System.Reflection;
using System.Text;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using LitJson;

using Proto = com.solvenor.snake.network;

//Coroutine的方式访问WWW
namespace Net.Http
{
	/// <summary>
	/// 用于处理网络请求
	/// </summary>
    public class HttpClient : MonoBehaviour
    {
		//类作为容器
	    private class HttpContext
	    {
		    public HttpCallback callback;
			public Type respType;

			public HttpContext(HttpCallback cb, Type type)
			{
				this.callback = cb;
				this.respType = type;
			}
		}

		//方便异步的时候取出对应的callback
        Dictionary<string, HttpContext> contextMap = new Dictionary<string, HttpContext>();

        /// <summary>
        /// post方式访问
        /// </summary>
        /// <param name="url"></param>
        /// <param name="args"></param>
        /// <param name="callback"></param>
        /// <param name="respType">表示从Http请求返回的数据模型(相当与要从响应中创建怎样的模型)</param>
        public void SendPostRequest(string url, Dictionary<string, string> args, HttpCallback callback, Type respType)
        {  
	        //添加到容器中
	        contextMap.Add(url, new HttpContext(callback, respType));

	        LogUtility.Log("reqUrl :" + url);
			//发送请求
			StartCoroutine(HttpPostWWWCoroutine(url, args));
		}

        /// <summary>
        /// get方式访问
        /// </summary>
        /// <param name="url"></param>
        /// <param name="args"></param>
        /// <param name="callback"></param>
        /// <param name="respType">表示从Http请求返回的数据模型(相当与要从响应中创建怎样的模型)</param>
        public void SendGetRequest(string url, Dictionary<string, string> args, HttpCallback callback, Type respType)
        {
            // The query string is part of the key, so two GETs to one path with different
            // arguments can be pending together, while an identical pending one makes the Add
            // below throw.
            string argsContent = GetRequestContent(args);
            string reqUrl = url;
            if (!string.IsNullOrEmpty(argsContent))
            {
                reqUrl = url + "?" + argsContent;
            }

			//保存context
			contextMap.Add(reqUrl, new HttpContext(callback, respType));

			LogUtility.Log("reqUrl :" + reqUrl);
			StartCoroutine(HttpGetWWWCoroutine(reqUrl));
        }

        //发送Post请求
        IEnumerator HttpPostWWWCoroutine(string reqUrl, Dictionary<string, string> args)
        {
            WWWForm form = new WWWForm();

			// args must not be null here; each pair becomes a form field.
			foreach (KeyValuePair<string, string> kvp in args)
            {
                form.AddField(kvp.Key, kvp.Value);
            }

			WWW www = new WWW(reqUrl, form);

			yield return www;

			if (string.IsNullOrEmpty(www.error))
			{
				LogUtility.Log("www.text :" + www.text);
				if (contextMap.ContainsKey(www.url))
				{
					HttpContext context = contextMap[www.url];
					//先移出容器, 响应无法解析时同一url也可以再次请求
					contextMap.Remove(www.url);
					//创建响应模型
					HttpResponse response = CreateResponseInstance(context.respType);
					JsonData json = JsonMapper.ToObject(www.text);
					//解析响应(解析失败时不报成功)
					if (!response.ParseFromJson(json) && response.errorCode == HttpResultCode.Success)
					{
						// Reached when parsing failed after the error field already read success,
						// so the caller never sees a failed parse reported as success.
						response.errorCode = HttpResultCode.SystemError;
					}
					context.callback(response);
				}
			}
			else
			{
				LogUtility.Log("www.error :" + www.error);
				//失败的请求也移出容器, 同一url可以再次请求
				contextMap.Remove(www.url);
			}
			// Dispose runs on both paths, after the callback has used the text.
			www.Dispose();
			
			yield return null;
        }

        //发送Get请求
        IEnumerator HttpGetWWWCoroutine(string reqUrl)
        {
			//创建WWW实例
            WWW www = new WWW(reqUrl);

            yield return www;

            if (!string.IsNullOrEmpty(www.error))
            {
                LogUtility.Log("www.error :" + www.error);
                //失败的请求也移出容器, 同一url可以再次请求
                contextMap.Remove(www.url);
            }
            else if (contextMap.ContainsKey(www.url))
            {
                HttpContext context = contextMap[www.url];
                //先移出容器, 响应无法解析时同一url也可以再次请求
                contextMap.Remove(www.url);
                //创建响应模型
                HttpResponse response = CreateResponseInstance(context.respType);
                LogUtility.Log("www.text :" + www.text);
                JsonData json = JsonMapper.ToObject(www.text);
                //解析响应(解析失败时不报成功)
                if (!response.ParseFromJson(json) && response.errorCode == HttpResultCode.Success)
                {
                    response.errorCode = HttpResultCode.SystemError;
                }
				context.callback(response);
            }
            www.Dispose();

            yield return null;
        }

        //创建请求内容
        string GetRequestContent(Dictionary<string, string> args)
        {
	        // Null args give null and an empty dictionary gives an empty string; either way
	        // SendGetRequest adds no question mark.
	        if (null != args)
	        {
	            StringBuilder builder = new StringBuilder();
	            foreach (KeyValuePair<string, string> kvp in args)
	            {
	                // Only values are escaped; keys are used as given. Each pair ends with an
	                // ampersand, trimmed below: a=1 and b=2 give a=1&b=2.
	                builder.AppendFormat(kvp.Key + "=" + UnityEngine.WWW.EscapeURL(kvp.Value) + "&");
	            }
	            if (builder.Length > 0)
	            {
	                builder.Remove(builder.Length - 1, 1);
	            }
	            return builder.ToString();
	        }
	        return null;
        }

        HttpResponse CreateResponseInstance(Type respType)
        {
            if (null != respType)
            {                
				// The first public constructor is invoked with no arguments, so it must take none,
				// and the type must derive from HttpResponse for the cast to succeed.
				ConstructorInfo[] cons = respType.GetConstructors();
				HttpResponse result = (HttpResponse)cons[0].Invoke(null);
                return result;
            }
            else
            {
                // A null type falls back to the base HttpResponse, which still parses the common
                // fields.
                LogUtility.Log("RequestState null respType : " + respType);
                return new HttpResponse();
            }
        }        
    }   
}
