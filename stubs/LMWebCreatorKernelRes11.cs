// Stand-in for LMWebCreatorKernelRes11, the editor's property classes and controls: only what the plug-in uses.
namespace LMWebCreatorKernelRes11
{
    using System.Windows.Forms;
    using LMHypKernelWrp11;

    public class ClassBasePropertiesObject
    {
        private object _objetBase;

        public void SetObjectBase(ref object objet)
        {
            _objetBase = objet;
        }

        public CLink Link { get; set; }
        public string ToolTip { get; set; }
        public string RollOver { get; set; }
        public string Event_Action { get; set; }
    }

    public class UCManageNameAndAlt : UserControl
    {
        private readonly TextBox _txtName = new TextBox { Dock = DockStyle.Top, ReadOnly = true };

        public UCManageNameAndAlt()
        {
            Controls.Add(_txtName);
        }

        public void Init(CLMKernel kernel, CLMObject objet, string presetName)
        {
            _txtName.Text = objet.objectname;
        }
    }

    /// <summary>The editor's "Options" tab</summary>
    public class TabOptions : UserControl
    {
        public CLMObject Objet;
        public string PresetName;
        private readonly Label _label = new Label { Dock = DockStyle.Fill };

        public TabOptions()
        {
            Controls.Add(_label);
        }

        public void Init(CLMObject objet, string presetName)
        {
            Objet = objet;
            PresetName = presetName;
            _label.Text = presetName + ": " + objet.objectname;
        }
    }

    /// <summary>The editor's "Position" tab</summary>
    public class TabPosition : UserControl
    {
        public CLMObject Objet;
        public bool[] Settings;
        private readonly Label _label = new Label { Dock = DockStyle.Fill };

        public TabPosition()
        {
            Controls.Add(_label);
        }

        public void InitTP(CLMObject objet, params bool[] settings)
        {
            Objet = objet;
            Settings = settings;
            _label.Text = objet.objectname + ": " + string.Join(", ", settings);
        }
    }
}
