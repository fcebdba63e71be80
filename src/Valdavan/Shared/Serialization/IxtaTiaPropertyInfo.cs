/*
 * Describes one node of an object tree for serialization: a named value with its default, flags
 * for key, reference and list, a reference code, and child nodes. The constructor binds the child
 * collection to this node, so children added through it get Parent set to this node. Type is
 * derived from the current Value.
 */
using System;
using System.Diagnostics;

namespace Valdavan.Shared.Serialization
{
	class IxtaTiaPropertyInfo
	{
		public int Count
		{
			// This attribute makes the debugger step over these trivial accessors instead of into
			// them.
			[DebuggerStepThrough()]
			get
			{
				return count;
			}
			[DebuggerStepThrough()]
			set
			{
				count = value;
			}
		}
		public object DefaultValue
		{
			[DebuggerStepThrough()]
			get
			{
				return defaultValue;
			}
			[DebuggerStepThrough()]
			set
			{
				defaultValue = value;
			}
		}
		public bool IsKey
		{
			[DebuggerStepThrough()]
			get
			{
				return isKey;
			}
			[DebuggerStepThrough()]
			set
			{
				isKey = value;
			}
		}
		public bool IsList
		{
			[DebuggerStepThrough()]
			get
			{
				return isList;
			}
			[DebuggerStepThrough()]
			set
			{
				isList = value;
			}
		}
		public bool IsReference
		{
			[DebuggerStepThrough()]
			get
			{
				return isReference;
			}
			[DebuggerStepThrough()]
			set
			{
				isReference = value;
			}
		}
		public bool IsSerializable
		{
			[DebuggerStepThrough()]
			get
			{
				return isSerializable;
			}
			[DebuggerStepThrough()]
			set
			{
				isSerializable = value;
			}
		}
		public string Name
		{
			[DebuggerStepThrough()]
			get
			{
				return name;
			}
			[DebuggerStepThrough()]
			set
			{
				name = value;
			}
		}
		public IxtaTiaPropertyInfo Parent
		{
			[DebuggerStepThrough()]
			get
			{
				return parent;
			}
			[DebuggerStepThrough()]
			set
			{
				parent = value;
			}
		}
		public IxtaTiaPropertyInfoCollection Properties
		{
			[DebuggerStepThrough()]
			get
			{
				return properties;
			}
			[DebuggerStepThrough()]
			set
			{
				properties = value;
			}
		}
		public int ReferenceCode
		{
			[DebuggerStepThrough()]
			get
			{
				return referenceCode;
			}
			[DebuggerStepThrough()]
			set
			{
				referenceCode = value;
			}
		}
		/// <summary>
		/// Reports the runtime type rather than a declared one. A Value of 5 gives Int32, and a
		/// null Value gives object, so a null value carries no type.
		/// </summary>
		public Type Type
		{
			get
			{
				if(Value != null)
				{
					return Value.GetType();
				}
				else
				{
					return typeof(object);
				}
			}
		}
		public object Value
		{
			[DebuggerStepThrough()]
			get
			{
				return value;
			}
			[DebuggerStepThrough()]
			set
			{
				this.value = value;
			}
		}
		/// <summary>
		/// This overload leaves DefaultValue null.
		/// </summary>
		public IxtaTiaPropertyInfo(string name, object value, bool isKey, bool isReference, bool isList) : this(name, value, null, isKey, isReference, isList)
		{
		}
		public IxtaTiaPropertyInfo(string name, object value, object defaultValue, bool isKey, bool isReference, bool isList)
		{
			// The collection is created first, already bound to this node. IsSerializable, Count
			// and Parent keep their defaults: false, 0 and null.
			this.Properties = new IxtaTiaPropertyInfoCollection(this);
			this.Name = name;
			this.Value = value;
			this.DefaultValue = defaultValue;
			this.IsKey = isKey;
			this.IsReference = isReference;
			this.IsList = isList;
		}
		private int count;
		private object defaultValue;
		private bool isKey;
		private bool isList;
		private bool isReference;
		private bool isSerializable;
		private string name;
		private IxtaTiaPropertyInfo parent;
		private IxtaTiaPropertyInfoCollection properties;
		private object value;
		/// <summary>
		/// -1 means no reference code yet, the same value IxtaTiaGraph returns for an unknown object.
		/// </summary>
		private int referenceCode = -1;
	}
}
