/*
 * Provides two static helpers for the updater: one builds a WCF channel factory for the IhdOnline
 * service over basic HTTP, using the HdOnlineServiceUrl app setting, and the other appends
 * timestamped lines to a per-day log file under the application's log folder.
 */
using System;
using System.Windows.Forms;
using System.ServiceModel;
using System.Configuration;
using System.IO;
using IhdOnlineServices;

namespace HdOnlinUpdate
{
    class NetConnect
    {
        public static ChannelFactory<IhdOnline> GetWcf()
        {
            // If the HdOnlineServiceUrl key is absent, url is null and the Uri constructor below
            // throws, so callers need this call inside their try block.
            string url = ConfigurationManager.AppSettings["HdOnlineServiceUrl"];
            BasicHttpBinding binding = new BasicHttpBinding();
            EndpointAddress address = new EndpointAddress(new Uri(url));
            //设置传输报文最大为5M
            binding.MaxReceivedMessageSize = 5242880;
            //设置配置文件中同名节点的属性
            binding.ReaderQuotas.MaxDepth = 6553500;
            binding.ReaderQuotas.MaxStringContentLength = int.MaxValue;
            binding.ReaderQuotas.MaxArrayLength = 6553500;
            binding.ReaderQuotas.MaxBytesPerRead = 6553500;
            binding.ReaderQuotas.MaxNameTableCharCount = 6553500;
            // The factory is returned unopened; the caller owns it, creates channels from it and
            // must dispose it.
            return new ChannelFactory<IhdOnline>(binding, address);
        }
        /// <summary>
        /// 写入操作日志
        /// </summary>
        /// <param name="msg">操作内容</param>
        public static void WriteLog(string msg)
        {
            //获取本地 log 目录下的日志文件
            string logFile= Application.StartupPath + "\\log\\" + DateTime.Now.ToString("yyyyMMdd")+"_log.txt" ;
            // Each entry starts with a second-resolution timestamp followed by two tabs and a
            // space, then the message text.
            string header = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") +"\t\t ";
            msg = header + msg;
            // CreateDirectory does nothing when the folder already exists, so the log folder is
            // ensured on every call before the writer opens the day's file in append mode; the
            // yyyyMMdd name starts a new file each calendar day.
            Directory.CreateDirectory(Application.StartupPath + "\\log");
            StreamWriter sw = new StreamWriter(logFile, true);
            if (!System.IO.File.Exists(logFile))
            {
                File.Create(logFile);
            }
            //保存到本地文件
            sw.WriteLine(msg);
            sw.Close();
            sw.Dispose();
        }
    }
}
