// Does the editor's part, and no more: inserts the Twitter object on a page, shows it and its tabs, saves, exports and duplicates it.
// TwitterHost.exe PROJECT [--mobile]
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using JalbeTro;
using LMHypKernelWrp11;
using LMWebCreatorCommon.Context;
using LMWebCreatorKernelRes11;

static class Program
{
    /// <summary>
    /// Used both to draw the object on the page and as the left and top of its absolute CSS
    /// position in Export, so the exported page places the object where the window shows it.
    /// </summary>
    const int X = 20, Y = 50; // the object's place on the page

    /// <summary>
    /// One kernel for every object inserted in this run.
    /// </summary>
    static readonly CLMKernel Kernel = new CLMKernel();
    /// <summary>
    /// Insert increments this before using it, so the first object is named Twitter1 and each
    /// Duplicate takes the next number.
    /// </summary>
    static int objects;
    /// <summary>
    /// The object being edited. The paint handlers and Show read this field each time they run, so
    /// after Duplicate replaces it they follow the copy.
    /// </summary>
    static OBJTwitter twitter;
    static readonly Panel Page = new Panel { Dock = DockStyle.Fill, BackColor = System.Drawing.Color.White };
    static readonly Panel Toolbox = new Panel { Left = 2, Top = 2, Width = 32, Height = 32 };
    static readonly TabPage TwitterTab = new TabPage("Twitter");
    static readonly PropertyGrid Properties = new PropertyGrid { Dock = DockStyle.Fill };
    static readonly TabOptions Options = new TabOptions { Dock = DockStyle.Fill };
    static readonly TabPosition Position = new TabPosition { Dock = DockStyle.Fill };
    static readonly UserControl Actions = new UserControl { Dock = DockStyle.Fill };
    static readonly Label Status = new Label { AutoSize = true };

    [STAThread]
    static void Main(string[] args)
    {
        // The project path is required: with no argument this throws before any window opens.
        string project = args[0];
        // Set before Insert, because insertion reads the mode: the tests show that a mobile insert
        // floats at full width with a default size of 250 by 300.
        CoreCtx.IsMobile = args.Contains("--mobile");
        twitter = Insert();
        // A missing file is not an error. The object keeps the defaults from Insert, and Save
        // later creates the file.
        if (File.Exists(project))
            using (var fio = new KernFileIO.KernFileIO(project, false))
                Status.Text = twitter.Load(fio) ? "Opened " + project : project + " is not a Twitter project: Load returned false";

        var form = new Form { Text = "TwitterHost - " + project, Width = 900, Height = 500 };
        var tabs = new TabControl { Dock = DockStyle.Right, Width = 360 };
        tabs.TabPages.Add(TwitterTab);
        foreach (var (name, tab) in new (string, Control)[] { ("Properties", Properties), ("Options", Options), ("Position", Position), ("Actions", Actions) })
        {
            var page = new TabPage(name);
            page.Controls.Add(tab);
            tabs.TabPages.Add(page);
        }
        var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 32 };
        buttons.Controls.Add(Button("Save", delegate
        {
            using (var fio = new KernFileIO.KernFileIO(project, true))
                twitter.Save(fio);
            Status.Text = "Saved " + project;
        }));
        buttons.Controls.Add(Button("Export", delegate
        {
            // The page is written beside the project with .html appended, so site.prj gives
            // site.prj.html.
            Export(project + ".html");
            Status.Text = "Exported " + project + ".html";
        }));
        buttons.Controls.Add(Button("Duplicate", delegate
        {
            // The copy gets the next name and then takes the current object's content. It becomes
            // the current object, and Show rebinds the page and every tab to it.
            var copy = Insert();
            copy.CopyFrom(twitter);
            twitter = copy;
            Show();
        }));
        buttons.Controls.Add(Status);

        Page.Paint += (s, e) => twitter.Draw(e.Graphics, X, Y, twitter.m_objectwrp.w, twitter.m_objectwrp.h);
        Toolbox.Paint += (s, e) => twitter.DrawThumbnail(e.Graphics, Toolbox.Width, Toolbox.Height);
        Page.Controls.Add(Toolbox);
        form.Controls.Add(Page);
        form.Controls.Add(tabs);
        form.Controls.Add(buttons);
        Show();
        Application.Run(form);
    }

    /// <summary>Inserts a new Twitter object on the page, as the editor does</summary>
    static OBJTwitter Insert()
    {
        var objet = new CLMObject(Kernel) { objectname = "Twitter" + ++objects, dllname = "JalbeTro" };
        var obj = new OBJTwitter();
        obj.Init(objet);
        // Runs after Init and writes the default size straight into the wrapper's w and h through
        // ref. Draw and Export later read that size.
        obj.GetDefaultWH(ref objet.w, ref objet.h);
        return obj;
    }

    /// <summary>Shows the current object on the page and in the tabs</summary>
    static void Show()
    {
        Page.Invalidate();
        Toolbox.Invalidate();
        twitter.ShowTabElement(TwitterTab);
        Properties.SelectedObject = twitter.GetPropertyClass();
        twitter.SetTabOptions(Options);
        twitter.SetTabPosition(Position);
        twitter.SetTabActions(Actions);
    }

    static void Export(string path)
    {
        // Writes one page in document order: the CSS inside the style element, the layout markup
        // in the body, then the script. For Twitter1 at 250 by 250 the rule is #Twitter1 {
        // position:absolute; left:20px; top:50px; width:250px; height:250px; }.
        CLMObject o = twitter.m_objectwrp;
        using (var fio = new KernFileIO.KernFileIO(path, true))
        {
            fio.WriteString("<!DOCTYPE html><html><head><style>");
            twitter.ExportCSSObject(fio, "#" + o.objectname + " { position:absolute; left:" + X + "px; top:" + Y + "px; width:" + o.w + "px; height:" + o.h + "px; }", "", o.objectname, 1, true, X, Y, o.w, o.h);
            fio.WriteString("</style></head><body>");
            int tab = 0;
            twitter.ExportHTMLLayoutObjectPre(fio, "", "", "", o.objectname, ref tab);
            fio.WriteString("<script>");
            twitter.ExportToDHTML(fio, o.objectname, "");
            fio.WriteString("</script></body></html>");
        }
    }

    static Button Button(string text, EventHandler click)
    {
        var button = new Button { Text = text, AutoSize = true };
        button.Click += click;
        return button;
    }
}
