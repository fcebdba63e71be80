/*
 * Field or property attribute that holds a display name set in the constructor. ToString returns
 * that name, and only subclasses can read Name.
 */
using System;

namespace Valdavan.Shared.ComponentModel
{
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
	[Serializable]
	class IxtaTiaDisplayNameAttribute : Attribute
	{
		public override string ToString()
		{
			return Name;
		}
		protected string Name
		{
			get
			{
				return name;
			}
		}
		public IxtaTiaDisplayNameAttribute(string name)
		{
			this.name = name;
		}
		private string name;
	}
}
