// 替身（stand-in）：代替无法获得的在线升级服务器。
// 在 127.0.0.1 上用 ServiceHost 和 BasicHttpBinding 提供 IhdOnline，并以 HTTP 提供 packages 下的升级包；
// 回答由同目录的 editions.xml 算出。
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.ServiceModel;
using System.Xml.Linq;
using IhdOnlineServices;

namespace UpdateServer
{
    #region hdOnline
    /// <summary>
    /// 按 editions.xml 检查更新
    /// </summary>
    public class hdOnline : IhdOnline
    {
        public bool CheckUpdate(int TypeId, string AppUid, out string EditionDownUrl, out string EditionUpType, out string AppCurVersion, out string ads, out string EditionInfo, out string EditionExtra)
        {
            EditionDownUrl = EditionUpType = AppCurVersion = ads = EditionInfo = EditionExtra = "";
            XElement data = XElement.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "editions.xml"));
            XElement edition = data.Elements("edition").FirstOrDefault(e => (int)e.Attribute("TypeId") == TypeId);
            XElement app = data.Elements("app").FirstOrDefault(a => (string)a.Attribute("AppUid") == AppUid && (int)a.Attribute("TypeId") == TypeId);
            if (edition == null || app == null)
            {
                EditionInfo = edition == null ? "未知的软件类型,无法升级!" : "未登记的软件,无法升级!";
                return false;
            }
            AppCurVersion = (string)edition.Attribute("Version");
            if (new Version((string)app.Attribute("Version")) >= new Version(AppCurVersion))
                return false;
            EditionDownUrl = Program.PackageUrl + (string)edition.Attribute("Package");
            EditionUpType = (string)edition.Attribute("UpType");
            ads = (string)edition.Attribute("Ads");
            EditionExtra = (string)edition.Attribute("Extra");
            return true;
        }
    }
    #endregion

    #region Program
    static class Program
    {
        /// <summary>
        /// 升级服务地址
        /// </summary>
        public const string ServiceUrl = "http://127.0.0.1:8001/HdOnlineUpdateServices/hdUpdate";

        /// <summary>
        /// 升级包下载地址
        /// </summary>
        public const string PackageUrl = "http://127.0.0.1:8001/packages/";

        static void Main()
        {
            using (ServiceHost host = new ServiceHost(typeof(hdOnline), new Uri(ServiceUrl)))
            {
                host.AddServiceEndpoint(typeof(IhdOnline), new BasicHttpBinding { HostNameComparisonMode = HostNameComparisonMode.Exact }, "");
                host.Open();
                HttpListener listener = new HttpListener();
                listener.Prefixes.Add(PackageUrl);
                listener.Start();
                Console.WriteLine("升级服务: " + ServiceUrl + "\n升级包: " + PackageUrl);
                while (true)
                {
                    HttpListenerContext context = listener.GetContext();
                    string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "packages", Path.GetFileName(context.Request.Url.LocalPath));
                    if (File.Exists(file))
                    {
                        byte[] bytes = File.ReadAllBytes(file);
                        context.Response.ContentLength64 = bytes.Length;
                        context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    }
                    else
                        context.Response.StatusCode = 404;
                    context.Response.Close();
                }
            }
        }
    }
    #endregion
}
