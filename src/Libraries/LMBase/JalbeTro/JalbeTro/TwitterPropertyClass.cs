/*
 * Supplies the property grid's object for a Twitter object. It keeps the owning OBJTwitter and
 * hides the inherited link, tooltip, rollover and action properties from the grid.
 */
namespace JalbeTro
{
    using System.ComponentModel;

    using LMHypKernelWrp11;
    using KernelManageObject;
    using LMWebCreatorKernelRes11;

    public class TwitterPropertyClass : ClassBasePropertiesObject
    {

        public TwitterPropertyClass(CLMObject objet, CLMManageObject manobjet)
        {
            // SetObjectBase takes a ref object, so the wrapper goes through a local. The cast
            // below throws for any manager that is not an OBJTwitter.
            object objetBase = objet;
            SetObjectBase(ref objetBase);
            m_obj = (OBJTwitter)manobjet;
        }

        private OBJTwitter m_obj;

        #region Override properties
        /// <summary>
        /// Each of these is redeclared with new and given only a getter, so the grid neither lists
        /// nor sets it.
        /// </summary>
        [Browsable(false)]
        public new CLink Link
        {
            get { return base.Link; }
        }

        [Browsable(false)]
        public new string ToolTip
        {
            get { return base.ToolTip; }
        }

        [Browsable(false)]
        new public string RollOver
        {
            get { return base.RollOver; }
        }

        [Browsable(false)]
        new public string Event_Action
        {
            get { return base.Event_Action; }
        }
        #endregion
    }
}
