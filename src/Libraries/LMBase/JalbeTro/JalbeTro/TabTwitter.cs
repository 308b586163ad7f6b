/*
 * Lets the user pick a Twitter widget for an OBJTwitter object inside a tab. The constructor reads
 * the kernel and the application language from the wrapped CLMObject. Init, or Reset, which first
 * clears the done flag, fills the name/alt control and then the widget combo box. Widget lists
 * come from a FormWebServicesBrowser opened on a login link: when its page completes, the body's
 * class is checked for "logged-in", and if it is present the "widgets-list-item" entries are
 * parsed into _obj.m_widgetsItems, mapping id to name. Picking a widget pushes an undo step and
 * writes widgetId and username into _obj.m_content.
 */
namespace JalbeTro
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using HtmlAgilityPack;
    using LitJson;
    using LMHypKernelWrp11;
    using LMWebCreatorKernelRes11;
    using LMWebCreatorCommon;
    using LMWebCreatorCommon.Context;

    /// <summary>
    /// TabTwitter
    /// </summary>
    public partial class TabTwitter : UserControl
    {
        /// <summary>
        /// While false, Init refills the tab and cbxWidgets_SelectedIndexChanged ignores every
        /// selection change, so no undo step or content write happens.
        /// </summary>
        private bool _blnInitDone = false;
        /// <summary>
        /// Only one browser form is kept; each new request disposes the previous one before
        /// replacing it.
        /// </summary>
        private FormWebServicesBrowser _formWebServicesBrowser;

        public LMHypKernelWrp11.CLMObject _objwrp;
        public OBJTwitter _obj;
        public LMHypKernelWrp11.CLMKernel m_kernel;               // VALNORO interface
        public string lang;                                       // Language
        public string slang;                                      // Sub-language 

        public TabTwitter(OBJTwitter objmanage, CLMObject obj)
        {
            _obj = objmanage;
            _objwrp = obj;
            object pkernel;
            _objwrp.GetKernel(out pkernel);
            m_kernel = (CLMKernel)pkernel;
            string language;
            m_kernel.GetAppliactionLanguage(out language);
            // The language must contain a dash: "fr-FR" gives lang "fr" and slang "FR", while a
            // value with no dash makes languageParts[1] throw.
            var languageParts = language.Split('-');

            lang = languageParts[0];
            slang = languageParts[1];

            InitializeComponent();

            if (!CoreCtx.IsMobile)
                PanelName.Visible = false;
        }

        public void Init()
        {
            // ResMan is recreated on every call, even when the rest of the init is skipped.
            ResMan = new System.Resources.ResourceManager("JalbeTro.strings", this.GetType().Assembly);

            if (_blnInitDone)
                return;

            // -- Name/Alt
            UcManageNameAndAlt1.Init(m_kernel, _objwrp,
                _obj.GetPresetName());

            // -- Main controls
            this.FillTab();
            _blnInitDone = true;
        }

        public void Reset(OBJTwitter objmanage, CLMObject obj)
        {
            // Clearing the flag forces Init to refill everything for the new object; m_kernel
            // stays the one taken in the constructor.
            _blnInitDone = false;
            _obj = objmanage;
            _objwrp = obj;
            this.Init();
        }

        void FillTab()
        {
            // The flag is set before the fetch, so every later fill reuses the cached
            // m_widgetsItems instead of loading again.
            if ((bool)_obj.m_content["twitterWidgetsLoaded"])
            {
                // widgets items have been already loaded
                this.fillCbxWidgets();
            }
            else
            {
                // fetch widgets items the first time
                _obj.m_content["twitterWidgetsLoaded"] = true;
                this.getTwitterWidgets(false, false);
            }
        }

        void btnLoadWidgets_Click(object sender, EventArgs e)
        {
            this.getTwitterWidgets(false, false);
        }

        /// <summary>
        /// When both flags are true, displayBrowser wins. In the default mode, a page that is not
        /// logged in escalates to the dialog, while the "if available" mode stays silent.
        /// </summary>
        void getTwitterWidgets(bool displayBrowser = false, bool reloadTwitterWidgetsIfAvailableOnly = false)
        {
            _formWebServicesBrowser?.Dispose();
            _formWebServicesBrowser = new FormWebServicesBrowser(this.getTwitterLoginLink());
            if (displayBrowser)
            {
                _formWebServicesBrowser.FormClosed += this.FormWebServicesBrowser_FormClosed;
                _formWebServicesBrowser.ShowDialog();
            }
            else if (reloadTwitterWidgetsIfAvailableOnly)
            {
                _formWebServicesBrowser.DocumentCompleted += this.reloadTwitterWidgetsIfAvailable;
            }
            else
            {
                _formWebServicesBrowser.DocumentCompleted += this.reloadTwitterWidgets;
            }
        }

        void reloadTwitterWidgets(object sender, FormWebServicesBrowser.DocumentCompletedEventArgs e)
        {
            // Detaching first makes the handler run once for this browser instance.
            _formWebServicesBrowser.DocumentCompleted -= this.reloadTwitterWidgets;

            if (this.isLoggedInTwitter(e.Document))
            {
                this.parseTwitterWidgets(true, e.Document);
            }
            else
            {
                // After the dialog closes, FormWebServicesBrowser_FormClosed starts a silent
                // reload, so a successful login is picked up automatically.
                this.getTwitterWidgets(true, false);
            }
        }

        void reloadTwitterWidgetsIfAvailable(object sender, FormWebServicesBrowser.DocumentCompletedEventArgs e)
        {
            _formWebServicesBrowser.DocumentCompleted -= this.reloadTwitterWidgetsIfAvailable;

            // No dialog is opened here, so closing the browser without logging in ends the chain
            // instead of reopening it.
            if(this.isLoggedInTwitter(e.Document))
            {
                this.parseTwitterWidgets(true, e.Document);
            }
        }

        bool isLoggedInTwitter(HtmlAgilityPack.HtmlDocument document)
        {
            bool blLoggedInTwitter = false;

            // First() throws InvalidOperationException when the document has no body element.
            var body = document.DocumentNode.GetElementsByTagName("body").First();
            // This is a substring test, so any class value containing "logged-in" counts.
            if(body.GetAttributeValue("class", "").IndexOf("logged-in") >= 0)
            {
                blLoggedInTwitter = true;
            }

            return blLoggedInTwitter;
        }

        void parseTwitterWidgets(bool ignoreIfNotLoggedIn, HtmlAgilityPack.HtmlDocument doc)
        {
            if (doc != null)
            {
                if (this.isLoggedInTwitter(doc))
                {
                    var lis = doc.DocumentNode.GetElementsByTagName("li");
                    // The list is cleared only once the page is logged in, so a failed load keeps
                    // the earlier items.
                    _obj.m_widgetsItems.Clear();
                    foreach (var li in lis)
                    {
                        if (li.GetAttributeValue("class", "") == "widgets-list-item")
                        {
                            // For an h3 whose inner HTML is "Widget (@someuser)", splitting on '@'
                            // leaves "someuser)", and splitting on ')' yields "someuser".
                            string name = li.GetElementsByTagName("h3").First().InnerHtml.Split('@').Last().Split(')')[0];
                            // A form action of "/settings/widgets/12345" yields the id "12345".
                            string id = li.GetElementsByTagName("form").First().GetAttributeValue("action", "").Split('/').Last();
                            // The indexer overwrites existing keys, so a duplicate id keeps the
                            // last name seen.
                            _obj.m_widgetsItems[id] = name;
                        }
                    }

                    this.fillCbxWidgets();
                }
            }
        }

        void fillCbxWidgets()
        {
            // An empty Key means the stored widgetId matched no item, and the binding's own first
            // item stays selected.
            KeyValuePair<string, string> defaultSelected = new KeyValuePair<string, string>("", "");
            foreach (var widgetItem in _obj.m_widgetsItems)
            {
                if (widgetItem.Key == (string)_obj.m_content["widgetId"])
                {
                    defaultSelected = widgetItem;
                    break;
                }
            }

            bool initDone = _blnInitDone;
            _blnInitDone = false;                                   // binding selects the first item: no undo step for it
            cbxWidgets.DataSource = _obj.m_widgetsItems.ToList();
            cbxWidgets.DisplayMember = "Value";
            // The handler reads SelectedItem rather than SelectedValue, so the key is still
            // available even though both members show Value.
            cbxWidgets.ValueMember = "Value";

            // restore informations of selected widget...
            if(defaultSelected.Key != "")
            {
                cbxWidgets.SelectedItem = defaultSelected;
            }
            _blnInitDone = initDone;
            // When called from Init, the flag is still false, so this returns at once; only later
            // asynchronous loads can write to the content.
            this.cbxWidgets_SelectedIndexChanged(cbxWidgets, EventArgs.Empty);  // stores the shown widget when it isn't the stored one
        }

        string getTwitterLoginLink()
        {
            // Both language values come from _obj and are appended after the URL-encoded redirect
            // to the widgets settings page.
            return "https://twitter.com/login?redirect_after_login=%2Fsettings%2Fwidgets%3Flang%3D" + _obj.GetAppliactionLanguage() + "&" + _obj.GetTwitterQueryAppliactionLanguage();
        }

        void btnManage_Click(object sender, EventArgs e)
        {
            _formWebServicesBrowser?.Dispose();
            _formWebServicesBrowser = new FormWebServicesBrowser(this.getTwitterLoginLink());
            _formWebServicesBrowser.FormClosed += this.FormWebServicesBrowser_FormClosed;
            // Unlike getTwitterWidgets, this always shows the dialog, whatever the login state.
            _formWebServicesBrowser.ShowDialog();
        }

        void FormWebServicesBrowser_FormClosed(object sender, FormClosedEventArgs e)
        {
            _formWebServicesBrowser.FormClosed -= this.FormWebServicesBrowser_FormClosed;
            // The silent reload creates a new browser and disposes of this one.
            this.getTwitterWidgets(false, true);
        }

        void cbxWidgets_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_blnInitDone) return;

            if (cbxWidgets.SelectedIndex >= 0)
            {
                var selectedItem = (KeyValuePair<string, string>)cbxWidgets.SelectedItem;
                // Reselecting the widget that is already stored writes nothing and pushes no undo
                // step.
                if ((string)_obj.m_content["widgetId"] != selectedItem.Key)         // prevent double times selection
                {
                    //Controls -> Objects
                    object JtwitterObjwrp = _objwrp;
                    // The undo snapshot is taken before the two writes, so undoing restores the
                    // previous widget and username together.
                    m_kernel.PushUndoModifyObject(ref JtwitterObjwrp, false);
                    _obj.m_content["widgetId"] = selectedItem.Key;
                    _obj.m_content["username"] = selectedItem.Value;
                }
            }
        }

        /// <summary>
        /// A mutable id/name pair; both values are set in the constructor and through the
        /// properties.
        /// </summary>
        public class PhotogalleryItem
        {
            private string _mID;
            public string ID
            {
                get { return _mID; }
                set { _mID = value; }
            }

            private string _mName;
            public string Name
            {
                get { return _mName; }
                set { _mName = value; }
            }

            public PhotogalleryItem(string id, string name)
            {
                _mID = id;
                _mName = name;
            }
        }
    }
}
