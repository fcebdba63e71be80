/*
 * Marker attribute for classes that can be applied once, is not inherited by subclasses, and
 * carries no data.
 */
using System;

namespace Valdavan.Shared.Serialization
{
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
	sealed class IxtaTiaReferenceIgnoreAttribute : Attribute
	{
	}
}
