/*
 * Runs the update client against a local update server process. The class fixture starts
 * UpdateServer.exe under mono once for all tests in HdOnlinUpdateTests and kills it when they
 * finish. Check asks CheckUpdate over WCF through NetConnect.GetWcf, while the form tests run
 * Form1 against package URLs on that server and then inspect the installed files, the form's
 * status label and the day's log file.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.ServiceModel;
using System.Threading;
using System.Windows.Forms;
using HdOnlinUpdate;
using IhdOnlineServices;
using Xunit;

namespace Tests
{
    /// <summary>
    /// 在 127.0.0.1:8001 启动替身升级服务器；测试宿主旁原本没有 log 目录时，结束时删掉它
    /// </summary>
    public class UpdateServerFixture : IDisposable
    {
        private readonly Process _server;
        private readonly string _logDir = Path.Combine(Application.StartupPath, "log");
        private readonly bool _ownsLogDir;

        public UpdateServerFixture()
        {
            // Whether the log folder existed is recorded before any test can create it, so Dispose
            // removes only a folder the tests created.
            _ownsLogDir = !Directory.Exists(_logDir);
            // Standard output must be redirected so the constructor can block on ReadLine until
            // the server is listening.
            _server = Process.Start(new ProcessStartInfo("mono", "UpdateServer.exe") { WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory, UseShellExecute = false, RedirectStandardOutput = true });
            // 替身在服务和升级包都开始监听后才打印第一行
            _server.StandardOutput.ReadLine();
        }

        public void Dispose()
        {
            // The server loops forever waiting for requests, so it has to be killed.
            _server.Kill();
            if (_ownsLogDir && Directory.Exists(_logDir))
                Directory.Delete(_logDir, true);
        }
    }

    public class HdOnlinUpdateTests : IClassFixture<UpdateServerFixture>
    {
        private const string PackageUrl = "http://127.0.0.1:8001/packages/hd_2.0.0.zip";

        private static bool Check(string AppUid, int TypeId, out string EditionDownUrl, out string EditionInfo)
        {
            string EditionUpType, AppCurVersion, ads, EditionExtra;
            using (ChannelFactory<IhdOnline> factory = NetConnect.GetWcf())
            {
                IhdOnline ws = factory.CreateChannel();
                using (new OperationContextScope(ws as IClientChannel))
                    return ws.CheckUpdate(TypeId, AppUid, out EditionDownUrl, out EditionUpType, out AppCurVersion, out ads, out EditionInfo, out EditionExtra);
            }
        }

        private static string ReadLog()
        {
            // The log file is named after the current day in yyyyMMdd form followed by _log.txt.
            return File.ReadAllText(Path.Combine(Application.StartupPath, "log", DateTime.Now.ToString("yyyyMMdd") + "_log.txt"));
        }

        private static Form1 NewForm(string url, string appPath)
        {
            return new Form1(url, "zip", "2.0.0", "新版本广告", "附加说明", appPath);
        }

        [Fact]
        public void CheckAnswersPendingCurrentAndUnknown()
        {
            string url, info;
            // A1001 is expected to have a pending version, A1002 to be current with an empty
            // message, and type 0 to be unknown with a non-empty message.
            Assert.True(Check("A1001", 1, out url, out info));
            Assert.Equal(PackageUrl, url);
            Assert.False(Check("A1002", 1, out url, out info));
            Assert.Equal("", info);
            Assert.False(Check("", 0, out url, out info));
            Assert.NotEqual("", info);
        }

        [Fact]
        public void FormInstallsZipRestartsMainProgramAndLogs()
        {
            string appDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "app_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(appDir);
            string mainPath = Path.Combine(appDir, "main.sh");
            // The main program here is a script that creates a file named restarted beside itself,
            // so the test can see that Process.Start ran it.
            File.WriteAllText(mainPath, "#!/bin/sh\ntouch \"$(dirname \"$0\")/restarted\"\n");
            // The script needs the execute bit before Process.Start can run it.
            Process.Start("chmod", "+x " + mainPath).WaitForExit();

            Form1 form = NewForm(PackageUrl, mainPath);
            // If the download never finishes, this timer closes the form after 30 seconds so
            // Application.Run cannot hang; on success the form closes itself.
            System.Windows.Forms.Timer guard = new System.Windows.Forms.Timer { Interval = 30000 };
            guard.Tick += (s, e) => form.Close();
            guard.Start();
            Application.Run(form);
            guard.Stop();

            Assert.Equal("2.0.0", File.ReadAllText(Path.Combine(appDir, "edition.txt")).Trim());
            Assert.Contains("安装完成: " + appDir, ReadLog());
            // The script runs on its own, so the test polls up to 50 × 100 ms = 5 seconds for its
            // file.
            for (int i = 0; i < 50 && !File.Exists(Path.Combine(appDir, "restarted")); i++)
                Thread.Sleep(100);
            Assert.True(File.Exists(Path.Combine(appDir, "restarted")));
        }

        [Fact]
        public void FailedDownloadIsShownInFormAndLogged()
        {
            // none.zip is not in the package folder, so the server answers 404 and the download
            // fails.
            Form1 form = NewForm("http://127.0.0.1:8001/packages/none.zip", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "none", "main.exe"));
            form.Show();
            Control state = form.Controls["lblState"];
            for (int i = 0; i < 300 && !state.Text.StartsWith("升级失败"); i++)
            {
                // DoEvents pumps the message loop so WebClient's completion event, posted to the
                // UI thread, can run; the loop gives up after 300 × 100 ms = 30 seconds.
                Application.DoEvents();
                Thread.Sleep(100);
            }
            Assert.StartsWith("升级失败: 下载失败", state.Text);
            // On failure the form must stay open with the message, unlike the success path.
            Assert.True(form.Visible);
            Assert.Contains("升级失败: 下载失败", ReadLog());
            form.Close();
        }
    }
}
