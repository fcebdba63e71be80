/*
 * Pairs a custom property description with an optional reflection PropertyInfo and an object, all
 * freely settable. The one-argument constructor chains to the full one with the reflection info
 * and object left null, so callers can fill them in later through the setters.
 */
using System;
using System.Diagnostics;
using System.Reflection;

namespace Valdavan.Shared.Serialization
{
	internal class IxtaTiaReference
	{
		#region Private

		private Object @object;

		private IxtaTiaPropertyInfo propertyInfo;
		private PropertyInfo standardPropertyInfo;

		#endregion
		#region Public

		public Object Object
		{
			// DebuggerStepThrough makes the debugger step over these trivial accessors.
			[DebuggerStepThrough]
			get { return @object; }
			[DebuggerStepThrough]
			set { @object = value; }
		}

		public IxtaTiaPropertyInfo PropertyInfo
		{
			[DebuggerStepThrough]
			get { return propertyInfo; }
			[DebuggerStepThrough]
			set { propertyInfo = value; }
		}

		public PropertyInfo StandardPropertyInfo
		{
			[DebuggerStepThrough]
			get { return standardPropertyInfo; }
			[DebuggerStepThrough]
			set { standardPropertyInfo = value; }
		}

		#endregion
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="IxtaTiaReference"/> class.
		/// </summary>
		public IxtaTiaReference(IxtaTiaPropertyInfo propertyInfo)
			: this (
				propertyInfo,
				null,
				null
				)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="IxtaTiaReference"/> class.
		/// </summary>
		public IxtaTiaReference(IxtaTiaPropertyInfo propertyInfo, PropertyInfo standardPropertyInfo, Object obj)
		{
			// Assigns through the properties rather than the fields; the setters only store the
			// value.
			PropertyInfo = propertyInfo;
			StandardPropertyInfo = standardPropertyInfo;
			Object = obj;
		}

		#endregion
	}
}
