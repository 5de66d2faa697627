using System.Security.Cryptography;
using System.Text;

namespace Base
{
    public class StringUtility
    {
        /// <summary>
        /// The MD5 of the UTF-8 bytes, as 32 lower-case hex digits.
        /// </summary>
        public static string GetMd5Value(string value)
        {
            byte[] hash = MD5.HashData(Encoding.UTF8.GetBytes(value ?? string.Empty));
            StringBuilder builder = new StringBuilder();
            foreach (byte b in hash)
            {
                builder.Append(b.ToString("x2"));
            }
            return builder.ToString();
        }
    }
}
