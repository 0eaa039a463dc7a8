/*
 * Handles the start/stop button of a browser-driven collection form. A click either stops a
 * running session or, once a list is chosen, copies the form's options into Session, locks the
 * inputs, clears logs, results and counters, starts the save timers, then initializes the WebView2
 * browser, opens the listing URL, waits on PageLoader and calls GetDetail. A step counter tracks
 * progress so any exception is logged with the stage that threw, and the run is stopped.
 */
using System;
using System.ComponentModel;
using Obsalin.TunisiapromoCom.Properties;
using Sunny.UI;
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;
using System.Linq;

using Obsalin.Service;

namespace Obsalin
{
	public partial class FrmTunisiapromoCom : FrmWithCallBack
	{
		private async void BtnProses_Click(object sender, EventArgs e)
		{
			// The value of step goes into the error log to show which stage failed.
			int step = 0;
			try
			{
				step = 1;
				// The button text doubles as run state: it is set to the stop label once a run
				// starts, so the next click stops.
				if (BtnProses.Text == BaseConfig<CT>.Current.Stop)
				{
					OnStop();
				}
				else if (string.IsNullOrEmpty(SaveToList.Text))
				{
					ShowWarningDialog(BaseConfig<CT>.Current.SelectListBeforeStart);
				}
				else
				{
					step = 2;
					BtnProses.Enabled = false;
					step = 3;
					Session.Category = Category.Text;
					// Convert.ToInt32 throws on non-numeric text, which the catch logs as step 3.
					Session.TargetLimit = Convert.ToInt32(LimitResults.Text);
					Session.IsDebug = IsDebug.Checked;
					Session.IsLoadImage = IsLoadImages.Checked;
					step = 4;
					Session.LastProcess = "";
					AddLog(BaseConfig<CT>.Current.Starting, global::Module1.SERT("꾟꾸꾰꾹", 1450356694), true);
					FrmMenu.Account(Account, global::Module1.SERT("祰", 686782784));
					Log.ClearData();
					Result.ClearData();
					Session.Targets.Clear();
					if (LimitResults.Text == global::Module1.SERT("瘃", 1167357491))
						LimitResults.Text = global::Module1.SERT("磑磐", 251295968);
					Session.SearchKeyword = "";
					Session.Category = Category.Text;
					Session.TargetLimit = Convert.ToInt32(LimitResults.Text);
					// Checked nodes at any depth give the list ids from node Name and, in the same
					// order, the labels from node Text.
					Session.ListIds = TreeviewHelper.Descendants(SaveToList.Nodes).Where((n) => n.Checked).Select((n) => n.Name).ToList();
					Session.ListIdsStr = TreeviewHelper.Descendants(SaveToList.Nodes).Where((n) => n.Checked).Select((n) => n.Text).ToList();
					Session.IsDebug = IsDebug.Checked;

					Category.Enabled = false;
					LimitResults.Enabled = false;
					SaveToList.Enabled = false;
					BtnAddList.Enabled = false;
					BtnRefreshList.Enabled = false;
					BtnOtherOptions.Enabled = false;
					BtnActions.Enabled = false;

					Progres.Visible = false;
					BtnExportToExcel.Visible = Result.Datas.Count > 0;

					Session.Page = 1;
					Session.ScrollKe = 1;
					Session.IsProcessing = true;
					Session.IsStopScroll = false;

					BtnProses.Text = BaseConfig<CT>.Current.Stop;
					Session.JmlInsert = 0;
					Session.JmlUpdate = 0;
					Session.JmlIgnored = 0;

					step = 5;
					timerSaveSetting.Enabled = true;
					timerSaveToDb.Enabled = true;
					Session.LastUpdate = DateTime.Now;
					SaveSession(false);
					step = 6;
					// The browser must be initialized before CoreWebView2 is used to navigate.
					await Browser.InitDriver("");
					step = 7;
					InitFilterUrl();
					Browser.CoreWebView2.Navigate(BaseConfig<CFG>.Current.ListingUrl);
					await PageLoader();
					Session.LastProcess = BaseConfig<CFG>.Current.Filename;
					SaveSession(false);
					GetDetail();
				}
			}
			catch (Exception ex)
			{
				AddLog(string.Format(global::Module1.SERT("ڟڸڭھڸڟگھڭڼک۬ڿڸکڼ۬ڷۼڱ۬۶۬ڷ۽ڱ", 1927874252), step, ex.Message), global::Module1.SERT("꺳꺄꺄꺙꺄", 1535225590), true);
				// A failure at any step ends the run through the same OnStop call the stop button
				// uses.
				OnStop();
			}
		}
	}
}
