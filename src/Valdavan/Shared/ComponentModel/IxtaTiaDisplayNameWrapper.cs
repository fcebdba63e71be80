/*
 * Builds its property list once in the constructor and hands the same collection to every
 * property-grid query. The constructor wraps each of the wrapped object's property descriptors in
 * IxtaTiaPropertyDescriptor. GetPropertyOwner reports the wrapper, and Unwrap gives the original
 * object back.
 */
using System;
using System.ComponentModel;
using Valdavan.Shared.Service;

namespace Valdavan.Shared.ComponentModel
{
	/// <summary>
	/// Shows the wrapped object's properties in a property browser, each re-described by
	/// IxtaTiaPropertyDescriptor. Attributes, events, converter, editor and names come back empty or
	/// null.
	/// </summary>
	class IxtaTiaDisplayNameWrapper : ICustomTypeDescriptor
	{
		public object Unwrap
		{
			get
			{
				return wrappedObj;
			}
		}
		AttributeCollection ICustomTypeDescriptor.GetAttributes()
		{
			return new AttributeCollection(null);
		}
		string ICustomTypeDescriptor.GetClassName()
		{
			return null;
		}
		string ICustomTypeDescriptor.GetComponentName()
		{
			return null;
		}
		TypeConverter ICustomTypeDescriptor.GetConverter()
		{
			return null;
		}
		EventDescriptor ICustomTypeDescriptor.GetDefaultEvent()
		{
			return null;
		}
		PropertyDescriptor ICustomTypeDescriptor.GetDefaultProperty()
		{
			return null;
		}
		object ICustomTypeDescriptor.GetEditor(Type editorBaseType)
		{
			return null;
		}
		EventDescriptorCollection ICustomTypeDescriptor.GetEvents()
		{
			return new EventDescriptorCollection(null);
		}
		EventDescriptorCollection ICustomTypeDescriptor.GetEvents(Attribute[] attributes)
		{
			return new EventDescriptorCollection(null);
		}
		PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties()
		{
			return properties;
		}
		/// <summary>
		/// The attribute filter is ignored: the same unfiltered collection comes back for any
		/// attributes passed.
		/// </summary>
		PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties(Attribute[] attributes)
		{
			return properties;
		}
		/// <summary>
		/// The wrapper, not the wrapped object, is reported as the owner. Callers that ask for the
		/// owner therefore get this instance and must use Unwrap to reach the original.
		/// </summary>
		object ICustomTypeDescriptor.GetPropertyOwner(PropertyDescriptor pd)
		{
			return this;
		}
		public IxtaTiaDisplayNameWrapper(object wrappedObj)
		{
			this.wrappedObj = wrappedObj;
			properties = new PropertyDescriptorCollection(null);
			// Passing true ignores any custom type descriptor on the wrapped object, so the
			// properties come from its type's own members.
			PropertyDescriptorCollection props = TypeDescriptor.GetProperties(this.wrappedObj, true);
			foreach(PropertyDescriptor prop in props)
			{
				properties.Add(new IxtaTiaPropertyDescriptor(prop));
			}
		}
		private object wrappedObj;
		private PropertyDescriptorCollection properties;
	}
}
