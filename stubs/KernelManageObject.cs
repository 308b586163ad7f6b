// Stand-in for KernelManageObject, the editor's base of its objects: the members the plug-in uses or overrides.
namespace KernelManageObject
{
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    public abstract class CLMManageObject
    {
        public static Dictionary<string, UserControl> m_tabelems = new Dictionary<string, UserControl>();
        public object m_privateobjectwrp;
        public bool SupportsApparition;

        public virtual void Init(object objet) { m_privateobjectwrp = objet; }
        public virtual string ObjectName { get { return ""; } }
        public virtual bool Load(KernFileIO.KernFileIO fio) { return false; }
        public virtual bool Save(KernFileIO.KernFileIO fio) { return false; }
        public virtual string SetPageMarkerTag() { return ""; }
        public virtual void Draw(Graphics graf, int xi, int yi, int wi, int hi) { }
        public virtual void DrawThumbnail(Graphics graf, int wi, int hi) { }
        public virtual bool ExportCSSObject(KernFileIO.KernFileIO fio, string strCSSObj, string strCSSFrame, string userid, int zindex, bool visible, int x, int y, int w, int h) { return true; }
        public virtual bool ExportHTMLLayoutObjectPre(KernFileIO.KernFileIO fio, string strFrameStart, string strFrameEnd, string alt, string userid, ref int tab) { return true; }
        public virtual bool ExportToDHTML(KernFileIO.KernFileIO fio, string userid, string strBaseParam) { return true; }
        public virtual string GetPresetName() { return ""; }
        public virtual object GetPropertyClass() { return null; }
        public virtual void ShowTabElement(TabPage tab) { }
        public virtual void SetTabOptions(object tab) { }
        public virtual void SetTabActions(object tab) { }
        public virtual void SetTabPosition(object tab) { }
        public virtual void CopyFrom(CLMManageObject obj) { }
        public virtual void GetDefaultWH(ref int w, ref int h) { }
        public virtual int WantLink() { return 0; }
        public virtual bool WantDefaultMouseEvents() { return true; }
        public virtual bool WantDefaultVisualActions() { return true; }
        public virtual bool WantDefaultControlBarActions() { return true; }
    }
}
