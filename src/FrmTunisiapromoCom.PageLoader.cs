/*
 * PageLoader walks a listing site page by page in a WebView2-driven browser and collects leads
 * into Session.Targets. For each page it reads selector strings from App.ProsesCode, falling back
 * to built-in defaults, then waits four seconds. It finds the product nodes with a primary or an
 * alternate selector and pulls a name and URL from each node. Each lead is keyed by an id taken
 * from the end of its URL. It then finds the pager, works out the next page number, scrolls to
 * that link, waits a random interval, runs a script on the link and starts over, until a stop
 * condition or the target limit is reached.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using WebView2.DevTools.Dom;

namespace Obsalin
{
    public partial class FrmTunisiapromoCom : FrmWithCallBack
    {

        #region page loader

        /// <summary>
        /// The loop ends when no product nodes are found, no pager appears, the target limit is
        /// hit, the next-page link is missing or Session.IsProcessing turns false. Exceptions are
        /// caught and logged here, not rethrown.
        /// </summary>
        private async Task PageLoader()
        {
            // step is the last stage reached and goes into the error log, so a failed page-number
            // parse is reported as step 14.
            int step = 0;

            try
            {

                // Each pass handles one page; only a successful move to the next page reaches
                // continue, and every other path ends in break or return.
                while (true)
                {
                    step = 2;

                    #region product list

                    // These App.IsiListKode calls run only when IsDevelopment is set, and they
                    // come before the ProsesCode reads below.
                    if (IsDevelopment)
                    {
                        App.IsiListKode(ToolId, 201, Module1.SERT("ȖȴȥȝȸȢȥȎȘȥȴȼȝȸȢȥ", 654049873), "");
                        App.IsiListKode(ToolId, 201, Module1.SERT("♌♮♿♇♢♸♿♔♂♿♮♦♇♢♸♿☹", 1699292683), "");
                        App.IsiListKode(ToolId, 201, "Sl51JJpJBt34zdptdvvuqrlTkzTI5AXk2SS_CB3J574", "");
                        App.IsiListKode(ToolId, 201, Module1.SERT("⢯⢍⢜⢤⢁⢛⢜⢷⢸⢉⢏⢁⢆⢏⢻⢍⢄⢍⢋⢜", 1993091304), "");
                        App.IsiListKode(ToolId, 201, "322r8VK1wSdjcNQ73hcu2lPPrge6MI91YvQwCvJ7315KDg", "");
                        App.IsiListKode(ToolId, 201, "CqDrHFlbbLCdpDhuP09Tyr7EH7ET9eBxsxGjm3c3szRE_Aj6vpFG_73_TJ0akS7PaIKyCd5kM5u4OZ2o2UA", "");
                        App.IsiListKode(ToolId, 201, "0AkpIn4c3g5b8l0mP5t0Kw", Module1.SERT("\uEBBC\uEBBD\uEBF3", 972483474));
                    }

                    // Each code falls back to a built-in default when IsNullOrEmpty reports true;
                    // currentPageCode and otherLinkCode fall back to an empty string.
                    string productListCode = App.ProsesCode(ToolId, "");
                    if (productListCode.IsNullOrEmpty()) productListCode = Module1.SERT("ㄏㄏㅄㅉㅖㅻㅠㅉㅄㄝㄇㅐㅉㅎㅓㅿㅃㅏㅎㅔㅁㅉㅎㅅㅒㄇㅽㄏㅄㅉㅖㅻㅃㅏㅎㅔㅁㅉㅎㅓㄈㅠㅃㅌㅁㅓㅓㄌㄇㅐㅉㅎㄇㄉㅽ", 657273120);
                    string otherProductListCode = App.ProsesCode(ToolId, "");
                    if (otherProductListCode.IsNullOrEmpty()) otherProductListCode = Module1.SERT("݁݁ܝ܋܍ܚ܇܁܀ܵ܍܁܀ܚ\u070F܇܀ܝ݆ܮ܇܊݂݉܃\u070F܇܀݉݇ܳ݁\u070Fܜܚ܇܍܂܋ܵ܀܁ܚ݆ܮ܁܀܃܁ܛܝ܋܁ܘ܋ܜ݇ܳ", 1555761006);
                    string pagerCode = App.ProsesCode(ToolId, "");
                    if (pagerCode.IsNullOrEmpty()) pagerCode = Module1.SERT("഻഻൵഻൧\u0D64൵ൺ൏ൔ൷൸൵൧൧ഩള\u0D64൵൳൱ൺൡ൹ള\u0D49഻ഺഺ഻ഺഺ", 697765140);
                    string currentPageCode = App.ProsesCode(ToolId, Module1.SERT("ࣲ࣐ࣣࣣࣛࣾࣤࣈࣇࣰࣰࣶࣹࣾࣄࣲࣲࣣࣻࣴ", 833292439));
                    if (currentPageCode.IsNullOrEmpty()) currentPageCode = "";
                    string otherLinkCode = App.ProsesCode(ToolId, "");
                    if (otherLinkCode.IsNullOrEmpty()) otherLinkCode = "";
                    string nameCode = App.ProsesCode(ToolId, "");
                    if (nameCode.IsNullOrEmpty()) nameCode = Module1.SERT("暌暍暍曊暑", 682190498);
                    string linkCode = App.ProsesCode(ToolId, Module1.SERT("₠₂ₓ₫₎ₔₓ₸₲ₕ₋", 1647517927));
                    if (linkCode.IsNullOrEmpty()) linkCode = Module1.SERT("ⴹⴸ\u2D76", 786115863);

                    #endregion
                    // Gives the page a fixed four seconds before any element lookup on every pass.
                    await Task.Delay(4000);

                    bool isOtherProductList = false;
                    step = 3;

                    #region product list actions

                    // The primary selector is tried first; with zero matches the alternate one
                    // takes its place, and isOtherProductList switches extraction to
                    // otherLinkCode. The lookup is repeated below even when the first query
                    // matched.
                    var firstMatches = await Driver.FindElementsSafe(productListCode, true);
                    if (firstMatches.Length == 0)
                    {
                        productListCode = otherProductListCode;
                        isOtherProductList = true;
                    }
                    var nodesProductsList = await Driver.FindElementsSafe(productListCode, true);
                    // Zero nodes under either selector ends the loop without a log entry.
                    if (nodesProductsList.Length == 0)
                    {
                        break;
                    }

                    step = 4;

                    #region loop nodes to get links
                    foreach (var productNode in nodesProductsList)
                    {
                        // Once the limit is reached, the remaining nodes are still iterated but
                        // nothing is added.
                        if (Session.Targets.Count < Session.TargetLimit)
                        {
                            var target = new DataList();

                            // Returning here exits without a log entry and keeps whatever targets
                            // were already gathered.
                            if (!Session.IsProcessing) return;

                            // Removes the parent of the first .user-description__status element
                            // inside the node before text is read; optional chaining makes this a
                            // no-op when that element is absent.
                            await productNode.EvaluateFunctionAsync("el => { el.querySelector('.user-description__status')?.parentElement.remove(); }");
                            step = 5;

                            // In the alternate layout, both name and URL come from attributes of
                            // the first otherLinkCode match.
                            if (isOtherProductList)
                            {
                                var otherLinkNodes = await productNode.XPathAsync(otherLinkCode);
                                if (otherLinkNodes.Length > 0)
                                {
                                    target.Name = await otherLinkNodes[0].GetAttributeAsync(Module1.SERT("桑桌桑桉桀", 1875994661));
                                    target.Url = await otherLinkNodes[0].GetAttributeAsync("href");
                                }
                            }
                            else
                            {
                                // In the standard layout, the name is the inner text of the first
                                // nameCode match and the URL is the href of the first linkCode
                                // match; either stays unset when its node is missing.
                                var nameNodes = await productNode.XPathAsync(nameCode);
                                if (nameNodes.Length > 0)
                                {

                                    target.Name = await nameNodes[0].GetInnerTextAsync();

                                }

                                var linkNodes = await productNode.XPathAsync(linkCode);
                                if (linkNodes.Length > 0)
                                {

                                    target.Url = await linkNodes[0].GetAttributeAsync("href");

                                }
                            }

                            step = 7;

                            #region add target if not already in Session.Targets
                            // A target is kept only when both name and URL are non-empty.
                            if (!string.IsNullOrEmpty(target.Name) && !string.IsNullOrEmpty(target.Url))
                            {
                                step = 8;
                                // The id is the last piece after splitting the URL on the
                                // separator, with ".html" removed, so a last piece "item-42.html"
                                // gives "item-42".
                                var extId = target.Url.Split(Module1.SERT("褞", 1460308275), StringSplitOptions.None).Last().Replace(".html", "");
                                // Duplicates are detected by a linear scan on ExtId, so a listing
                                // seen again on a later page is skipped.
                                if (!Session.Targets.Any(t => t.ExtId == extId))
                                {
                                    Session.Targets.Add(new LeadTarget(extId, target.Name, target.Url, ToolCode, Session.SearchKeyword));
                                }
                            }
                            #endregion

                        }
                    }
                    #endregion

                    step = 9;

                    // In debug mode, logs the page number, the node count on this page and the
                    // running target total.
                    if (Session.IsDebug)
                    {
                        AddLog(string.Format(Module1.SERT("ᕣᕒᕔᕖᔓᕈᔃᕎᔓᔞᔓᕈᔂᕎᔓᕖᕟᕖᕞᕖᕝᕇᕀᔓᔞᔓᕢᕆᕖᕆᕖᔓᕈᔁᕎᔓᕗᕒᕇᕒ", 1625822515), Session.Page, nodesProductsList.Length, Session.Targets.Count), string.Empty, true);
                    }

                    #endregion

                    #region next page

                    step = 10;
                    // Waits up to 30000 for the pager; if none appears, LimitResults is logged and
                    // the loop stops.
                    var pagerNodes = await Driver.WaitElementsSafe(pagerCode, true, 30000);
                    if (pagerNodes.Length == 0)
                    {
                        AddLog(CT.Current.LimitResults, Module1.SERT("襂襥襭襤", 240552203), true);
                        break;
                    }

                    step = 11;
                    // Once the limit is reached, this block is skipped and the loop ends at the
                    // final break.
                    if (Session.Targets.Count < Session.TargetLimit)
                    {
                        step = 12;
                        // The current page marker is looked up only inside the first pager node;
                        // if it is absent, LimitResults is logged and the loop ends.
                        var currentPageNodes = await pagerNodes[0].XPathAsync(currentPageCode);
                        if (currentPageNodes.Length > 0)
                        {
                            step = 13;
                            var pageNumber = await currentPageNodes[0].EvaluateFunctionAsync<string>("el => el.innerText", currentPageNodes[0]);

                            step = 14;
                            // int.Parse throws on non-numeric text; the outer catch then logs step
                            // 14. A marker reading "3" gives a next page of "4".
                            var nextPage = int.Parse(pageNumber) + 1;
                            pageNumber = nextPage.ToString();

                            // If ProsesCode returns no template, a default XPath matches a link
                            // whose text is the page number; otherwise "{page}" in the template is
                            // replaced, so "{page}" becomes "4".
                            App.IsiListKode(ToolId, 201, "", "");
                            var nextPageCode = App.ProsesCode(ToolId, "");
                            if (nextPageCode.IsNullOrEmpty())
                            {
                                nextPageCode = "//a[text()='" + pageNumber + Module1.SERT("ӅӋҿӍӌӌ", 1934951650);
                            }
                            else
                            {
                                nextPageCode = nextPageCode.Replace("{page}", pageNumber);
                            }

                            step = 15;
                            var nextPageNodes = await pagerNodes[0].XPathAsync(nextPageCode);
                            // When no next-page link is found, execution falls through to the
                            // final break and the run ends quietly.
                            if (nextPageNodes.Length > 0)
                            {
                                step = 16;
                                await nextPageNodes[0].EvaluateFunctionAsync("el => el.scrollIntoView()");

                                #region wait before next page
                                // The delay is a random count of seconds between the configured
                                // min and max, multiplied by 1000 for Task.Delay.
                                var nextPageDelay = new RandomGenerator().RandomNumber(Session.Cfg.IntervalNextPageMin, Session.Cfg.IntervalNextPageMax);
                                await Task.Delay(nextPageDelay * 1000);
                                #endregion

                                // After the script runs on the link and a one-second pause,
                                // Session.Page is incremented and continue re-reads the codes for
                                // the new page.
                                await nextPageNodes[0].EvaluateFunctionAsync(Module1.SERT("㈦㉣㉾㉽㉣㈦㉭㈠㈯㈪㈠㈨㉫㉪", 1928081987));
                                await Task.Delay(1000);

                                Session.Page++;
                                continue;
                            }
                        }
                        else
                        {
                            AddLog(CT.Current.LimitResults, Module1.SERT("撼撛撓撚", 1273324789), true);
                        }
                    }

                    #endregion

                    break;
                }
            }
            catch (Exception ex)
            {
                // The step and message are logged with the "Error" label, and the method returns
                // normally.
                AddLog(string.Format("proses get page {0} error \r\n{1}", step, ex.Message), "Error", true);
            }

        }

        #endregion
    }
}
