/*
 * Downloads an update package, installs it next to the main program and starts that program again.
 * Form1_Load starts an asynchronous WebClient download into the temp folder, progress events drive
 * progressBar1, and the completion handler either unpacks a zip over the main program's folder or
 * copies the single file over the main program, then starts it and closes the form. Any failure
 * along the way is written to the log and shown in lblState, and the form stays open.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Windows.Forms;

namespace HdOnlinUpdate
{
    #region Form1
    /// <summary>
    /// 下载并安装新版本
    /// </summary>
    public partial class Form1 : Form
    {
        /// <summary>
        /// Values from the constructor; the load and completion handlers read them later, so they
        /// must be set before the form is shown.
        /// </summary>
        private string _editionDownUrl;
        private string _editionUpType;
        private string _updateAppPath;
        /// <summary>
        /// Local path of the downloaded package, set in Form1_Load and read again in the completion
        /// handler.
        /// </summary>
        private string _downFile;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="EditionDownUrl">新版本下载地址</param>
        /// <param name="EditionUpType">升级包类型,zip为压缩包</param>
        /// <param name="AppCurVersion">新版本号</param>
        /// <param name="ads">广告内容</param>
        /// <param name="EditionExtra">版本附加说明</param>
        /// <param name="UpdateAppPath">主程序路径</param>
        public Form1(string EditionDownUrl, string EditionUpType, string AppCurVersion, string ads, string EditionExtra, string UpdateAppPath)
        {
            InitializeComponent();
            _editionDownUrl = EditionDownUrl;
            _editionUpType = EditionUpType;
            _updateAppPath = UpdateAppPath;
            lblVersion.Text = "新版本: " + AppCurVersion;
            lblAds.Text = ads;
            lblExtra.Text = EditionExtra;
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            Uri url = new Uri(_editionDownUrl);
            // The temp file takes the last segment of the URL path, so a URL ending in
            // packages/hd_2.0.0.zip is saved as hd_2.0.0.zip in the temp folder.
            _downFile = Path.Combine(Path.GetTempPath(), Path.GetFileName(url.LocalPath));
            NetConnect.WriteLog("开始下载: " + _editionDownUrl);
            WebClient client = new WebClient();
            client.DownloadProgressChanged += client_DownloadProgressChanged;
            client.DownloadFileCompleted += client_DownloadFileCompleted;
            client.DownloadFileAsync(url, _downFile);
        }

        private void client_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            progressBar1.Value = e.ProgressPercentage;
        }

        private void client_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            try
            {
                // This check must come first; without it a failed download would still be unpacked
                // or copied over the main program.
                if (e.Error != null)
                    throw new Exception("下载失败: " + e.Error.Message);
                NetConnect.WriteLog("下载完成: " + _downFile);
                string appDir = Path.GetDirectoryName(_updateAppPath);
                // Only the exact text "zip" unpacks; any other type, including an empty one, is
                // copied as one file over the main program path.
                if (_editionUpType == "zip")
                {
                    using (ZipArchive zip = ZipFile.OpenRead(_downFile))
                    {
                        foreach (ZipArchiveEntry entry in zip.Entries)
                        {
                            // Entries keep their folder paths under the main program's folder, so
                            // an entry sub/a.dll lands in appDir/sub/a.dll.
                            string target = Path.Combine(appDir, entry.FullName);
                            Directory.CreateDirectory(Path.GetDirectoryName(target));
                            // Folder entries have an empty Name, so for them only the directory is
                            // created; files overwrite what is already there.
                            if (entry.Name != "")
                                entry.ExtractToFile(target, true);
                        }
                    }
                }
                else
                    File.Copy(_downFile, _updateAppPath, true);
                NetConnect.WriteLog("安装完成: " + appDir);
                // A failure to start the program also falls into the catch, so the form then stays
                // open with the message.
                Process.Start(_updateAppPath);
                NetConnect.WriteLog("启动主程序: " + _updateAppPath);
            }
            catch (Exception ex)
            {
                NetConnect.WriteLog("升级失败: " + ex.Message);
                lblState.Text = "升级失败: " + ex.Message;
                // Returning here skips Close, leaving the error visible to the user.
                return;
            }
            Close();
        }
    }
    #endregion
}
