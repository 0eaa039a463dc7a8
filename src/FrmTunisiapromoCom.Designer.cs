using System.Drawing;
using System.Windows.Forms;
using Sunny.UI;

namespace Obsalin
{
    partial class FrmTunisiapromoCom
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            Category = new UITextBox { Width = 160 };
            LimitResults = new UITextBox { Width = 60 };
            SaveToList = new UIComboTreeView { Width = 200, Height = 60 };
            IsDebug = new UICheckBox { Text = "Debug", AutoSize = true };
            IsLoadImages = new UICheckBox { Text = "Load images", AutoSize = true };
            BtnProses = new UIButton { AutoSize = true };
            BtnContinue = new UIButton { Text = "Continue", AutoSize = true };
            BtnAddList = new UIButton { Text = "Add list", AutoSize = true };
            BtnRefreshList = new UIButton { Text = "Refresh lists", AutoSize = true };
            BtnOtherOptions = new UIButton { Text = "Options", AutoSize = true };
            BtnActions = new UIButton { Text = "Actions", AutoSize = true };
            BtnExportToExcel = new UIButton { Text = "Export to Excel", AutoSize = true, Visible = false };
            Progres = new UIProcessBar { Width = 160, Visible = false };
            Account = new UILabel { AutoSize = true };
            Waiting = new UILabel { Text = "Please wait...", AutoSize = true };
            Result = new GridList<Lead> { Dock = DockStyle.Fill };
            Log = new GridList<Log> { Dock = DockStyle.Bottom, Height = 160 };
            timerSaveSetting = new Timer(components) { Interval = 10000 };
            timerSaveToDb = new Timer(components) { Interval = 30000 };
            TimerWaiting = new Timer(components) { Interval = 1000 };

            var options = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 100 };
            options.Controls.AddRange(new Control[] {
                new UILabel { Text = "Category", AutoSize = true }, Category,
                new UILabel { Text = "Limit", AutoSize = true }, LimitResults,
                new UILabel { Text = "Save to", AutoSize = true }, SaveToList,
                IsDebug, IsLoadImages, BtnProses, BtnContinue, BtnAddList, BtnRefreshList, BtnOtherOptions, BtnActions,
                BtnExportToExcel, Progres, Account, Waiting });
            Controls.Add(Result);
            Controls.Add(Browser);
            Controls.Add(Log);
            Controls.Add(options);

            BtnProses.Click += BtnProses_Click;
            timerSaveSetting.Tick += (s, e) => SaveSession(false);
            timerSaveToDb.Tick += (s, e) => SaveToDb();
            TimerWaiting.Tick += (s, e) => Waiting_Load();
            Load += FrmTunisiapromoCom_Load;
            ClientSize = new Size(1100, 640);
            Text = "Tunisiapromo.com";
        }

        internal UITextBox Category;
        internal UITextBox LimitResults;
        internal UIComboTreeView SaveToList;
        internal UICheckBox IsDebug;
        internal UICheckBox IsLoadImages;
        internal UIButton BtnProses;
        internal UIButton BtnContinue;
        internal UIButton BtnAddList;
        internal UIButton BtnRefreshList;
        internal UIButton BtnOtherOptions;
        internal UIButton BtnActions;
        internal UIButton BtnExportToExcel;
        internal UIProcessBar Progres;
        internal UILabel Account;
        internal UILabel Waiting;
        internal GridList<Lead> Result;
        internal GridList<Log> Log;
        internal Timer timerSaveSetting;
        internal Timer timerSaveToDb;
        internal Timer TimerWaiting;
    }
}
