/*
 * Reads the local version from version.cfg. Run reports that version with an ID from the native
 * get_uuid call as a form POST. IsVersionOld compares the local version with a version text
 * downloaded over HTTP. Run and DownLoadServerVersion swallow every exception, Run silently and
 * the download by returning "0.0", so a missing network or native library never reaches the
 * caller. The two PostDataToUrl overloads encode the data and carry out the HTTP round trip.
 */
using System;
using System.Net;
using System.IO;
using System.Text;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using System.Runtime.InteropServices;
namespace MovieEditor2005
{
    class VersionDetector
    {
        /// <summary>
        /// User-Agent header of every POST sent by PostDataToUrl.
        /// </summary>
        private const string sUserAgent = "Mozilla/4.0 (compatible; MSIE 7.0; Windows NT 5.2; .NET CLR 1.1.4322; .NET CLR 2.0.50727)";
        private const string sContentType = "application/x-www-form-urlencoded";
        private const string sRequestEncoding = "ascii";
        private const string sResponseEncoding = "gb2312";
        /// <summary>
        /// Native export with the cdecl calling convention that writes a string into the caller's
        /// buffer of the given size; Run ignores its return value.
        /// </summary>
        [DllImportAttribute("uuid.dll", EntryPoint = "get_uuid",
                CallingConvention = CallingConvention.Cdecl)]
        public static extern int get_uuid(StringBuilder buf, int size);

        public static string LoadVersion()
        {
            string sVersionCFGFile = EditorLayer.m_StartupPath + "\\version.cfg";
            StringBuilder sb = new StringBuilder(250);
            // Passes section Version, key version and default "0.0" to FileHelper.ReadIniFile,
            // with a 250-character buffer.
            FileHelper.ReadIniFile("Version", "version", "0.0", sb, 250, sVersionCFGFile);
            return sb.ToString();
        }

        public static void Run()
        {
            try
            {
                string ClientVersion = LoadVersion();
                string UUID = "";

                StringBuilder sb = new StringBuilder(64);
                get_uuid(sb, 64);
                UUID = sb.ToString();

                // Builds the form body, for example Version=1.2&UUID= followed by the returned ID.
                string param = string.Format("Version={0}&UUID={1}", ClientVersion, UUID);

                // The response text is discarded, and any failure, including one from get_uuid,
                // ends in the empty catch.
                PostDataToUrl(param, "http://report.example/report/MovieEditor/Active");
            }
            catch 
            {
            }
        }

        public static string DownLoadServerVersion()
        {
            
            try
            {
                WebClient Client = new WebClient();
                // The downloaded text is returned as is, so it must be a bare dot-separated
                // version for IsVersionOld to parse it.
                Client.Encoding = Encoding.UTF8;
                const string url = "http://update.example/movieeditor/version.txt";
                string ReturnStr = Client.DownloadString(url);

                return ReturnStr;
            }
            catch
            {
            }
            // Fallback on any failure. Against a client version such as 1.2, 0.0 makes
            // IsVersionOld return false, so no update is reported when offline.
            return "0.0";
        }

        /// <summary>
        /// Compares dot-separated parts as integers from the left, padding the shorter list with
        /// "0". It returns true at the first part where the client is smaller and false at the
        /// first where it is larger. Example: 1.2 against 1.10 gives 2 &lt; 10, so true; 1.2
        /// against 1.2.1 gives 0 &lt; 1, so true; 2.0 against 1.5 gives false.
        /// </summary>
        public static bool IsVersionOld(out string strClientVersion, out string strServerVersion)
        {
            strClientVersion = LoadVersion();
            strServerVersion = DownLoadServerVersion();
            string[] splitClient = strClientVersion.Split(new char[] { '.' });
            string[] splitServer = strServerVersion.Split(new char[]{'.'});

            int iClientLen = splitClient.Length;
            int iServerLen = splitServer.Length;

            for (int i = 0; i < iClientLen || i < iServerLen; ++i)
            {
                string strClient = "0";
                string strServer = "0";
                if (i < iClientLen)
                {
                    strClient = splitClient[i];
                }
                if (i < iServerLen)
                {
                    strServer = splitServer[i];
                }
                try
                {
                    int iClient = int.Parse(strClient);
                    int iServer = int.Parse(strServer);
                    if (iClient < iServer)
                    {
                        return true;
                    }
                    if (iClient > iServer)
                    {
                        return false;
                    }
                }
                catch
                {
                    // A part that is not an integer, such as 2b, stops the comparison with false.
                    return false;
                }
            }
            
            // All parts equal, for example 1.2 against 1.2.0, means the client is not old.
            return false;
        }

        private static string PostDataToUrl(string data, string url)
        {
            // Encoding.Default is also the encoding the response is read with.
            System.Text.Encoding encoding = System.Text.Encoding.Default;
            byte[] postBytes = encoding.GetBytes(data);
            return PostDataToUrl(postBytes, url);
        }

        private static string PostDataToUrl(byte[] data, string url)
        {
            // 准备请求...
            WebRequest webReq = WebRequest.Create(url);

            // 从 URL 处理请求的真实类是 HttpWebRequest
            HttpWebRequest httpReq = webReq as HttpWebRequest;
            // A URL whose scheme doesn't produce an HttpWebRequest, such as file:, throws here.
            if (null == httpReq)
                throw new ApplicationException(string.Format("Invalid url string: {0}", url));

            httpReq.UserAgent = sUserAgent;
            httpReq.ContentType = sContentType;
            httpReq.Method = "POST";
            // ContentLength must be set before GetRequestStream opens the body.
            httpReq.ContentLength = data.Length;

            // 发送 POST 数据
            Stream stmReq = httpReq.GetRequestStream();
            stmReq.Write(data, 0, data.Length);
            // The request stream is closed to finish the body before GetResponse is called.
            stmReq.Close();

            //创建网络请求的回应对象
            Stream respStm;
            try
            {
                respStm = httpReq.GetResponse().GetResponseStream();
            }
            catch (Exception ex)
            {
                // Failures are written to the console and thrown again, and Run swallows them.
                Console.WriteLine(string.Format("POST操作发生异常：{0}", ex.Message));
                throw ex;
            }

            //回读对象的响应流
            string respString = string.Empty;
            using (StreamReader respStmReader = new StreamReader(respStm, Encoding.Default))
            {
                respString = respStmReader.ReadToEnd();
            }

            respStm.Close();

            // 返回响应字符串
            return respString;
        }
    }
}
