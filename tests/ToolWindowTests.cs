/*
 * xUnit tests that open the tool window and drive it as a user would, pumping its message loop by
 * hand. Isolate points the session file and the lists file at a fresh temporary folder. Open shows
 * the form and waits until its waiting label hides. Run clicks Start and waits until the window is
 * given back. ListingSite serves one local page for every path, records each path asked for and
 * points the tool's listing address at itself, so tests can check which addresses the browser
 * fetched. Parallel runs are turned off for the assembly because the tests share static state: the
 * cached CFG and CT settings, ListService.DataFile and App's queued codes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Newtonsoft.Json;
using Obsalin.Service;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Obsalin.Tests
{
    public class ToolWindowTests
    {
        /// <summary>The session file and the lists file of each test go to a folder of its own.</summary>
        static void Isolate()
        {
            // A new GUID-named folder for each call keeps files written by earlier tests out of
            // this one.
            var dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
            // Current is read once and then cached, so this changes the shared CFG in place and
            // every later reader, the form included, sees this path.
            BaseConfig<CFG>.Current.Filename = Path.Combine(dir, "session.json");
            ListService.DataFile = Path.Combine(dir, "Lists.json");
            // Each test works on a copy of the shipped lists file, so saves never write to the
            // file beside the program.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Lists.json"), ListService.DataFile);
        }

        /// <summary>Opens the window as Program does and lets its message loop run.</summary>
        static FrmTunisiapromoCom Open()
        {
            // A Windows Forms context makes work awaited inside the form continue on this thread,
            // where Pump's DoEvents runs it.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            var form = new FrmTunisiapromoCom();
            form.Show();
            Pump(() => !form.Waiting.Visible);
            return form;
        }

        static void Pump(Func<bool> done)
        {
            // Gives up after 90 seconds; the assertion after the loop then fails the test instead
            // of letting it hang.
            var until = DateTime.Now.AddSeconds(90);
            while (!done() && DateTime.Now < until)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Assert.True(done());
            // One more pass handles messages queued by the last step before the test reads the
            // form.
            Application.DoEvents();
        }

        /// <summary>Clicks Start and waits until the window is given back.</summary>
        static void Run(FrmTunisiapromoCom form)
        {
            form.BtnProses.PerformClick();
            // The run counts as over only once Start is enabled again and the session is no longer
            // processing.
            Pump(() => form.BtnProses.Enabled && !form.Session.IsProcessing);
        }

        /// <summary>The stand-in listing page served on this machine, remembering the paths asked for.</summary>
        sealed class ListingSite : IDisposable
        {
            readonly HttpListener listener = new HttpListener();
            public readonly List<string> Requested = new List<string>();
            public readonly string Url;

            public ListingSite()
            {
                // Binding port 0 lets the system pick a free port, which is read and then released
                // so HttpListener can take it.
                var free = new TcpListener(IPAddress.Loopback, 0);
                free.Start();
                Url = "http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port + "/";
                free.Stop();
                listener.Prefixes.Add(Url);
                listener.Start();
                // Every request, whatever its path, gets this same page body with the default
                // status.
                var page = File.ReadAllBytes(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "listing.html"));
                Task.Run(() =>
                {
                    while (listener.IsListening)
                    {
                        var context = listener.GetContext();
                        // Locked because this loop runs on a pool thread, apart from the test
                        // thread.
                        lock (Requested) Requested.Add(context.Request.Url.AbsolutePath);
                        context.Response.OutputStream.Write(page, 0, page.Length);
                        context.Response.Close();
                    }
                });
                // Points the shared settings at this site, so the tool opens it instead of the
                // real listing.
                BaseConfig<CFG>.Current.ListingUrl = Url;
            }

            public void Dispose() => listener.Close();
        }

        [Fact]
        public void OpeningShowsTheNewSessionAndOffersTheShippedList()
        {
            Isolate();
            using (var form = Open())
            {
                // A new session is expected: the category box shows the session's category, the
                // limit shows 10 and Debug is unchecked.
                Assert.Equal(form.Session.Category, form.Category.Text);
                Assert.Equal("10", form.LimitResults.Text);
                Assert.False(form.IsDebug.Checked);
                Assert.Equal(BaseConfig<CT>.Current.Start, form.BtnProses.Text);
                // The shipped lists file is expected to offer exactly one list, My leads,
                // unchecked.
                var list = Assert.Single(form.SaveToList.Nodes.Cast<TreeNode>());
                Assert.Equal("My leads", list.Text);
                Assert.False(list.Checked);
            }
        }

        [Fact]
        public void StartWithNoListPickedWarnsAndStartsNothing()
        {
            Isolate();
            using (var form = Open())
            {
                string warning = null;
                // ShowWarningDialog blocks in ShowDialog, so this timer, ticking inside that modal
                // loop, finds the dialog, reads its first control (the label the dialog holds) and
                // closes it.
                var closer = new System.Windows.Forms.Timer { Interval = 100 };
                closer.Tick += (s, e) =>
                {
                    var dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                    if (dialog == null) return;
                    warning = dialog.Controls[0].Text;
                    dialog.Close();
                    closer.Stop();
                };
                closer.Start();
                // The warning is expected to have been shown and closed by the time PerformClick
                // returns.
                form.BtnProses.PerformClick();
                Assert.Equal(BaseConfig<CT>.Current.SelectListBeforeStart, warning);
                Assert.False(form.Session.IsProcessing);
                Assert.True(form.BtnProses.Enabled);
            }
        }

        [Fact]
        public void LimitThatIsNoNumberLogsTheError()
        {
            Isolate();
            using (var form = Open())
            {
                form.SaveToList.Nodes[0].Checked = true;
                // A limit that is not a number is expected to give exactly one log line and to
                // leave the session not processing.
                form.LimitResults.Text = "ten";
                form.BtnProses.PerformClick();
                Pump(() => form.Log.Datas.Count > 0);
                Assert.Single(form.Log.Datas);
                Assert.False(form.Session.IsProcessing);
                Assert.True(form.BtnProses.Enabled);
            }
        }

        [Fact]
        public void StartCollectsThePageTargetsIntoLeads()
        {
            Isolate();
            using (var site = new ListingSite())
            using (var form = Open())
            {
                // Codes are queued for this tool in the order ProsesCode will hand them out;
                // asking for one more or one fewer shifts every later code. IsiListKode ignores
                // the type and value arguments.
                foreach (var code in new[] { "//div[@class='company']", "", "//div[@class='pager']", ".//span[@class='current']", "", ".//h3", ".//a" })
                    App.IsiListKode(form.ToolId, 201, code, "");
                // With both bounds 0, a value drawn between them, as RandomNumber does, can only
                // be 0.
                form.Session.Cfg.IntervalNextPageMin = form.Session.Cfg.IntervalNextPageMax = 0;
                form.SaveToList.Nodes[0].Checked = true;
                form.LimitResults.Text = "3";
                form.IsDebug.Checked = true;
                Run(form);

                // Each target is expected as name, url and ext id, the ext id being the url
                // without .html, e.g. /company/101.html gives /company/101.
                var expected = new[] { "Alpha Trading /company/101.html /company/101", "Beta Foods /company/102.html /company/102", "Gamma Textiles /company/103.html /company/103" };
                Assert.Equal(expected, form.Session.Targets.Select(t => t.Name + " " + t.Url + " " + t.ExtId));
                // The results keep the same three ext ids in the same order.
                Assert.Equal(expected.Select(e => e.Split(' ').Last()), form.Result.Datas.Select(l => l.ExtId));
                Assert.Equal(BaseConfig<CT>.Current.Start, form.BtnProses.Text);
                Assert.True(form.Category.Enabled && form.BtnExportToExcel.Visible);
                Assert.Equal("", form.Session.LastProcess);
                Assert.Contains(form.Log.Datas, l => l.Text == BaseConfig<CT>.Current.Starting);
                Assert.Contains(form.Log.Datas, l => l.Type == "");
                Assert.Equal(3, form.Session.JmlInsert);
                // With no filter set, the page's banner image reaches the site; the next test
                // checks the reverse.
                Assert.Contains("/banner.gif", site.Requested);
            }
        }

        [Fact]
        public void NormalRunBlocksTheFilteredAddressesAndEndsCleanly()
        {
            Isolate();
            using (var site = new ListingSite())
            using (var form = Open())
            {
                // Two addresses joined by ﹊; the first ends in '*', so the filter's pattern
                // ^…banner.*$ also covers /banner.gif.
                form.Session.Cfg.FilterUrls = site.Url + "banner*﹊" + site.Url + "tracker.js";
                form.SaveToList.Nodes[0].Checked = true;
                Run(form);

                Assert.Contains("/", site.Requested);
                // The page itself is served, but the filtered image request is answered inside the
                // browser and never reaches the site.
                Assert.DoesNotContain("/banner.gif", site.Requested);
                Assert.Empty(form.Result.Datas);
                Assert.Equal(BaseConfig<CT>.Current.Start, form.BtnProses.Text);
            }
        }

        [Fact]
        public void OpeningOnAnUnfinishedRunTurnsTheTargetsLeftIntoLeadsSavedOncePerList()
        {
            Isolate();
            Func<string, string, Lead> lead = (id, name) => new Lead { ExtId = id, Name = name, Url = id + ".html", ToolCode = "TunisiapromoCom", SearchKeyword = "" };
            // The lists file starts with a, b and c, b under an older name.
            File.WriteAllText(ListService.DataFile, JsonConvert.SerializeObject(new[] {
                new LeadList { Id = "1", Name = "My leads", Leads = { lead("a", "A"), lead("b", "B old"), lead("c", "C") } } }));
            // A session saved mid-run: LastProcess holds the session file's own path, one insert
            // is already counted, a is already a result and four targets are known.
            var saved = new AppSession("TunisiapromoCom", "Tunisiapromo.com", new AppSettings()) { LastProcess = BaseConfig<CFG>.Current.Filename, JmlInsert = 1 };
            saved.ListIds.Add("1");
            saved.Results.Add(lead("a", "A"));
            saved.Targets.AddRange(new[] { lead("a", "A"), lead("b", "B"), lead("c", "C"), lead("d", "D") });
            File.WriteAllText(BaseConfig<CFG>.Current.Filename, JsonConvert.SerializeObject(saved));

            using (var form = Open())
            {
                // On opening, all four targets are expected to become results, in their order.
                Assert.Equal(new[] { "a", "b", "c", "d" }, form.Result.Datas.Select(l => l.ExtId));
                Assert.Equal("", form.Session.LastProcess);
                Assert.Equal(BaseConfig<CT>.Current.Start, form.BtnProses.Text);
                // Expected counts: d is new (insert 1 + 1 = 2), b differs from "B old" (update 1),
                // c is unchanged (ignored 1); a, already a result, adds to no count.
                Assert.Equal(new[] { 2, 1, 1 }, new[] { form.Session.JmlInsert, form.Session.JmlUpdate, form.Session.JmlIgnored });
                // The list ends with b renamed and d appended after the existing three.
                Assert.Equal(new[] { "A", "B", "C", "D" }, ListService.GetLists()[0].Leads.Select(l => l.Name));
            }
        }
    }
}
