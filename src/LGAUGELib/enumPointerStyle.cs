/*
 * Five pointer style codes from zero to four, ending with UserDefinedPointer.
 */
namespace LGAUGELib
{
    public enum enumPointerStyle
    {
        PointerRectangle = 0,
        
        PointerEllipse = 1,
        
        PointerTriangle = 2,
        
        Pointers = 3,
        
        UserDefinedPointer = 4,
    }
}
