/*
 * Runs the updater. It reads an app id, a type id, the target program's path and a show-info flag
 * from the command line, then asks the IhdOnline service whether an update exists. After two user
 * confirmations it kills running copies of the target program and opens Form1 with the download
 * details the service returned. No-update replies, declined prompts and caught errors end the
 * process with Environment.Exit(0).
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.ServiceModel;
using IhdOnlineServices;

namespace HdOnlinUpdate
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            string AppUid;
            int TypeId;
            string AppCurVersion,EditionDownUrl,EditionInfo, EditionUpType, UpdateAppPath, EditionExtra ;
            bool showUpInfo=false;
            // Any count other than exactly four arguments falls back to an empty id, type 0 and an
            // empty path, and the service is still queried; showUpInfo stays false, so a no-update
            // reply closes silently.
            if (args == null || args.Length!=4)
            {
                AppUid="";
                TypeId=0;
                UpdateAppPath="";
            }
            else
            {
                AppUid = args[0];
                // These conversions run before the try block, so a non-numeric type id or a flag
                // other than true/false throws without showing the error dialog.
                TypeId = Convert.ToInt32(args[1]);
                UpdateAppPath=args[2];
                showUpInfo = Convert.ToBoolean(args[3]);
                // Removes double quotes from the path so that the file name can be extracted from
                // it below.
                UpdateAppPath = UpdateAppPath.Replace("\"", "");
            }
            try
            {
                using (ChannelFactory<IhdOnline> factory = NetConnect.GetWcf())
                {
                    IhdOnline ws = factory.CreateChannel();
                    //检查更新
                    bool val;
                    string ads;
                    using (OperationContextScope scope = new OperationContextScope(ws as IClientChannel))
                    {
                       // A false result with an empty EditionInfo means no update is needed; a
                       // false result with text in EditionInfo is shown as an error message from
                       // the service.
                       val=ws.CheckUpdate(TypeId, AppUid,  out EditionDownUrl, out EditionUpType, out AppCurVersion, out ads, out EditionInfo, out EditionExtra);

                       if (!val)
                       {
                           if (string.IsNullOrEmpty(EditionInfo))
                           {
                               
                               if( showUpInfo) MessageBox.Show("已是最新版,不需要升级!", "升级提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                               Environment.Exit(0);
                           }
                           else
                           {
                               MessageBox.Show(EditionInfo, "升级提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                               Environment.Exit(0);
                           }
                       }
                       // Answering No to either of the two prompts exits before any process is
                       // touched.
                       if (MessageBox.Show("发现新版本,是否更新?", "升级提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                           Environment.Exit(0);
                       if (MessageBox.Show("更新软件将关闭主程序,是否继续?", "升级提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                           Environment.Exit(0);
                       //主进程关闭:
                       Process[] myProcesses = Process.GetProcesses();
                       foreach (Process myProcess in myProcesses)
                       {
                           try
                           {
                               string ProcessName = myProcess.ProcessName.ToLower().Trim();
                               // Lower-cased process names are compared with the target file name
                               // without its extension, so a path ending in Main.exe matches a
                               // process named main; exceptions from processes that can't be read
                               // or killed are swallowed, so the loop continues.
                               if (ProcessName == Path.GetFileNameWithoutExtension(UpdateAppPath).ToLower()) myProcess.Kill();
                           }
                           catch
                           {  }
                       }
                       //启动下载更新程序
                        Application.EnableVisualStyles();
                        Application.SetCompatibleTextRenderingDefault(false);
                        // Application.Run blocks until Form1 closes, so the operation scope and
                        // the factory stay open for the form's lifetime and are disposed only
                        // afterwards.
                        Application.Run(new Form1(EditionDownUrl, EditionUpType, AppCurVersion, ads, EditionExtra, UpdateAppPath));
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception from the service call, the process loop or the form is shown as a
                // message, and then the updater exits.
                MessageBox.Show(ex.Message, "升级提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Environment.Exit(0);
            }
            
        }
    }
}
