/*
 * Provides a page-editor object that embeds a Twitter timeline widget. Init binds the object to
 * its kernel wrapper, loads the two bitmaps, applies mobile layout and resets the content to
 * defaults. The settings live in a LitJson JsonData, while m_widgetsItems is a separate dictionary
 * that Save packs into that JsonData as a JSON string and Load unpacks again. On export, the
 * layout step writes the anchor markup for each instance and ExportToDHTML writes a loader script
 * that injects the widgets script once per page. All instances share one cached property tab,
 * which is rebound to whichever instance is shown.
 */
using LMHypKernelWrp11;
using KernelManageObject;
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
// ----------------
using LitJson;
using System.Reflection;
using System.Resources;
using System.Net;
using Newtonsoft.Json;
using LMWebCreatorCommon;
using Context = LMWebCreatorCommon.Context;
using KernFileIO;
using LMWebCreatorKernelRes11;

namespace JalbeTro
{
    public class OBJTwitter : CLMManageObject
    {
        // *************************
        // definitions ************
        // *************************
        public VBHelpers m_vbh = new VBHelpers();
        /// <summary>
        /// Built in Init from the wrapper and this instance, and handed to the editor by
        /// GetPropertyClass.
        /// </summary>
        public TwitterPropertyClass m_netcomclass;
        CLMKernel m_kernel;
        public System.Drawing.Bitmap m_bmpDraw, m_bmpThumbnail;
        /// <summary>
        /// Holds username, widgetId and twitterWidgetsLoaded, plus m_widgetsItems as a JSON string
        /// once Save has run; Save writes the whole object as it is.
        /// </summary>
        public JsonData m_content;

        /// <summary>
        /// Kept apart from m_content in memory and merged into it only while saving, so the file
        /// nests JSON text inside JSON.
        /// </summary>
        public Dictionary<string, string> m_widgetsItems = new Dictionary<string,string>();

        #region Overrides
        //m_content["username"]: Twitter nick name
        //m_content["widgetId"] : The ID of the widget
        ResourceManager m_ResMan;
        /// <summary>
        /// Replaces any existing content with defaults; Init calls it last, so a Load that follows
        /// overwrites these values.
        /// </summary>
        public void InitializeContent()
        {
            m_content = new JsonData();
            m_content["username"] = "cbcnews";
            m_content["widgetId"] = "YOUR_WIDGET_ID";
            m_content["twitterWidgetsLoaded"] = false; // internal memeber
        }

        public override void Init(object objet) 
        {
            // -------------
            // resources ---
            // -------------
            m_ResMan = new ResourceManager("JalbeTro.strings", this.GetType().Assembly);
            // -------------
            
            m_privateobjectwrp = objet;
            // m_objectwrp reads m_privateobjectwrp, so the wrapper must be assigned first or this
            // call fails on null.
            object kernel;
            m_objectwrp.GetKernel(out kernel); m_kernel = (CLMKernel)kernel;
            // Created after the wrapper and kernel are set, because it receives both the wrapper
            // and this instance.
            m_netcomclass = new TwitterPropertyClass(m_objectwrp, this);
            
            // Both lookups use as, so a missing or non-bitmap resource leaves the field null, and
            // Draw, DrawThumbnail and the next line use these bitmaps directly.
            m_bmpDraw = m_ResMan.GetObject("ImageDraw") as Bitmap;
            m_bmpThumbnail = m_ResMan.GetObject("ImageThumbnail") as Bitmap;
            m_bmpThumbnail.MakeTransparent(System.Drawing.Color.Magenta); // the bitmap has a margin of Magenta

            SupportsApparition = true;
            
            // ---
            // mobile adjustent (bypasses all properties)

            if (Context.CoreCtx.IsMobile) // when the project is in Mobile Web Creator
            {                
                // On mobile the wrapper is forced to a floating, full-width block with 3 px top
                // and bottom margins and no side margins, whatever the properties say.
                m_objectwrp.floating = 1;
                m_objectwrp.IsFullWidth = 1;
                m_objectwrp.margin_top = 3;
                m_objectwrp.margin_bottom = 3;
                m_objectwrp.margin_left = 0;
                m_objectwrp.margin_right = 0;
            }            
            // ---

            InitializeContent();
        }
        
        // ******************************
        // easy m_objectwrp acces

        /// <summary>
        /// Gets the name of the object
        /// </summary>
        public override string ObjectName
        {
            get 
            {
                // Empty until Init supplies a CLMObject wrapper; the exported div id uses this
                // value.
                if (m_objectwrp == null)
                    return "";
                else return m_objectwrp.objectname;
            }
        }
        public CLMObject m_objectwrp
        {
            get
            {
                // The as cast yields null when the stored object is not a CLMObject.
                return m_privateobjectwrp as CLMObject;
            }
        }
        // ******************************


        public override bool Load(KernFileIO.KernFileIO fio)
        {            
            try
            {
                string elements = "";
                // Reads the single wide string that Save wrote with WriteString.
                fio.LoadStringW(ref elements);
                // m_content is replaced before the nested dictionary is read, so if converting
                // m_widgetsItems throws, the catch returns false with the new content already in
                // place and the old dictionary kept.
                m_content = JsonMapper.ToObject(elements); // string to JsonData conversion
                // ->                
                m_widgetsItems = JsonConvert.DeserializeObject<Dictionary<string, string>>((string)m_content["m_widgetsItems"]);
            }
            catch
            {
                return false;
            }
            return true;                
        }
        public override string SetPageMarkerTag()
        {
            // Marker text used for this object type in the page.
            return "Twitter {";
        }

        public override bool Save(KernFileIO.KernFileIO fio)
        {            
            // The dictionary is flattened to a string first so that LitJson can serialize
            // m_content as one value; Load reverses this in two steps.
            m_content["m_widgetsItems"] = JsonConvert.SerializeObject(this.m_widgetsItems); 
            // ----
            string chaine = LitJson.JsonMapper.ToJson(this.m_content);
            fio.WriteString(chaine);
            return true;
        }
        
        /// <summary>
        /// Draw in the device indepented environment (DIE)
        /// </summary>        
        public override void Draw(Graphics graf, int xi, int yi, int wi, int hi)
        {            
            using (SolidBrush brush = new SolidBrush(Color.FromArgb(255, 200, 200, 200)))
                graf.FillRectangle(brush, xi, yi, wi, hi);
            // Width and height are reduced by one so the black border stays inside the filled
            // area.
            graf.DrawRectangle(Pens.Black, xi, yi, wi - 1, hi - 1);
            // Centers the bitmap using the wrapper's size, not wi and hi. Example: w 250 and
            // bitmap width 48 give 101 + 0.5 = 101.5, which Convert.ToInt32 rounds to the even
            // value 102. A bitmap larger than the object gives a negative offset.
            int posx = System.Convert.ToInt32(((m_objectwrp.w - m_bmpDraw.Width) / 2.0) + 0.5);
            int posy = System.Convert.ToInt32(((m_objectwrp.h - m_bmpDraw.Height) / 2.0) + 0.5);
            graf.DrawImage(this.m_bmpDraw, xi + posx, yi + posy);
        }

        /// <summary>
        /// Draws the object small, to represent it in "ToolBox"
        /// </summary>
        /// <param name="graf">The graph instance to use</param>
        /// <param name="wi">the width of the square</param>
        /// <param name="hi">the height of the square</param>
        public override void DrawThumbnail(System.Drawing.Graphics graf, int wi, int hi)
        {            
            // The thumbnail is stretched to the full requested square.
            graf.DrawImage(m_bmpThumbnail, 0, 0, wi, hi);
        }

        public string BuildCSSString(string strCSSObj)
        {
            // Returns the CSS text unchanged.
            return strCSSObj;
        }
        /// <summary>
        /// Defines CSS & DHTML values
        /// </summary>
        /// <param name="strCSSObj"></param>
        /// <param name="strCSSFrame"></param>
        /// <param name="userid"></param>
        public override bool ExportCSSObject(KernFileIO.KernFileIO fio, string strCSSObj, string strCSSFrame, string userid, int zindex, bool visible, int x, int y, int w, int h)
        {
            // The base export runs first, and then the CSS string passed in is appended as it is.
            base.ExportCSSObject(fio, strCSSObj, strCSSFrame, userid, zindex, visible, x, y, w, h);
            strCSSObj = BuildCSSString(strCSSObj);
            fio.WriteString(strCSSObj);            
            return true;
        }
        public string BuildHTMLString()
        {
            string str;            
            
            // Each instance gets its own container, whose id is the object name.
            str = @"<div id='" + this.ObjectName + "'>";           
            // Username and widget id are HTML-encoded because they sit inside single-quoted
            // attributes. Size comes from the wrapper, so a 250 by 250 object yields
            // height='250px' width='250px'.
            str = str + "<a class='twitter-timeline' href='https://twitter.com/" + WebUtility.HtmlEncode(Convert.ToString(m_content["username"])) + "' height='" + m_objectwrp.h + "px' width='" + m_objectwrp.w + "px'";
            str = str + " data-widget-id='" + WebUtility.HtmlEncode(Convert.ToString(m_content["widgetId"])) + "'>";
            str = str + "</a>";
            str = str + "</div>";
            
            return str;
        }
        // ---
        public string GetAppliactionLanguage()
        {
            string language = "";
            // The kernel returns the language through an out parameter; the empty default stays if
            // it sets nothing.
            m_kernel.GetAppliactionLanguage(out language);
            return language;
        }
        public string GetTwitterQueryAppliactionLanguage()
        {
            string language = "";
            m_kernel.GetAppliactionLanguage(out language);
            // Adds a query prefix, so a language of en gives lang=en.
            return "lang=" + language;
        }
        // ---
        public override bool ExportHTMLLayoutObjectPre(KernFileIO.KernFileIO fio, string strFrameStart, string strFrameEnd, string alt, string userid, ref int tab)
        {
            // Writes the full markup before the frame content; nothing else is written here.
            fio.WriteString(BuildHTMLString());
            
            return true;
        }
        /// <summary>
        /// Writes the script that loads the Twitter widgets
        /// </summary>        
        public override bool ExportToDHTML(KernFileIO.KernFileIO fio, string userid, string strBaseParam)
        {
            // The script returns early when an element with id twitter-wjs already exists, so
            // several timelines on a page load widgets.js once. Ready callbacks are queued in t._e
            // until the script runs.
            string funInit = "window.twttr=(function(d,s,id){var js,fjs=d.getElementsByTagName(s)[0],t=window.twttr||{};if(d.getElementById(id))return;js=d.createElement(s);js.id=id;js.src='https://platform.twitter.com/widgets.js';fjs.parentNode.insertBefore(js,fjs);t._e=[];t.ready=function(f){t._e.push(f);};return t;}(document,'script','twitter-wjs'));";
            fio.WriteString(funInit);
            // ----
            return true;
        }
        //func for saving and loading tabs and form fields
        public override string GetPresetName()
        {
            // Uses the same abbreviated resource name that SetTabOptions passes to the tab.
            return this.m_ResMan.GetString("RES_ABRVNAME");
        }

        /// <summary>
        /// Returns the property class for the Magic.Exe editor
        /// </summary>
        /// <returns></returns>
        public override object GetPropertyClass()
        {            
            return m_netcomclass;
        }

        /// <summary>
        /// Shows the property tab of the Magic.Exe editor
        /// </summary>
        /// <param name="tab">The particular tabpage in question</param>
        public override void ShowTabElement(System.Windows.Forms.TabPage tab)
        {            
            // The tab control is cached per dllname in a static dictionary shared by all
            // instances. The first request builds and initializes it, and later requests call
            // Reset to rebind it to the current instance and wrapper.
            TabTwitter te = null;
            // check if the dictionary already contains the property tab for the object. 
            // if not... add it
            if (!CLMManageObject.m_tabelems.ContainsKey(m_objectwrp.dllname))
            {                
                te = new TabTwitter(this, m_objectwrp);
                te.BackColor = Color.FromKnownColor(KnownColor.Control);
                te.ForeColor = Color.FromKnownColor(KnownColor.WindowText);
                te.Dock = System.Windows.Forms.DockStyle.Fill;
                te.Init();
                m_tabelems.Add(m_objectwrp.dllname, te);
            }
            else // otherwise... reset
            {
                te = (TabTwitter)m_tabelems[m_objectwrp.dllname];
                te.Reset(this, m_objectwrp);
            }
            // The cached control is added to whichever TabPage is passed each time.
            tab.Controls.Add(te);           
        }
        /// <summary>
        /// Sets the basic options for the property tab
        /// </summary>
        /// <param name="tab">The particular tabpage in question</param>
        public override void SetTabOptions(object tab)
        {
            dynamic dyn = tab;            
            // Resolved at run time, so the tab object must expose Init taking the wrapper and a
            // string, and a Visible property.
            dyn.Init(m_objectwrp, m_ResMan.GetString("RES_ABRVNAME"));
            dyn.Visible = true;
        }
        /// <summary>
        /// Copies all the instance values to another instance
        /// </summary>
        /// <param name="obj">Instance of the object to copy values to</param>
        public override void CopyFrom(CLMManageObject obj)
        {
            OBJTwitter twtr = obj as OBJTwitter;
            // A round trip through JSON text gives a deep copy, so later edits do not reach the
            // source; the dictionary is copied through its constructor. obj must be an OBJTwitter,
            // or twtr is null.
            string json = LitJson.JsonMapper.ToJson(twtr.m_content);
            m_content = LitJson.JsonMapper.ToObject(json);          
            m_widgetsItems = new Dictionary<string, string>(twtr.m_widgetsItems);
        }
        /// <summary>
        /// Returns default width and height
        /// </summary>
        /// <param name="w">Width of object</param>
        /// <param name="h">Height of object</param>
        public override void GetDefaultWH(ref int w, ref int h)
        {
            // Both modes use width 250; mobile is taller, at 300 instead of 250.
            if (!Context.CoreCtx.IsMobile)
            {
                w = 250;
                h = 250;
            }
            else
            {
                w = 250;
                h = 300;
            }
        }
        /// <summary>
        /// Indicates whether the object wants to offers an url in "linking" dialog (0) or a form name (1)
        /// </summary>
        /// <returns></returns>
        public override int WantLink()
        {
            // 0 selects the URL choice in the linking dialog.
            return 0;
        }
        /// <summary>
        /// Indicates wether the object wants mouse events handled by Magic.Exe environment or not
        /// </summary>
        /// <returns></returns>
        public override bool WantDefaultMouseEvents()
        {
            // Mouse events are not routed to the default editor handling.
            return false;
        }
        /// <summary>
        /// Indicates wether the object wants default visuals in the area where drag/drop, resize etc
        /// </summary>
        /// <returns></returns>
        public override bool WantDefaultVisualActions()
        {
            // Keeps the editor's default drag and resize visuals.
            return true;
        }
        /// <summary>
        /// Indicates wether the object wants y and x in absolute position (false) or toolbox (true)
        /// </summary>
        /// <returns>true if needed</returns>
        public override bool WantDefaultControlBarActions()
        {
            // Opts out of the default control bar actions.
            return false;
        }
        /// <summary>
        /// Sets the tab to "Actions" selected
        /// </summary>
        /// <param name="tab">instance of property tab</param>
        public override void SetTabActions(object tab)
        {
            dynamic dyn = tab;            
            // The Actions tab is hidden for this object.
            dyn.Visible = false;
        }

        
        /// <summary>
        /// Sets the tab to "Position" selected
        /// </summary>
        /// <param name="tab">instance of property tab</param>
        public override void SetTabPosition(object tab)
        {
            dynamic dyn = tab;
            // Passes a fixed set of boolean flags to the position tab, resolved at run time, and
            // then shows it.
            dyn.InitTP(m_objectwrp, true, true, true, false, false, true, true, true, true);
            dyn.Visible = true;
        }

        #endregion
    }
}
