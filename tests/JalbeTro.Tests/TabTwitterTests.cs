/*
 * Checks the Twitter tab. The first test serves a saved page from a local HTTP server and waits
 * for the tab to list the widgets found in it. It then picks one and checks the undo step, the
 * content and the exported HTML. The second test shows that one tab control serves every object
 * and shows each object's saved list and choice.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using KernelManageObject;
using LMHypKernelWrp11;
using Xunit;

namespace JalbeTro.Tests
{
    public class TabTwitterTests
    {
        static ComboBox ShowTab(OBJTwitter twitter)
        {
            var page = new TabPage();
            twitter.ShowTabElement(page);
            return (ComboBox)page.Controls.Find("cbxWidgets", true)[0];
        }

        [Fact]
        public void Tab_lists_the_widgets_of_the_page_and_the_choice_is_exported()
        {
            // Port 0 lets the system pick a free port. The listener is stopped at once so that
            // HttpListener can take that port.
            var port = new TcpListener(IPAddress.Loopback, 0);
            port.Start();
            string baseUrl = "http://127.0.0.1:" + ((IPEndPoint)port.LocalEndpoint).Port;
            port.Stop();
            var twitterPage = new HttpListener();
            twitterPage.Prefixes.Add(baseUrl + "/");
            twitterPage.Start();
            byte[] login = File.ReadAllBytes(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "login"));
            // Answers a single request with the bytes of the login file from the test output
            // folder.
            twitterPage.BeginGetContext(ar =>
            {
                var response = twitterPage.EndGetContext(ar).Response;
                response.OutputStream.Write(login, 0, login.Length);
                response.Close();
            }, null);
            // Replaces the scheme and host of the address the browser window loads, so the page
            // comes from the local server.
            Environment.SetEnvironmentVariable("WEBSERVICES_BASE_URL", baseUrl);
            // The tab controls are cached in a static dictionary, and clearing it makes ShowTab
            // build the tab afresh.
            CLMManageObject.m_tabelems.Clear();
            try
            {
                var twitter = Editor.Insert();
                var cbxWidgets = ShowTab(twitter);
                // The page loads on a pool thread and reaches the window through BeginInvoke.
                // Messages are therefore pumped until the list fills or 30 seconds pass.
                for (var until = DateTime.Now.AddSeconds(30); cbxWidgets.Items.Count == 0 && DateTime.Now < until; Thread.Sleep(10))
                    Application.DoEvents();

                Assert.Equal(new[] { "cbcnews", "jalbetro" }, cbxWidgets.Items.Cast<KeyValuePair<string, string>>().Select(item => item.Value));
                object kernel;
                twitter.m_objectwrp.GetKernel(out kernel);
                int undoSteps = ((CLMKernel)kernel).UndoSteps.Count;
                cbxWidgets.SelectedIndex = 1;
                // Choosing an entry records exactly one undo step and sets the username that the
                // export uses.
                Assert.Equal(undoSteps + 1, ((CLMKernel)kernel).UndoSteps.Count);
                Assert.Equal("jalbetro", (string)twitter.m_content["username"]);
                Assert.Contains("data-widget-id='354810987654321098'", twitter.BuildHTMLString());
            }
            finally
            {
                Environment.SetEnvironmentVariable("WEBSERVICES_BASE_URL", null);
                twitterPage.Close();
            }
        }

        [Fact]
        public void Tab_is_reused_for_another_object_and_shows_its_saved_list_and_choice()
        {
            CLMManageObject.m_tabelems.Clear();
            var first = Editor.Insert();
            first.m_content["twitterWidgetsLoaded"] = true;
            first.m_widgetsItems["1"] = "cbcnews";
            var second = Editor.Insert("Twitter2");
            second.m_content["twitterWidgetsLoaded"] = true;
            second.m_content["widgetId"] = "3";
            second.m_widgetsItems["2"] = "jalbetro";
            second.m_widgetsItems["3"] = "lmsoft";

            var firstList = ShowTab(first);
            var secondList = ShowTab(second);

            Assert.Same(firstList, secondList);
            Assert.Equal(new KeyValuePair<string, string>("3", "lmsoft"), secondList.SelectedItem);
            // Only the second object's two entries are listed, so the shared list was refilled
            // rather than added to.
            Assert.Equal(2, secondList.Items.Count);
        }
    }
}
