// Stand-in for the editor's browser window (LMWebCreatorKernelRes11.FormWebServicesBrowser): no browser control runs here.
// It loads the address in the background and shows the page's text; WEBSERVICES_BASE_URL, when set, replaces the scheme and host.
namespace LMWebCreatorKernelRes11
{
    using System;
    using System.Net;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;

    public class FormWebServicesBrowser : Form
    {
        public class DocumentCompletedEventArgs : EventArgs
        {
            public HtmlAgilityPack.HtmlDocument Document { get; set; }
        }

        public event EventHandler<DocumentCompletedEventArgs> DocumentCompleted;

        private readonly TextBox _txtPage = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both };

        public FormWebServicesBrowser(string url)
        {
            string baseUrl = Environment.GetEnvironmentVariable("WEBSERVICES_BASE_URL");
            if (!string.IsNullOrEmpty(baseUrl))
                url = baseUrl.TrimEnd('/') + new Uri(url).PathAndQuery;
            Text = url;
            Controls.Add(_txtPage);
            CreateHandle(); // the page is handed to the window's thread through it

            ThreadPool.QueueUserWorkItem(delegate
            {
                string html;
                try
                {
                    html = new WebClient { Encoding = Encoding.UTF8 }.DownloadString(url);
                }
                catch (Exception ex)
                {
                    html = "<html><body>" + WebUtility.HtmlEncode(ex.Message) + "</body></html>";
                }
                try
                {
                    BeginInvoke((Action)(() => OnDocumentCompleted(html)));
                }
                catch (InvalidOperationException) // the window was disposed while loading: the page is dropped
                {
                }
            });
        }

        private void OnDocumentCompleted(string html)
        {
            var document = new HtmlAgilityPack.HtmlDocument();
            document.LoadHtml(html);
            _txtPage.Text = document.DocumentNode.InnerText.Trim();
            DocumentCompleted?.Invoke(this, new DocumentCompletedEventArgs { Document = document });
        }
    }
}
