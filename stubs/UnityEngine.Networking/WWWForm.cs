// Stand-in for UnityEngine.WWWForm: only the members the scripts call, written for this project (url-encoded fields).
using System.Net;
using System.Text;

namespace UnityEngine
{
    public class WWWForm
    {
        readonly StringBuilder fields = new StringBuilder();

        public void AddField(string fieldName, string value)
        {
            if (fields.Length > 0) fields.Append('&');
            fields.Append(WebUtility.UrlEncode(fieldName)).Append('=').Append(WebUtility.UrlEncode(value));
        }

        internal byte[] data => Encoding.UTF8.GetBytes(fields.ToString());
    }
}
