using System;
using System.Runtime.InteropServices;
using Obsalin.Scripting;
using Sunny.UI;
using Microsoft.Web.WebView2.Core;

namespace Obsalin
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public partial class FrmTunisiapromoCom : FrmWithCallBack
    {
        #region "Process"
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

            var filtUrl = Session.Cfg.FilterUrls.Split("﹊", StringSplitOptions.None);

            Browser.InitFilterUrl(filtUrl, CoreWebView2WebResourceContext.All);
        }

        void IncreaseProgress()
        {
            Progres.Value += 1;
        }
    }
}
