/*
 * Declares two callback shapes: one without arguments, one taking a message string.
 */
using System.Windows.Forms;

namespace PriraFen
{
    public delegate void VoidEH();
    public delegate void StringEH(string message);
}
