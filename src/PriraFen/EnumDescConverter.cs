using System;
using System.ComponentModel;
using System.Reflection;
using System.Drawing.Design;

namespace PriraFen
{
	/// <summary>
	/// Type converter that shows an enum's DescriptionAttribute text in place of its member names
	/// in a property grid, and maps that text back to the enum value.
	/// </summary>
	public class EnumDescConverter : EnumConverter
	{
		protected Type convertEnum ;

		#region Static methods	 

		/// <summary>
		/// Returns the first DescriptionAttribute on the field named like the value, or the plain
		/// name when the field has none.
		/// </summary>
		public static string GetEnumDescription(Enum value)
		{
			//Get the Type 

			FieldInfo fi = value.GetType().GetField(value.ToString());
			// A combination or an undeclared value has no field of its own.
			if (fi == null) return value.ToString();

			//Get the Description attributes 

			DescriptionAttribute[] attributes = (DescriptionAttribute[])fi.GetCustomAttributes(typeof(DescriptionAttribute),false);

			//Return the first if there was a match.

			return attributes.Length > 0 ? attributes[0].Description : value.ToString();  
		}

		/// <summary>
		/// Gets the "Description" string for a given enum value.
		/// </summary>
		/// <param name="value">Enum with description attributes.</param>
		/// <returns>A string if a description is found.  Else the name is returned.</returns>
		public static string GetEnumDescription(Type value, string name)
		{
			//Get the Type 
			FieldInfo fi = value.GetField(name);
			if (fi == null) return name;
			
			//Get the Description attributes 
			DescriptionAttribute[] attributes = (DescriptionAttribute[])fi.GetCustomAttributes(typeof(DescriptionAttribute),false);

			//Return the first if there was a match.
			return attributes.Length > 0 ? attributes[0].Description : name;  
		}

		/// <summary>
		/// Tests each public field against its description first and then its name, and returns the
		/// first hit. With no hit, the input string itself comes back, not an enum value.
		/// </summary>
		public static object GetEnumValue(Type value, string description)
		{
			//Iterate each of the fields in the enum.		
			FieldInfo[] aFields = value.GetFields();
			foreach(FieldInfo fi in aFields)
			{
				DescriptionAttribute[] aAttrs = (DescriptionAttribute[])fi.GetCustomAttributes(typeof(DescriptionAttribute),false);

				//Match by description
				if (aAttrs.Length > 0 && aAttrs[0].Description == description)
				{
					//Return the field value
					return fi.GetValue( fi.Name );
				}
				else if (fi.Name == description)
				{
					// Enum members are static fields, so the argument passed to GetValue is
					// ignored.
					return fi.GetValue ( fi.Name );
				}
			}
            		
			return description;		//there is no match so return default value
		}
		#endregion

		public EnumDescConverter(Type type) : 
			base(type) 
		{
			convertEnum = type; 
		}

		public override object ConvertTo(ITypeDescriptorContext context, 
			System.Globalization.CultureInfo culture, object value, 
			Type destinationType)
		{
			if (value is Enum && destinationType == typeof(string))
			{
				return GetEnumDescription((Enum) value);

			}
			if (value is string && destinationType == typeof(string))
			{
				return GetEnumDescription(convertEnum, (string) value);

			}
		      return base.ConvertTo(context, culture, value, destinationType);
		}

		/// <summary>
		/// A string becomes an enum value through GetEnumValue, while an Enum input comes back as
		/// its description string.
		/// </summary>
		public override object ConvertFrom (ITypeDescriptorContext context,
			System.Globalization.CultureInfo culture, object value)
		{
			if (value is string)
			{
				return GetEnumValue(convertEnum, (string) value);
			}
			if (value is Enum)
			{
				return GetEnumDescription((Enum) value);
			}
			return base.ConvertFrom(context, culture, value);
		}

	}
}
