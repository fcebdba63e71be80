/*
 * Converts values to and from strings. Strings pass through unchanged, and Type values use their
 * full-name text and are resolved back through IxtaTiaTypeFinder. Decimals are read back with
 * Decimal.Parse, and every other type uses its registered TypeConverter. Both methods are virtual,
 * so a subclass can override either direction.
 */
using System;
using System.ComponentModel;
using Valdavan.Shared.Service;

namespace Valdavan.Shared
{
	class IxtaTiaObjectStringConverter
	{
		public virtual string ObjectToString(object obj)
		{
			IxtaTiaArgument.VerifyNotNull("obj", obj);
			string s;
			if (obj is string)
			{
				s = (string)obj;
			}
			else if (obj is Type)
			{
				s = obj.ToString();
			}
			else
			{
				TypeConverter converter = TypeDescriptor.GetConverter(obj.GetType());
				s = converter.ConvertToString(obj);
			}
			return s;
		}
		public virtual object StringToObject(string str, Type type)
		{
			IxtaTiaArgument.VerifyNotNull("str", str);
			IxtaTiaArgument.VerifyNotNull("type", type);
			object obj;
			if (type == typeof(string))
			{
				obj = str;
			}
			else if (type == typeof(decimal))
			{
				// Decimal.Parse follows the current culture, so the text has to use that culture's
				// number format.
				obj = Decimal.Parse(str);
			}
			else if (type == typeof(Type))
			{
				Type t = IxtaTiaTypeFinder.GetType(str);
				if (t != null)
				{
					obj = t;
				}
				else
				{
					// An unknown type name throws here instead of producing null, unlike
					// IxtaTiaActivator.
					throw new TypeLoadException(String.Format("Type {0} not found.", str));
				}
			}
			else
			{
				TypeConverter converter = TypeDescriptor.GetConverter(type);
				obj = converter.ConvertFromString(str);
			}
			return obj;
		}
	}
}
