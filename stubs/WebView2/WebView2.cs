// Stand-in for Microsoft.Web.WebView2 (WinForms control and Core), which needs the Windows-only WebView2 runtime.
// The control keeps the HTML it is given and shows that page's text in a read-only text box; no page script runs.
using System.Net;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Microsoft.Web.WebView2.Core
{
    public class CoreWebView2
    {
        private readonly WinForms.WebView2 view;
        internal CoreWebView2(WinForms.WebView2 view) { this.view = view; }

        public void NavigateToString(string htmlContent) => view.Show(htmlContent);
    }
}

namespace Microsoft.Web.WebView2.WinForms
{
    public class WebView2 : Control
    {
        private readonly TextBox text = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill };

        public WebView2() { Controls.Add(text); }

        /// <summary>Null until EnsureCoreWebView2Async has run, as with the real control.</summary>
        public Core.CoreWebView2 CoreWebView2 { get; private set; }

        /// <summary>The last HTML given to NavigateToString.</summary>
        public string Html { get; private set; }

        public Task EnsureCoreWebView2Async(object environment = null)
        {
            if (CoreWebView2 == null) CoreWebView2 = new Core.CoreWebView2(this);
            return Task.CompletedTask;
        }

        internal void Show(string html)
        {
            Html = html;
            string s = Regex.Replace(html ?? "", @"<(script|style|head)\b.*?</\1\s*>", "", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            s = Regex.Replace(s, @"<br\s*/?>|</p\s*>|</div\s*>|</tr\s*>|</h\d\s*>|</li\s*>", "\r\n", RegexOptions.IgnoreCase);
            text.Text = WebUtility.HtmlDecode(Regex.Replace(s, "<[^>]*>", "")).Trim();
        }
    }
}
