using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using BRIRARIA.DataAccessLayer.Hardware;
using BRIRARIA.HardwareManager;
using Ionic.Zip;
using Xunit;
using static Manager.Tests.FirstRunJobsTests;

namespace Manager.Tests
{
    /// <summary>
    /// Jobs a new user tried: the automatic update from the update server (AutoUpdatePath), the
    /// version list as text (Mono has no browser engine), the events of a time range.
    /// </summary>
    [Collection("Manager jobs database")]
    public class NewUserUpdateAndEventsTests
    {
        private readonly JobsDatabase _db;

        public NewUserUpdateAndEventsTests(JobsDatabase db)
        {
            _db = db;
        }

        /// <summary>
        /// A fresh EOSDB (UpdateVersion '') and an update server holding UpdateVersion.txt 1405.0.0.0
        /// and its packages: the check (DownloadWinServiceUpdates on its own thread, as
        /// CheckForUpdateExistance runs it; a Permitted user is not asked) keeps the version and the
        /// manager package in Settings and extracts it to Update/Manager_Extracted.
        /// </summary>
        [Fact]
        public void AutomaticUpdateIsFoundKeptAndExtracted()
        {
            byte[] package;
            using (var zip = new ZipFile())
            using (var stream = new MemoryStream())
            {
                zip.AddEntry("Lang/fa.txt", "1405");
                zip.Save(stream);
                package = stream.ToArray();
            }
            var url = $"http://127.0.0.1:{JobsDatabase.FreePort()}/";
            var server = new HttpListener();
            server.Prefixes.Add(url);
            server.Start();
            // The files of the update server by their paths (a path is a file's name after one "/").
            new Thread(() =>
            {
                while (server.IsListening)
                {
                    try
                    {
                        var context = server.GetContext();
                        var path = context.Request.Url.AbsolutePath;
                        var body = path == "/UpdateVersion.txt" ? Encoding.ASCII.GetBytes("1405.0.0.0")
                            : path == "/Manager_1405_0_0_0.zip" || path == "/Service_1405_0_0_0.zip" ? package : null;
                        context.Response.StatusCode = body == null ? 404 : 200;
                        if (body != null && context.Request.HttpMethod == "GET")
                            context.Response.OutputStream.Write(body, 0, body.Length);
                        context.Response.Close();
                    }
                    catch (ObjectDisposedException)
                    {
                        return; // closed (Mono's IsListening stays true after Close)
                    }
                    catch (Exception)
                    {
                    }
                }
            }) { IsBackground = true }.Start();
            var extracted = Path.Combine(AppUtils.GetExePath(false), "Update", "Manager_Extracted");
            try
            {
                AppUtils.CreateItemInConfig("AutoUpdatePath", url, false);
                _db.Scalar("UPDATE Settings SET UpdateVersion = @p0, UpdateHasPermission = 0", string.Empty);
                DALUtils.ApplicationUserType = UserType.Permitted;
                using (var main = new FrmMain())
                {
                    var check = new Thread(() => Call(main, "DownloadWinServiceUpdates"));
                    check.Start();
                    Assert.True(check.Join(TimeSpan.FromMinutes(2)));
                }
                Assert.Equal("1405.0.0.0", _db.Scalar("SELECT UpdateVersion FROM Settings"));
                Assert.Equal(package, (byte[])_db.Scalar("SELECT UpdateManagerData FROM Settings"));
                Assert.Equal("1405", File.ReadAllText(Path.Combine(extracted, "Lang", "fa.txt")));
            }
            finally
            {
                server.Close();
                if (Directory.Exists(Path.GetDirectoryName(extracted)))
                    Directory.Delete(Path.GetDirectoryName(extracted), true);
            }
        }

        [Fact]
        public void VersionListShowsThePagesTextOnly()
        {
            using (var form = new FrmVersionInfo())
            {
                form.Show();
                var text = Field<Panel>(form, "contentPanel").Controls.OfType<TextBox>().Single().Text;
                Assert.DoesNotContain("font-family", text);
                Assert.DoesNotContain("getElementsByClassName", text);
            }
        }

        /// <summary>
        /// Ten events between 15:09 and 18:09: the user picks 15:00 on the first date button and
        /// 18:30 on the second, as they read from left to right, and searches.
        /// </summary>
        [Fact]
        public void EventsOfThePickedRangeAreFound()
        {
            Login("admin", "123"); // the user is logged in (a first login makes the admin)
            var day = new DateTime(2025, 1, 5);
            using (var db = new EOSDB(_db.ConnectionString, false))
            {
                for (var i = 0; i < 10; i++)
                    db.LogHistorys.InsertOnSubmit(new LogHistory { LogDateTime = day.AddHours(15).AddMinutes(9 + 20 * i), UserId = 1, LogDescription = "event " + i });
                db.SubmitChanges();
            }
            var picks = new Queue<DateTime>(new[] { day.AddHours(15), day.AddHours(18.5) });
            using (var form = new FrmShowEvent())
            using (new Dialogs(d =>
            {
                ((FrmDateTime)d).DateTime = picks.Dequeue();
                d.DialogResult = DialogResult.OK;
            }))
            {
                form.Show();
                var buttons = Field<Panel>(form, "panel1").Controls.OfType<Button>().OrderBy(b => b.Left).ToList();
                buttons[0].PerformClick();
                buttons[1].PerformClick();
                Call(form, "SearchButton_Click", form, EventArgs.Empty);
                Assert.Equal("10", Field<Label>(form, "lblRecordCount").Text);
            }
        }
    }
}
