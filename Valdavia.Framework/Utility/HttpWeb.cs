using System;
using System.IO;
using System.Net;
using System.Text;

namespace Valdavia.Framework.Utility
{
    /// <summary>
    /// HTTP 请求。Requests go through WebRequest, so the default (environment) proxy applies; a
    /// response is decoded with the charset it names, UTF-8 when it names none.
    /// </summary>
    public static class HttpWeb
    {
        private const int TimeoutMs = 15000;

        /// <summary>
        /// GET：the response body of url.
        /// </summary>
        public static string GetMessage(string url)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "GET";
            request.Timeout = TimeoutMs;
            return ReadResponse(request);
        }

        /// <summary>
        /// 表单 POST：sends param (name=value&amp;...) to url; the answer is read and dropped.
        /// </summary>
        public static void PostRecordMessage(string url, string param)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "POST";
            request.Timeout = TimeoutMs;
            request.ContentType = "application/x-www-form-urlencoded";
            byte[] body = Encoding.UTF8.GetBytes(param ?? "");
            request.ContentLength = body.Length;
            using (Stream stream = request.GetRequestStream())
            {
                stream.Write(body, 0, body.Length);
            }
            ReadResponse(request);
        }

        /// <summary>
        /// 请求服务器：a plain request of url; its answer.
        /// </summary>
        public static string RequestServer(string url)
        {
            WebRequest request = WebRequest.Create(url);
            request.Timeout = TimeoutMs;
            return ReadResponse(request);
        }

        public static string HtmlDecode(string text)
        {
            return WebUtility.HtmlDecode(text);
        }

        private static string ReadResponse(WebRequest request)
        {
            using (WebResponse response = request.GetResponse())
            using (Stream stream = response.GetResponseStream())
            using (MemoryStream buffer = new MemoryStream())
            {
                stream.CopyTo(buffer);
                return GetEncoding(response).GetString(buffer.ToArray());
            }
        }

        private static Encoding GetEncoding(WebResponse response)
        {
            HttpWebResponse http = response as HttpWebResponse;
            string charset = http != null ? http.CharacterSet : null;
            if (string.IsNullOrEmpty(charset) || http.ContentType == null || http.ContentType.IndexOf("charset", StringComparison.OrdinalIgnoreCase) < 0)
            {
                return Encoding.UTF8;
            }
            try
            {
                return Encoding.GetEncoding(charset.Trim('"', ' '));
            }
            catch (ArgumentException)
            {
                return Encoding.UTF8;
            }
        }
    }
}
