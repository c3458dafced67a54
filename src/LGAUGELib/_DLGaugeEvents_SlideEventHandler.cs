namespace LGAUGELib
{
    using System.Runtime.InteropServices;
    
    
    [TypeLibType(((short)(16)))]
    [ComVisible(false)]
    public delegate void _DLGaugeEvents_SlideEventHandler();
}
