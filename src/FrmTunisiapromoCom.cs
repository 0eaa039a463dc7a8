using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using Mapster;
using Newtonsoft.Json;
using Obsalin.Service;
using Sunny.UI;
using Microsoft.Web.WebView2.Core;

namespace Obsalin
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public partial class FrmTunisiapromoCom : FrmWithCallBack
    {
        public FrmTunisiapromoCom()
        {
            InitializeComponent();
            ToolId = 1;
            ToolCode = "TunisiapromoCom";
        }

        string SessionFile => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, BaseConfig<CFG>.Current.Filename);

        void FrmTunisiapromoCom_Load(object sender, EventArgs e)
        {
            if (File.Exists(SessionFile))
                Session = JsonConvert.DeserializeObject<AppSession>(File.ReadAllText(SessionFile));
            else
                SaveSession(true);

            Category.Text = Session.Category;
            LimitResults.Text = Session.TargetLimit.ToString();
            IsDebug.Checked = Session.IsDebug;
            IsLoadImages.Checked = Session.IsLoadImage;
            BtnProses.Text = BaseConfig<CT>.Current.Start;
            Result.Datas = Session.Results;
            Log.Datas = Session.Logs;
            foreach (var list in ListService.GetLists())
                SaveToList.Nodes.Add(list.Id, list.Name).Checked = Session.ListIds.Contains(list.Id);

            TimerWaiting.Start();
            CheckStatus();
        }

        /// <summary>
        /// The line is posted to the window's message loop, so it can come from any thread and lands after the work
        /// now running (a Start that clears the log still shows its Starting line).
        /// </summary>
        void AddLog(string text, string type, bool isRefresh)
        {
            BeginInvoke(new Action(() =>
            {
                Log.Datas.Add(new Log(DateTime.Now, text, type));
                if (isRefresh) Log.RefreshData();
            }));
        }

        /// <summary>
        /// Keeps the session, with the grids' lists, in the file named by CFG; isNew first makes a new session.
        /// </summary>
        void SaveSession(bool isNew)
        {
            if (isNew) Session = new AppSession(ToolCode, Text, new AppSettings());
            Session.SetData(Result.Datas, Log.Datas);
            File.WriteAllText(SessionFile, JsonConvert.SerializeObject(Session, Formatting.Indented));
        }

        /// <summary>
        /// Saves the leads not yet saved in this run into every picked list. Each saved lead is counted once a list in
        /// JmlInsert, JmlUpdate or JmlIgnored, so those counts tell how many leads are saved already.
        /// </summary>
        void SaveToDb()
        {
            var saved = (Session.JmlInsert + Session.JmlUpdate + Session.JmlIgnored) / Session.ListIds.Count;
            ListService.SaveLeads(Result.Datas.Skip(saved).ToList(), Session);
        }

        #region "Process"
        /// <summary>
        /// Turns each target that is not yet among the results into a lead, saves the last leads and ends the run.
        /// </summary>
        void GetDetail()
        {
            var targets = Session.Targets.Where(t => !Result.Datas.Any(r => r.ExtId == t.ExtId)).ToList();
            Progres.Value = 0;
            Progres.Maximum = targets.Count;
            foreach (var target in targets)
            {
                Result.Datas.Add(target.Adapt<Lead>());
                IncreaseProgress();
            }
            Result.RefreshData();

            Session.LastProcess = "";
            SaveToDb();
            OnStop();
        }

        void OnStop()
        {
            Session.IsStopScroll = true;
            Session.IsProcessing = false;

            Category.Enabled = true;
            LimitResults.Enabled = true;
            SaveToList.Enabled = true;
            BtnAddList.Enabled = true;
            BtnRefreshList.Enabled = true;
            BtnOtherOptions.Enabled = true;
            BtnActions.Enabled = true;

            BtnProses.Text = BaseConfig<CT>.Current.Start;
            BtnProses.Enabled = true;
            Progres.Visible = false;
            BtnExportToExcel.Visible = !(Result is null || Result.Datas.Count <= 0);

            timerSaveSetting.Enabled = false;
            timerSaveToDb.Enabled = false;

            Session.LastUpdate = DateTime.Now;
            SaveSession(false);
        }
        #endregion

        void CheckStatus()
        {
            BtnContinue.Visible = false;

            if (Session.LastProcess != BaseConfig<CFG>.Current.Filename)
                return;

            Category.Enabled = false;
            LimitResults.Enabled = false;
            SaveToList.Enabled = false;
            BtnOtherOptions.Enabled = false;
            BtnActions.Enabled = false;
            Progres.Visible = true;
            BtnExportToExcel.Visible = false;
            Session.IsProcessing = true;
            Session.IsStopScroll = true;
            BtnProses.Text = BaseConfig<CT>.Current.Stop;
            BtnProses.Enabled = true;

            timerSaveSetting.Enabled = true;
            timerSaveToDb.Enabled = true;

            GetDetail();
        }

        void Waiting_Load()
        {
            TimerWaiting.Stop();
            Waiting.Visible = false;
        }

        void InitFilterUrl()
        {
            if (string.IsNullOrEmpty(Session.Cfg.FilterUrls))
                return;

            var filterUrls = Session.Cfg.FilterUrls.Split("﹊", StringSplitOptions.None);

            Browser.InitFilterUrl(filterUrls, CoreWebView2WebResourceContext.All);
        }

        void IncreaseProgress()
        {
            Progres.Value += 1;
        }
    }
}
