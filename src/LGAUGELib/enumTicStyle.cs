/*
 * Five tic shape codes from zero to four, ending with UserDefinedTic.
 */
namespace LGAUGELib
{
    public enum enumTicStyle
    {
        TicRectangle = 0,
        
        TicEllipse = 1,
        
        TicTriangle = 2,
        
        TicDiamond = 3,
        
        UserDefinedTic = 4,
    }
}
