/*
 * Two pointer kinds: PointerValue is zero and PointerRange is one.
 */
namespace LGAUGELib
{
    public enum enumPointerType
    {
        PointerValue = 0,
        
        PointerRange = 1,
    }
}
