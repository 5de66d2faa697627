/*
 * Base reply model: reads the error code and message, then optional version fields from the data
 * object, returning false on any read failure; subclasses override ParseFromJson for their own
 * data.
 */
using System;
using LitJson;

namespace Net.Http
{    
    /// <summary>
    /// http响应结果的数据模型
    /// </summary>
	public class HttpResponse
	{
		/// <summary>
		/// Starts as SystemError, so a reply whose error field cannot be read still reports
		/// failure.
		/// </summary>
		public HttpResultCode errorCode = HttpResultCode.SystemError;
		public string errorMsg;
		public string downloadUrl;
		public string newVersion;
		public int force;

	    public HttpResponse()
	    {
	    }

        /// <summary>
        /// http请求的访问结果解析(子类重写如何解析自己的json数据)
        /// </summary>
        /// <param name="json"></param>
		public virtual bool ParseFromJson(JsonData json)
		{
			try
			{
				errorCode = (HttpResultCode)(int.Parse(json["error"].ToString()));
				errorMsg = json["msg"].ToString();
			
				var data = json["data"];
				// The version fields are optional: a response with none of them keeps them unset.
				if (data.ContainsKey("download_url"))
				{
					downloadUrl = data["download_url"].ToString();
				}
				if (data.ContainsKey("new_version"))
				{
					newVersion = data["new_version"].ToString();
				}
				
				if (data.ContainsKey("force") && data["force"] != null)
				{
					// For example, data holding only force 1 sets force to 1 and leaves
					// downloadUrl and newVersion null.
					force = int.Parse(data["force"].ToString());
				}
			}
			catch (Exception e)
			{
				LogUtility.LogError("QualityResponse: Json parse error!" + e.Message);
				return false;
			}
			return true;
		}
	}
}
