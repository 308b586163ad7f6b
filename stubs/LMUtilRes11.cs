// Stand-in for LMUtilRes11, the editor's utility controls.
namespace LMUtilRes11
{
    using System.Drawing;
    using System.Windows.Forms;

    public class LMShadowLine : Control
    {
        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.DrawLine(SystemPens.ControlDark, 0, 0, Width, 0);
            e.Graphics.DrawLine(SystemPens.ControlLightLight, 0, 1, Width, 1);
        }
    }
}
