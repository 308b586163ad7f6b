// Stand-in for LMHypKernelWrp11, the editor's kernel wrapper: only what the plug-in calls.
namespace LMHypKernelWrp11
{
    using System.Collections.Generic;

    public class CLMKernel
    {
        public string Language = "en-US";
        public readonly List<object> UndoSteps = new List<object>();

        public void GetAppliactionLanguage(out string language)
        {
            language = Language;
        }

        public void PushUndoModifyObject(ref object objet, bool grouped)
        {
            UndoSteps.Add(objet);
        }
    }

    public class CLMObject
    {
        private readonly CLMKernel _kernel;
        public string objectname, dllname;
        public int w, h, floating, IsFullWidth, margin_top, margin_bottom, margin_left, margin_right;

        public CLMObject(CLMKernel kernel)
        {
            _kernel = kernel;
        }

        public void GetKernel(out object kernel)
        {
            kernel = _kernel;
        }
    }

    public class CLink
    {
    }
}
