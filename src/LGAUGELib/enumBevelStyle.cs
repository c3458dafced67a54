/*
 * Three bevel codes: zero means none, one raised, two lowered.
 */
namespace LGAUGELib
{
    public enum enumBevelStyle
    {
        NoBevel = 0,
        
        BevelRaised = 1,
        
        BevelLowered = 2,
    }
}
