using System;
using System.Threading.Tasks;
using Microsoft.Web.WebView2.Core;
using WebView2.DevTools.Dom;

namespace Obsalin
{
    /// <summary>
    /// Base form of a tool: its session, its browser and the driver over the browser's page.
    /// </summary>
    public class FrmWithCallBack : Sunny.UI.UIForm
    {
        public AppSession Session { get; set; }
        public int ToolId { get; set; }
        public string ToolCode { get; set; }
        public bool IsDevelopment { get; set; }
        public ToolBrowser Browser { get; } = new ToolBrowser { Dock = System.Windows.Forms.DockStyle.Right, Width = 320 };
        public DevToolsContext Driver => Browser.Driver;
    }

    public class ToolBrowser : Microsoft.Web.WebView2.WinForms.WebView2
    {
        public DevToolsContext Driver { get; private set; }

        /// <summary>
        /// Starts the browser once (refusing the requests its filters match), then opens url, or a blank page when url
        /// is empty; says whether it was blank.
        /// </summary>
        public async Task<bool> InitDriver(string url)
        {
            if (Driver == null)
            {
                await EnsureCoreWebView2Async();
                Driver = new DevToolsContext(CoreWebView2);
                CoreWebView2.WebResourceRequested += (s, e) => e.Response = CoreWebView2.Environment.CreateWebResourceResponse(null, 403, "Blocked", "");
            }
            var isBlank = string.IsNullOrEmpty(url);
            CoreWebView2.Navigate(isBlank ? "about:blank" : url);
            return isBlank;
        }

        /// <summary>
        /// Requests to these addresses ('*' stands for any text) are refused instead of loaded, through the handler
        /// InitDriver set.
        /// </summary>
        public void InitFilterUrl(string[] urls, CoreWebView2WebResourceContext context)
        {
            foreach (var url in urls) CoreWebView2.AddWebResourceRequestedFilter(url, context);
        }
    }

    public static class DriverExtensions
    {
        /// <summary>
        /// The elements the selector (an XPath when isXPath) matches on the page, or none when it matches nothing or fails.
        /// </summary>
        public static async Task<HtmlElement[]> FindElementsSafe(this DevToolsContext driver, string selector, bool isXPath)
        {
            try
            {
                return await driver.QuerySelectorAllAsync(isXPath ? "xpath/" + selector : selector);
            }
            catch (Exception)
            {
                return new HtmlElement[0];
            }
        }

        /// <summary>
        /// As FindElementsSafe, trying again until something matches or timeout milliseconds have passed.
        /// </summary>
        public static async Task<HtmlElement[]> WaitElementsSafe(this DevToolsContext driver, string selector, bool isXPath, int timeout)
        {
            var until = DateTime.Now.AddMilliseconds(timeout);
            var found = await driver.FindElementsSafe(selector, isXPath);
            while (found.Length == 0 && DateTime.Now < until)
            {
                await Task.Delay(500);
                found = await driver.FindElementsSafe(selector, isXPath);
            }
            return found;
        }
    }
}
