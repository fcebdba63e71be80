/*
 * Supplies one en-US CultureInfo, created on the first read of enUS and returned on later reads.
 * The private constructor keeps the class static-only.
 */
using System.Diagnostics;
using System.Globalization;

namespace Valdavan.Shared.Globalization
{
    internal sealed class IxtaTiaCulture
    {
        #region Static Fields

        private static CultureInfo _enUS;


        #endregion

        #region Properties

        public static CultureInfo enUS {[DebuggerStepThrough] get {if (_enUS == null) {_enUS = new CultureInfo("en-US");}return _enUS;}}

        #endregion

        #region Constructors

        private IxtaTiaCulture()
        {
        }

        #endregion
    }
}
