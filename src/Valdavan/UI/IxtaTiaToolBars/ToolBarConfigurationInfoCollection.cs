namespace Valdavan.UI.IxtaTiaToolBars {

	using System.Collections;

	/// <summary>
	/// The configuration of a set of toolbars, as handed to a ToolBarConfigurationEH.
	/// </summary>
	public class ToolBarConfigurationInfoCollection : CollectionBase {
	}
}
