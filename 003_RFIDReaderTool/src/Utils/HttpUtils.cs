/*
 * Sends blocking HTTP POST and GET requests through HttpWebRequest and returns the whole response
 * body as a string. The shorter PostHttp overloads fill in a form-encoded content type, then a
 * null body, and pass on to the full overload. Every call takes a timeout in milliseconds, 5000 by
 * default.
 */
using System.IO;
using System.Net;
using System.Text;

namespace RFIDReaderTool.Utils{
    public class HttpUtils{
        public static string PostHttp(string url, string body, string contentType, int timeOut = 5000){
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.ContentType = contentType;
            request.Method = "POST";
            request.Timeout = timeOut;
            // A null or empty body writes no request stream and sets no ContentLength, so the
            // url-only overload posts an empty request.
            if(!string.IsNullOrEmpty(body)) {
                byte[] bytesToPost = Encoding.UTF8.GetBytes(body);
                request.ContentLength = bytesToPost.Length;
                request.GetRequestStream().Write(bytesToPost, 0, bytesToPost.Length);
            }
            // GetResponse throws WebException on a timeout or an error status such as 404, so
            // callers get an exception instead of an error body.
            HttpWebResponse response = (HttpWebResponse)request.GetResponse();
            StreamReader reader = new StreamReader(response.GetResponseStream());
            string result = reader.ReadToEnd();

            response.Close();
            reader.Close();

            request.Abort();
            response.Close();
            return result;
        }
        public static string PostHttp(string url, string body, int timeOut = 5000){
            return PostHttp(url, body, "application/x-www-form-urlencoded;charset=utf-8", timeOut);
        }

        public static string PostHttp(string url, int timeOut = 5000) { 
            return PostHttp(url, null, timeOut);
        }

        public static string GetHttp(string url, string query, int timeOut = 5000)
        {
            string quries = "";
            if (query != null)
            {
                // The query is appended after "?" exactly as given, so it must already be encoded;
                // a url ending in "/a" with query "x=1" requests ".../a?x=1".
                quries += "?" + query;
            }

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url + quries);
            request.ContentType = "application/json";
            request.Method = "GET";
            request.Timeout = timeOut;
            HttpWebResponse response = (HttpWebResponse)request.GetResponse();
            StreamReader reader = new StreamReader(response.GetResponseStream());
            string result = reader.ReadToEnd();

            response.Close();
            reader.Close();

            return result;
        }
    }
}
