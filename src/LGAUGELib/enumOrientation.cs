/*
 * Two orientation codes: Horizontal is zero and Vertical is one.
 */
namespace LGAUGELib
{
    public enum enumOrientation
    {
        Horizontal = 0,
        
        Vertical = 1,
    }
}
