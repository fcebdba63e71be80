using System;

namespace Valdavan.Shared.Serialization
{
	/// <summary>
	/// Specifies whether a property should be treated as an element or an attribute.
	/// </summary>
	[AttributeUsage (AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
	internal sealed class IxtaTiaSerializationVisibilityAttribute : Attribute
	{
		/// <summary>
		/// Defaults to Content when the attribute is applied without an argument. Only one is
		/// allowed per property, and it is inherited by overrides.
		/// </summary>
		private IxtaTiaSerializationVisibility visibility;

		public IxtaTiaSerializationVisibility Visibility
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return visibility; }
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="IxtaTiaSerializationVisibilityAttribute"/> class.
		/// </summary>
		public IxtaTiaSerializationVisibilityAttribute() : this (IxtaTiaSerializationVisibility.Content)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="IxtaTiaSerializationVisibilityAttribute"/> class.
		/// </summary>
		public IxtaTiaSerializationVisibilityAttribute(IxtaTiaSerializationVisibility visibility)
		{
			this.visibility = visibility;
		}
	}
}
