// Stand-in for the WebView2 browser control (Microsoft.Web.WebView2.*, which needs Windows and its Edge runtime) and
// for WebView2.DevTools.Dom (not served by the registry). Only the members this program calls, handing on to
// PuppeteerSharp and Debian's chromium (headless); the control itself draws nothing. Resource filters block
// through request interception.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;
using PuppeteerSharp;

namespace Microsoft.Web.WebView2.WinForms
{
    public class WebView2 : Control
    {
        public CoreWebView2 CoreWebView2 { get; private set; }

        public async Task EnsureCoreWebView2Async()
        {
            if (CoreWebView2 != null) return;
            var browser = await Puppeteer.LaunchAsync(new LaunchOptions
            {
                Headless = true,
                ExecutablePath = "/usr/bin/chromium",
                Args = new[] { "--no-sandbox", "--disable-gpu", "--disable-background-networking", "--disable-component-update", "--disable-sync", "--no-first-run" }
            });
            var page = await browser.NewPageAsync();
            await page.SetRequestInterceptionAsync(true);
            CoreWebView2 = new CoreWebView2(page);
        }

        protected override void Dispose(bool disposing)
        {
            CoreWebView2?.Page.Browser.CloseAsync();
            base.Dispose(disposing);
        }
    }
}

namespace Microsoft.Web.WebView2.Core
{
    public enum CoreWebView2WebResourceContext { All }

    public class CoreWebView2
    {
        internal readonly IPage Page;
        readonly List<Regex> filters = new List<Regex>();

        internal CoreWebView2(IPage page)
        {
            Page = page;
            Page.Request += (s, e) =>
            {
                var args = new CoreWebView2WebResourceRequestedEventArgs();
                if (filters.Any(f => f.IsMatch(e.Request.Url))) WebResourceRequested?.Invoke(this, args);
                _ = args.Response == null ? e.Request.ContinueAsync() : e.Request.RespondAsync(new ResponseData { Status = (HttpStatusCode)args.Response.StatusCode });
            };
        }

        public event EventHandler<CoreWebView2WebResourceRequestedEventArgs> WebResourceRequested;

        public CoreWebView2Environment Environment { get; } = new CoreWebView2Environment();

        public void Navigate(string uri)
        {
            _ = Page.GoToAsync(uri);
        }

        /// <summary>Requests whose address fits the pattern ('*' stands for any text) raise WebResourceRequested.</summary>
        public void AddWebResourceRequestedFilter(string uri, CoreWebView2WebResourceContext resourceContext)
        {
            filters.Add(new Regex("^" + Regex.Escape(uri).Replace("\\*", ".*") + "$"));
        }
    }

    public class CoreWebView2Environment
    {
        public CoreWebView2WebResourceResponse CreateWebResourceResponse(Stream content, int statusCode, string reasonPhrase, string headers)
        {
            // Only the status code is kept here; the content stream, reason phrase and headers are
            // dropped. The real WebView2 builds a response that carries all four, so a blocked
            // request in this stub is always answered with just a status and an empty body.
            return new CoreWebView2WebResourceResponse { StatusCode = statusCode };
        }
    }

    public class CoreWebView2WebResourceResponse
    {
        public int StatusCode { get; set; }
    }

    public class CoreWebView2WebResourceRequestedEventArgs : EventArgs
    {
        public CoreWebView2WebResourceResponse Response { get; set; }
    }
}

namespace WebView2.DevTools.Dom
{
    public class DevToolsContext
    {
        readonly IPage page;

        public DevToolsContext(CoreWebView2 coreWebView2)
        {
            page = coreWebView2.Page;
        }

        public async Task<HtmlElement[]> QuerySelectorAllAsync(string selector)
        {
            return HtmlElement.Wrap(await page.QuerySelectorAllAsync(selector));
        }
    }

    public class HtmlElement
    {
        readonly IElementHandle handle;

        HtmlElement(IElementHandle handle)
        {
            this.handle = handle;
        }

        internal static HtmlElement[] Wrap(IElementHandle[] handles)
        {
            return handles.Select(h => new HtmlElement(h)).ToArray();
        }

        static object[] Unwrap(object[] args)
        {
            return args.Select(a => a is HtmlElement e ? e.handle : a).ToArray();
        }

        public async Task<HtmlElement[]> XPathAsync(string xpath)
        {
            return Wrap(await handle.QuerySelectorAllAsync("xpath/" + xpath));
        }

        public Task EvaluateFunctionAsync(string script, params object[] args)
        {
            return handle.EvaluateFunctionAsync(script, Unwrap(args));
        }

        public Task<T> EvaluateFunctionAsync<T>(string script, params object[] args)
        {
            return handle.EvaluateFunctionAsync<T>(script, Unwrap(args));
        }

        public Task<string> GetAttributeAsync(string name)
        {
            return handle.EvaluateFunctionAsync<string>("(el, name) => el.getAttribute(name)", name);
        }

        public Task<string> GetInnerTextAsync()
        {
            return handle.EvaluateFunctionAsync<string>("el => el.innerText");
        }
    }
}
