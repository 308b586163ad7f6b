namespace JalbeTro.My
{
    using Microsoft.VisualBasic.ApplicationServices;

    internal partial class MyApplication : ApplicationBase
    {
    }
}
