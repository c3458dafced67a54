/*
 * Two scale directions: DirectionForward is zero and DirectionBackward is one.
 */
namespace LGAUGELib
{
    public enum enumScaleDirection
    {
        DirectionForward = 0,
        
        DirectionBackward = 1,
    }
}
