/*
 * Numbers five band style choices from zero to four, ending with UserDefinedBand.
 */
namespace LGAUGELib
{
    public enum enumBandStyle
    {
        BandRectangle = 0,
        
        BandEllipse = 1,
        
        BandThermometer = 2,
        
        BandTank = 3,
        
        UserDefinedBand = 4,
    }
}
