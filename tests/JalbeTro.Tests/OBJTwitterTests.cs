/*
 * Checks OBJTwitter through the steps the editor takes: insertion defaults on desktop and mobile,
 * drawing, saving and loading, the three export calls, the property grid, copying and the tabs.
 * Each test inserts its own object through Editor.Insert. The file tests write through Written and
 * read the result back.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using LMWebCreatorCommon.Context;
using LMWebCreatorKernelRes11;
using Xunit;

namespace JalbeTro.Tests
{
    public class OBJTwitterTests
    {
        /// <summary>
        /// Creates an empty temporary file and runs the writer on it. The file object is disposed
        /// so the output is flushed before the path is returned for reading.
        /// </summary>
        static string Written(Action<KernFileIO.KernFileIO> write)
        {
            string path = Path.GetTempFileName();
            using (var fio = new KernFileIO.KernFileIO(path, true))
                write(fio);
            return path;
        }

        [Fact]
        public void Insert_loads_art_and_name_and_sets_default_content()
        {
            var twitter = Editor.Insert();

            Assert.Equal("Twitter", twitter.GetPresetName());
            // The page picture is 48 pixels wide, and the centring checks below depend on that
            // size.
            Assert.Equal(48, twitter.m_bmpDraw.Width);
            Assert.Equal("cbcnews", (string)twitter.m_content["username"]);
            Assert.Equal("YOUR_WIDGET_ID", (string)twitter.m_content["widgetId"]);
            Assert.Equal(0, twitter.m_objectwrp.IsFullWidth);
            Assert.Equal(new[] { 250, 250 }, new[] { twitter.m_objectwrp.w, twitter.m_objectwrp.h });
        }

        [Fact]
        public void Insert_in_mobile_mode_floats_full_width_with_margins()
        {
            // The flag is static, so it is restored in finally; otherwise every later test would
            // insert in mobile mode.
            CoreCtx.IsMobile = true;
            try
            {
                var o = Editor.Insert().m_objectwrp;
                // In the order floating, full width, top, bottom, left and right margins: floating
                // and full width are on, with 3 above and below and none at the sides.
                Assert.Equal(new[] { 1, 1, 3, 3, 0, 0 }, new[] { o.floating, o.IsFullWidth, o.margin_top, o.margin_bottom, o.margin_left, o.margin_right });
                Assert.Equal(new[] { 250, 300 }, new[] { o.w, o.h });
            }
            finally
            {
                CoreCtx.IsMobile = false;
            }
        }

        [Fact]
        public void Draw_centres_the_picture_in_the_frame_and_thumbnail_drops_the_magenta_margin()
        {
            var twitter = Editor.Insert();
            using (var page = new Bitmap(300, 300))
            using (var g = Graphics.FromImage(page))
            {
                // The 48-pixel picture is centred in the 250 frame at (10, 20). Its left edge is
                // 10 + (250 - 48) / 2 = 111, so its middle pixel 24 lands at 135, and at 20 + 101
                // + 24 = 145 down. The point (110, 120) lies just outside the picture and shows
                // the grey background.
                twitter.Draw(g, 10, 20, 250, 250);
                Assert.Equal(Color.Black.ToArgb(), page.GetPixel(10, 20).ToArgb());
                Assert.Equal(Color.FromArgb(200, 200, 200).ToArgb(), page.GetPixel(10 + 100, 20 + 100).ToArgb());
                Assert.Equal(twitter.m_bmpDraw.GetPixel(24, 24).ToArgb(), page.GetPixel(10 + 125, 20 + 125).ToArgb());
            }
            using (var toolbox = new Bitmap(24, 24))
            using (var g = Graphics.FromImage(toolbox))
            {
                twitter.DrawThumbnail(g, 24, 24);
                // The thumbnail's corner stays fully transparent while its centre is opaque, so
                // the magenta margin is not drawn.
                Assert.Equal(0, toolbox.GetPixel(0, 0).A);
                Assert.Equal(255, toolbox.GetPixel(12, 12).A);
            }
        }

        [Fact]
        public void Save_then_Load_gives_back_the_content_and_the_widget_list()
        {
            var twitter = Editor.Insert();
            twitter.m_content["widgetId"] = "42";
            twitter.m_widgetsItems["42"] = "jalbetro";
            // The widget list is saved with the content, so a fresh object named Twitter2 gets
            // both back.
            string path = Written(fio => Assert.True(twitter.Save(fio)));

            var opened = Editor.Insert("Twitter2");
            using (var fio = new KernFileIO.KernFileIO(path, false))
                Assert.True(opened.Load(fio));
            Assert.Equal("42", (string)opened.m_content["widgetId"]);
            Assert.Equal("jalbetro", opened.m_widgetsItems["42"]);

            // A file holding only a username object is refused: Load returns false.
            File.WriteAllText(path, "{\"username\":\"cbcnews\"}");
            using (var fio = new KernFileIO.KernFileIO(path, false))
                Assert.False(opened.Load(fio));
        }

        [Fact]
        public void Export_writes_the_css_the_encoded_timeline_link_and_the_widgets_script()
        {
            var twitter = Editor.Insert();
            // The ampersand checks that the username is HTML-encoded in the link as a&amp;b.
            twitter.m_content["username"] = "a&b";
            twitter.m_content["widgetId"] = "42";
            int tab = 0;
            string[] page = File.ReadAllLines(Written(fio =>
            {
                twitter.ExportCSSObject(fio, "#Twitter1 { left:5px }", "", "Twitter1", 1, true, 5, 6, 250, 250);
                twitter.ExportHTMLLayoutObjectPre(fio, "", "", "", "Twitter1", ref tab);
                twitter.ExportToDHTML(fio, "Twitter1", "");
            }));

            // Each export call writes one line: the CSS rule exactly as passed, then the layout
            // div, then the script that loads the widgets.
            Assert.Equal("#Twitter1 { left:5px }", page[0]);
            Assert.Equal("<div id='Twitter1'><a class='twitter-timeline' href='https://twitter.com/a&amp;b' height='250px' width='250px' data-widget-id='42'></a></div>", page[1]);
            Assert.Contains("js.src='https://platform.twitter.com/widgets.js'", page[2]);
        }

        [Fact]
        public void Property_grid_hides_link_tooltip_rollover_and_action()
        {
            var properties = TypeDescriptor.GetProperties(Editor.Insert().GetPropertyClass());

            foreach (string name in new[] { "Link", "ToolTip", "RollOver", "Event_Action" })
                Assert.False(properties[name].IsBrowsable, name);
        }

        [Fact]
        public void CopyFrom_takes_a_copy_of_the_other_content()
        {
            var source = Editor.Insert();
            source.m_content["widgetId"] = "42";
            var copy = Editor.Insert("Twitter2");

            copy.CopyFrom(source);
            // Changing the source after the copy shows that the copy holds its own content rather
            // than sharing the source's.
            source.m_content["widgetId"] = "7";

            Assert.Equal("42", (string)copy.m_content["widgetId"]);
        }

        [Fact]
        public void Editor_tabs_get_the_object_and_its_settings_and_actions_is_hidden()
        {
            var twitter = Editor.Insert();
            // The tabs start hidden, so the test can see that the object shows these two tabs and
            // hides the actions tab.
            var options = new TabOptions { Visible = false };
            var position = new TabPosition { Visible = false };
            var actions = new UserControl();

            twitter.SetTabOptions(options);
            twitter.SetTabPosition(position);
            twitter.SetTabActions(actions);

            Assert.Same(twitter.m_objectwrp, options.Objet);
            Assert.Equal("Twitter", options.PresetName);
            Assert.Equal(new[] { true, true, true, false, false, true, true, true, true }, position.Settings);
            Assert.True(options.Visible && position.Visible);
            Assert.False(actions.Visible);
        }
    }
}
