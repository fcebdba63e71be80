using System;
using System.ComponentModel;

namespace Valdavan.Shared.ComponentModel
{
	/// <summary>
	/// Re-describes a property under the name of its IxtaTiaDisplayNameAttribute, or its own name
	/// when it has none. Values are read and written on the object an IxtaTiaDisplayNameWrapper
	/// wraps, since the wrapper reports itself as the owner.
	/// </summary>
	class IxtaTiaPropertyDescriptor : PropertyDescriptor
	{
		public override string DisplayName
		{
			get
			{
				IxtaTiaDisplayNameAttribute attr = (IxtaTiaDisplayNameAttribute)prop.Attributes[typeof(IxtaTiaDisplayNameAttribute)];
				return attr != null ? attr.ToString() : prop.DisplayName;
			}
		}
		public override Type ComponentType
		{
			get
			{
				return prop.ComponentType;
			}
		}
		public override bool IsReadOnly
		{
			get
			{
				return prop.IsReadOnly;
			}
		}
		public override Type PropertyType
		{
			get
			{
				return prop.PropertyType;
			}
		}
		public override bool CanResetValue(object component)
		{
			return prop.CanResetValue(Unwrap(component));
		}
		public override object GetValue(object component)
		{
			return prop.GetValue(Unwrap(component));
		}
		public override void ResetValue(object component)
		{
			prop.ResetValue(Unwrap(component));
		}
		public override void SetValue(object component, object value)
		{
			prop.SetValue(Unwrap(component), value);
		}
		public override bool ShouldSerializeValue(object component)
		{
			return prop.ShouldSerializeValue(Unwrap(component));
		}
		private static object Unwrap(object component)
		{
			IxtaTiaDisplayNameWrapper wrapper = component as IxtaTiaDisplayNameWrapper;
			return wrapper != null ? wrapper.Unwrap : component;
		}
		public IxtaTiaPropertyDescriptor(PropertyDescriptor prop)
			: base(prop)
		{
			this.prop = prop;
		}
		private PropertyDescriptor prop;
	}
}
