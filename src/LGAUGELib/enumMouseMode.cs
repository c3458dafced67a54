/*
 * Three mouse modes numbered zero to two, zero meaning NoMouseControl.
 */
namespace LGAUGELib
{
    public enum enumMouseMode
    {
        NoMouseControl = 0,
        
        Relative = 1,
        
        SnapTo = 2,
    }
}
