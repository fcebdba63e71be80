 
/*
 * Enumerates three angle units, Degree, Radiant and Grad, valued zero to two.
 */
using System.ComponentModel;

namespace Valdavan.UI.IxtaTiaUIControls
{
    [Description("Der Winkelmaß.")]
    internal enum EAngleMeasure
    {
        Degree,
        Radiant,
        Grad
    }
}
