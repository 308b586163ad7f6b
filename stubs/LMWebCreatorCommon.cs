// Stand-in for LMWebCreatorCommon, the editor's shared context and helpers.
namespace LMWebCreatorCommon
{
    public class VBHelpers
    {
    }
}

namespace LMWebCreatorCommon.Context
{
    public static class CoreCtx
    {
        // set by the host when the project is a Mobile Web Creator one
        public static bool IsMobile;
    }
}
