using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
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
            var dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
            BaseConfig<CFG>.Current.Filename = Path.Combine(dir, "session.json");
            ListService.DataFile = Path.Combine(dir, "Lists.json");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Lists.json"), ListService.DataFile);
        }

        /// <summary>Opens the window as Program does and lets its message loop run.</summary>
        static FrmTunisiapromoCom Open()
        {
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            var form = new FrmTunisiapromoCom();
            form.Show();
            Pump(() => !form.Waiting.Visible);
            return form;
        }

        static void Pump(Func<bool> done)
        {
            var until = DateTime.Now.AddSeconds(90);
            while (!done() && DateTime.Now < until)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Assert.True(done());
            Application.DoEvents();
        }

        [Fact]
        public void OpeningShowsTheNewSessionAndOffersTheShippedList()
        {
            Isolate();
            using (var form = Open())
            {
                Assert.Equal(form.Session.Category, form.Category.Text);
                Assert.Equal("10", form.LimitResults.Text);
                Assert.False(form.IsDebug.Checked);
                Assert.Equal(BaseConfig<CT>.Current.Start, form.BtnProses.Text);
                var list = Assert.Single(form.SaveToList.Nodes.Cast<TreeNode>());
                Assert.Equal("My leads", list.Text);
                Assert.False(list.Checked);
            }
        }

    }
}
