/*
 * Three alignment codes, with AlignCenter at two, after AlignRight at one.
 */
namespace LGAUGELib
{
    public enum enumOutlineAlign
    {
        AlignLeft = 0,
        
        AlignRight = 1,
        
        AlignCenter = 2,
    }
}
