/*
 * Creates instances either from a Type or from a type name resolved through IxtaTiaTypeFinder,
 * passing constructor arguments to Activator.CreateInstance. The name-based overloads return null
 * when the name cannot be resolved. The name-only overload passes an empty argument array, so the
 * type needs a parameterless constructor.
 */
using System;
using Valdavan.Shared.Service;

namespace Valdavan.Shared
{
	sealed class IxtaTiaActivator
	{
		public static object CreateObject(string typeName)
		{
			IxtaTiaArgument.VerifyNotNullOrEmpty("typeName", typeName);
			return CreateObject(typeName, new object[]{});
		}
		public static object CreateObject(Type type)
		{
			IxtaTiaArgument.VerifyNotNull("type", type);
			// No name lookup happens here, so this overload never returns null for a missing type;
			// the type itself must have a parameterless constructor.
			return Activator.CreateInstance(type); 
		}
		public static object CreateObject(string typeName, object[] arguments)
		{
			IxtaTiaArgument.VerifyNotNullOrEmpty("typeName", typeName);
			Type type = IxtaTiaTypeFinder.GetType(typeName);
			if(type != null)
			{
				return Activator.CreateInstance(type, arguments);
			}
			return null;
		}
		public static object CreateObject(Type type, object[] arguments)
		{
			IxtaTiaArgument.VerifyNotNull("type", type);
			// Goes through the full type name, so IxtaTiaTypeFinder must be able to find the type by
			// it.
			return CreateObject(type.ToString(),arguments);
		}
		private IxtaTiaActivator()
		{
		}
	}
}
