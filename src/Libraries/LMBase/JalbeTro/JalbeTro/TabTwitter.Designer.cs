namespace JalbeTro
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using LMUtilRes11;

    public partial class TabTwitter : UserControl
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing
                && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(TabTwitter));
            this.PanelName = new Panel();
            this.UcManageNameAndAlt1 = new LMWebCreatorKernelRes11.UCManageNameAndAlt();
            this.Panel1 = new Panel();
            this.label2 = new Label();
            this.LmShadowLine1 = new LMShadowLine();
            this.label1 = new Label();
            this.cbxWidgets = new ComboBox();
            this.btnManage = new Button();
            this.btnLoadWidgets = new Button();
            this.PanelName.SuspendLayout();
            this.Panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // PanelName
            // 
            resources.ApplyResources(this.PanelName, "PanelName");
            this.PanelName.Controls.Add(this.UcManageNameAndAlt1);
            this.PanelName.Name = "PanelName";
            // 
            // UcManageNameAndAlt1
            // 
            resources.ApplyResources(this.UcManageNameAndAlt1, "UcManageNameAndAlt1");
            this.UcManageNameAndAlt1.Name = "UcManageNameAndAlt1";
            // 
            // Panel1
            // 
            resources.ApplyResources(this.Panel1, "Panel1");
            this.Panel1.Controls.Add(this.label2);
            this.Panel1.Controls.Add(this.LmShadowLine1);
            this.Panel1.Controls.Add(this.label1);
            this.Panel1.Controls.Add(this.cbxWidgets);
            this.Panel1.Controls.Add(this.btnManage);
            this.Panel1.Controls.Add(this.btnLoadWidgets);
            this.Panel1.Name = "Panel1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // LmShadowLine1
            // 
            resources.ApplyResources(this.LmShadowLine1, "LmShadowLine1");
            this.LmShadowLine1.Name = "LmShadowLine1";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // cbxWidgets
            // 
            resources.ApplyResources(this.cbxWidgets, "cbxWidgets");
            this.cbxWidgets.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbxWidgets.FormattingEnabled = true;
            this.cbxWidgets.Name = "cbxWidgets";
            this.cbxWidgets.SelectedIndexChanged += new EventHandler(this.cbxWidgets_SelectedIndexChanged);
            // 
            // btnManage
            // 
            resources.ApplyResources(this.btnManage, "btnManage");
            this.btnManage.Name = "btnManage";
            this.btnManage.UseVisualStyleBackColor = true;
            this.btnManage.Click += new EventHandler(this.btnManage_Click);
            // 
            // btnLoadWidgets
            // 
            resources.ApplyResources(this.btnLoadWidgets, "btnLoadWidgets");
            this.btnLoadWidgets.Name = "btnLoadWidgets";
            this.btnLoadWidgets.UseVisualStyleBackColor = true;
            this.btnLoadWidgets.Click += new EventHandler(this.btnLoadWidgets_Click);
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.Panel1);
            this.Controls.Add(this.PanelName);
            this.Name = "TabTwitter";
            this.PanelName.ResumeLayout(false);
            this.Panel1.ResumeLayout(false);
            this.Panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #region Copiés du designer main

        internal Panel PanelName;
        internal Panel Panel1;
        LMWebCreatorKernelRes11.UCManageNameAndAlt UcManageNameAndAlt1;

        #endregion

        private System.Resources.ResourceManager ResMan;
        Button btnLoadWidgets;
        Button btnManage;
        ComboBox cbxWidgets;
        Label label1;
        internal LMShadowLine LmShadowLine1;
        Label label2;
        private IContainer components;
    }
}
