namespace JalbeTro.My
{
    internal partial class MyComputer : global::Microsoft.VisualBasic.Devices.Computer
    {
    }
}
