/*
 * Looks up a type by name, first with Type.GetType and then in each assembly already loaded into
 * the current application domain. It returns the first match, or null when none matches.
 */
using System;
using System.Reflection;

namespace Valdavan.Shared.Service
{
    internal sealed class IxtaTiaTypeFinder
    {
        #region Methods

        public static Type GetType(string typeName)
        {
            #region Contracts

            IxtaTiaArgument.VerifyNotNullOrEmpty("typeName", typeName);

            #endregion

            Type type = Type.GetType(typeName);

            if (type != null)
            {
                return type;
            }

            // For a name without an assembly, Type.GetType searches only the calling assembly and
            // mscorlib, so the loaded assemblies are tried in order next.
            Assembly[] assemblies = AppDomain.CurrentDomain.GetAssemblies();

            foreach (Assembly assembly in assemblies)
            {
                type = assembly.GetType(typeName);

                if (type != null)
                {
                    return type;
                }
            }

            return null;
        }

        #endregion

        #region Constructors

        private IxtaTiaTypeFinder()
        {
        }

        #endregion
    }
}
