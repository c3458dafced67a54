/*
 * Declares a parameterless delegate returning nothing, hidden from COM clients.
 */
namespace LGAUGELib
{
    using System.Runtime.InteropServices;
    
    
    [ComVisible(false)]
    public delegate void _DLGaugeEvents_SlideEventHandler();
}
