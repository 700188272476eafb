/*
 * Client for a JSON-over-HTTP manufacturing service. It posts requests that allocate and use
 * serial numbers, MAC addresses and IMEIs, report calibration and test results, and query device
 * info and batches. Each call starts from InitParam, adds its own fields, posts the JSON to Url
 * plus an endpoint name, and most calls unwrap the reply through GetJson. Line, user and batch are
 * fixed at construction and are sent with every request. Transport exceptions from
 * HttpUtils.PostHttp are never caught here.
 */
using System;
using Newtonsoft.Json.Linq;
using System.Web.Security;
using RFIDReaderTool.Utils;
namespace RFIDReaderTool
{
    public class Helper_Service
    {
        

        /// <summary>
        /// Values passed as the type argument to useMAC and useIMEI.
        /// </summary>
        public static int PDA_MAC_TYPE_WIFI = 1;
        public static int PDA_MAC_TYPE_BT = 2;

        public static int READER_MAC_TYPE_ETH = 1;

        public static int IMEI_TYPE_IMEI = 1;
        public static int IMEI_TYPE_IMEI2 = 2;


        private string _Url;
        public string Url
        {
            get { return _Url; }
            set { _Url = value.TrimEnd('/') + "/"; }
        }

        private string _Key = "FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFF";
        public string Key
        {
            get { return _Key; }
            set { _Key = value; }
        }

        private string _UID;
        public string UID
        {
            get { return _UID; }
            set { _UID = value; }
        }

        private string _Line;
        private string _User;
        private string _Batch;

        /// <summary>
        /// 基础服务类构造函数
        /// </summary>
        /// <param name="url">服务接口地址字符串</param>
        public Helper_Service(string url)
        {
            this.Url = url;
            // The machine identifier is read once at construction and used as uid and in GenMID.
            _UID = RFIDReaderTool.Utils.SystemUtils.GetSN();
        }

        /// <summary>
        /// Use this constructor when requests must carry line, user and batch, and login needs the
        /// user as its account.
        /// </summary>
        public Helper_Service(string url, string line, string user, string batch)
        {
            this.Url = url;
            _UID = RFIDReaderTool.Utils.SystemUtils.GetSN();
            _Line = line;
            _User = user;
            _Batch = batch;
        }


        /// <summary>
        /// 对gc返回的json数据进行基本检查
        /// </summary>
        private object GetJson(string jsonString)
        {
            // Requires a numeric "result" field. If it is nonzero, the "desc" text is thrown as an
            // Exception. Otherwise the "data" token is returned, and callers cast it to JObject or
            // read arrays from it.
            JObject jo = JObject.Parse(jsonString);
            int result = (int)jo["result"];
            string desc = (string)jo["desc"];
            if (result != 0)
            {
                throw new Exception(desc);
            }
            return jo["data"];
        }

        /// <summary>
        /// 根据机器码和时间生成消息ID用以防重发
        /// </summary>
        private string GenMID()
        {
            DateTime dt = DateTime.Now;
            // The ID depends only on the machine and the current minute, so every request from one
            // machine within the same minute carries the same MD5 hex mid.
            string strMid = _UID + dt.ToString("yyyyMMddHHmm");
            return FormsAuthentication.HashPasswordForStoringInConfigFile(strMid, "MD5");
        }

        /// <summary>
        /// 初始化调用参数
        /// </summary>
        public JObject InitParam()
        {
            JObject obj = new JObject();
            obj["mid"] = GenMID();
            obj["uid"] = UID;
            // Line, user and batch are only sent when non-empty, so the single-argument
            // constructor produces requests with only mid and uid.
            if (!string.IsNullOrEmpty(_Line))
            {
                obj["line"] = _Line;
            }
            if (!string.IsNullOrEmpty(_User))
            {
                obj["user"] = _User;
            }
            if (!string.IsNullOrEmpty(_Batch))
            {
                obj["batch"] = _Batch;
            }
            return obj;
        }

        public void ITest()
        {
            string url = _Url + "ITest";

            JObject obj = InitParam();
            string res = HttpUtils.PostHttp(url, obj.ToString(), "application/json;charset=utf-8", 5000);

            // Its only result is an exception from GetJson when the service reports a nonzero
            // result.
            GetJson(res);
        }

        public string login(string pwd)
        {
            string url = _Url + "login";
            JObject obj = InitParam();
            // With the single-argument constructor _User is null, and account is sent as a JSON
            // null.
            obj["account"] = _User;
            obj["passwd"] = FormsAuthentication.HashPasswordForStoringInConfigFile(pwd, "MD5");
            // The post happens outside the try, so network errors throw and only service-level
            // errors become a "0" result.
            string res = HttpUtils.PostHttp(url, obj.ToString(), "application/json;charset=utf-8", 5000);
            try
            {
                JObject jo = (JObject)GetJson(res);
                // The result is coded as a string: "1" plus the display name on success, or "0"
                // plus the error text, for example "0bad password".
                return "1" + (string)jo["name"];
            }
            catch(Exception e)
            {
                return "0" + e.Message;
            }
        }

        /// <summary>
        /// 根据机器码生成license
        /// </summary>
        /// <param name="sn">机器码</param>
        /// <returns>license</returns>
        public string genAuth(string sn,string id)
        {
            string url = _Url + "genAuth";

            JObject obj = InitParam();
            // Only id is sent to the service, and the license is read from the reply data.
            obj["id"] = id;
            string res = HttpUtils.PostHttp(url, obj.ToString(), "application/json;charset=utf-8", 5000);

            JObject jo = (JObject)GetJson(res);
            string license = (string)jo["license"];
            return license;
        }


        public string genSN(string prefix)
        {
            string url = _Url + "genSN";

            JObject obj = InitParam();
            obj["prefix"] = prefix;
            string res = HttpUtils.PostHttp(url, obj.ToString(), "application/json;charset=utf-8", 5000);

            JObject jo = (JObject)GetJson(res);
            string sn = (string)jo["sn"];
            return sn;
        }

        public string genSNWithoutVerifyTotal(string prefix)
        {
            string url = _Url + "genSN";

            JObject obj = InitParam();
            obj["prefix"] = prefix;
            // Same endpoint as genSN, with an added withoutVerifyTotal flag set to true.
            obj["withoutVerifyTotal"] = true;
            string res = HttpUtils.PostHttp(url, obj.ToString(), "application/json;charset=utf-8", 5000);

            JObject jo = (JObject)GetJson(res);
            string sn = (string)jo["sn"];
            return sn;
        }


        public bool useSN(string sn)
        {
            string url = _Url + "useSN";

            JObject obj = InitParam();
            obj["sn"] = sn;
            string res = HttpUtils.PostHttp(url, obj.ToString(), "application/json;charset=utf-8", 5000);

            JObject jo = (JObject)GetJson(res);
            // Returns true only when no exception was thrown, and any service error is thrown from
            // GetJson.
            return true;
        }

        public bool checkSN(string sn)
        {
            string url = _Url + "useSN";

            JObject obj = InitParam();
            obj["sn"] = sn;
            string res = HttpUtils.PostHttp(url, obj.ToString(), "application/json;charset=utf-8", 5000);

            // Reads the raw reply instead of calling GetJson, so no exception is thrown for a
            // nonzero result. Results 0 and 7 both count as success, and every other code returns
            // false.
            JObject jo = JObject.Parse(res);
            int result = (int)jo["result"];
            string desc = (string)jo["desc"];

            if (result == 0 || result == 7)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public JObject getDeviceInfo(string sn)
        {
            string url = _Url + "queryDeviceInfo";

            JObject obj = InitParam();
            obj["sn"] = sn;
            string res = HttpUtils.PostHttp(url, obj.ToString(), "application/json;charset=utf-8", 5000);

            JObject jo = (JObject)GetJson(res);
            // Returns the "info" object from inside the reply data.
            return (JObject)jo["info"];
        }

        public string useMAC(string sn,int type)
        {
            string url = _Url + "useMAC";

            JObject obj = InitParam();
            obj["sn"] = sn;
            // type is one of the PDA_MAC_TYPE_* or READER_MAC_TYPE_ETH constants.
            obj["type"] = type;
            string res = HttpUtils.PostHttp(url, obj.ToString(), "application/json;charset=utf-8", 5000);

            JObject jo = (JObject)GetJson(res);
            string mac = (string)jo["mac"];
            return mac;
        }

        public string useIMEI(string sn,int type)
        {
            string url = _Url + "useIMEI";

            JObject obj = InitParam();
            obj["sn"] = sn;
            // type is one of the IMEI_TYPE_* constants.
            obj["type"] = type;
            string res = HttpUtils.PostHttp(url, obj.ToString(), "application/json;charset=utf-8", 5000);

            JObject jo = (JObject)GetJson(res);
            string imei = (string)jo["imei"];
            return imei;
        }

        public bool reportCalibrateResult(string sn,JObject result)
        {
            string url = _Url + "reportCalibrateResult";

            JObject obj = InitParam();
            obj["sn"] = sn;
            // The result object is placed into the request as a nested JSON object.
            obj["result"] = result;
            string res = HttpUtils.PostHttp(url, obj.ToString(), "application/json;charset=utf-8", 5000);

            JObject jo = (JObject)GetJson(res);
            return true;
        }

        public bool reportTestResult(string sn, JObject result)
        {
            string url = _Url + "reportTestResult";

            JObject obj = InitParam();
            obj["sn"] = sn;
            obj["result"] = result;
            string res = HttpUtils.PostHttp(url, obj.ToString(), "application/json;charset=utf-8", 5000);

            JObject jo = (JObject)GetJson(res);
            return true;
        }

        public bool reportCustomInfo(string sn,string custom)
        {
            string url = _Url + "customInfo";

            JObject obj = InitParam();
            obj["sn"] = sn;
            obj["custom"] = custom;
            string res = HttpUtils.PostHttp(url, obj.ToString(), "application/json;charset=utf-8", 5000);
            // Service errors turn into false here, but network exceptions from PostHttp still
            // propagate to the caller.
            try
            {
                JObject jo = (JObject)GetJson(res);
            }
            catch
            {
                return false;
            }
            return true;


        }

        public bool directOutcoming(string sn,string order)
        {
            string url = _Url + "directOutcoming";

            JObject obj = InitParam();
            obj["sn"] = sn;
            obj["order"] = order;
            string res = HttpUtils.PostHttp(url, obj.ToString(), "application/json;charset=utf-8", 5000);

            // Same pattern: a nonzero result gives false, and transport failures throw.
            try
            {
                JObject jo = (JObject)GetJson(res);
            }
            catch
            {
                return false;
            }
            return true;
        }

    
        public JArray queryNeedManufactureBatchs()
        {
            string url = _Url + "queryNeedManufactureBatchs";

            JObject obj = InitParam();
            string res = HttpUtils.PostHttp(url, obj.ToString(), "application/json;charset=utf-8", 5000);

            JObject jo = (JObject)GetJson(res);
            // Reads the "batchs" array from the reply data.
            return (JArray)jo["batchs"];
        }

      
    }
}
