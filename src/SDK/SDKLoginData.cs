namespace SDK
{
    /// <summary>
    /// sdk登陆返回的数据
    /// </summary>
    public class SDKLoginData
    {
        /// <summary>
        /// sdk平台
        /// </summary>
        public string platformName;

        /// <summary>
        /// sdk平台用户id
        /// </summary>
        public string userId;

        /// <summary>
        /// sdk验证用户的token
        /// </summary>
        public string accessToken;

        /// <summary>
        /// The simulated login passes an empty userId and an MD5 of the device ID as the token.
        /// </summary>
        public SDKLoginData(string cname, string uid, string token)
        {
            platformName = cname;
            userId = uid;
            accessToken = token;
        }
    }
}
