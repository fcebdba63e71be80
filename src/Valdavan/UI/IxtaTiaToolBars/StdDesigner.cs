// StdDesigner.cs - Provides designers with a set of defaults

namespace Valdavan.UI.IxtaTiaToolBars {
	using System.Collections;
	using System.Drawing.Design;
	using System.Windows.Forms;
	
	// This class filters unnecessary toolbar contol properties/events
	// from the propertygrid.
	
	internal abstract class StdDesigner {

		// Event filtering - delete unnecessary ones
		public static void FilterEvents (IDictionary events)
		{
			// IDictionary.Remove leaves the dictionary unchanged for an absent key, so names a
			// given control lacks are harmless.
			events.Remove ("BackColorChanged");
			events.Remove ("BackgroundImageChanged");
			events.Remove ("BindingContextChanged");
			events.Remove ("CausesValidationChanged");
			events.Remove ("ChangeUICues");
			// Click, DoubleClick and every keyboard and mouse event listed here are hidden, so
			// none can be wired from the designer's event view.
			events.Remove ("Click");
			events.Remove ("ContextMenuChanged");
			events.Remove ("CursorChanged");
			events.Remove ("DockChanged");
			events.Remove ("DoubleClick");
			events.Remove ("DragDrop");
			events.Remove ("DragEnter");
			events.Remove ("DragLeave");
			events.Remove ("DragOver");
			events.Remove ("EnabledChanged");
			events.Remove ("Enter");
			events.Remove ("FontChanged");
			events.Remove ("ForeColorChanged");
			events.Remove ("GiveFeedback");
			events.Remove ("HelpRequested");
			events.Remove ("ImeModeChanged");
			events.Remove ("KeyDown");
			events.Remove ("KeyPress");
			events.Remove ("KeyUp");
			// Hiding Layout and LocationChanged only affects the grid; the container and toolbar
			// designers still attach handlers to these events in code.
			events.Remove ("Layout");
			events.Remove ("Leave");
			events.Remove ("LocationChanged");
			events.Remove ("MouseDown");
			events.Remove ("MouseEnter");
			events.Remove ("MouseHover");
			events.Remove ("MouseLeave");
			events.Remove ("MouseMove");
			events.Remove ("MouseUp");
			events.Remove ("Move");
			events.Remove ("Paint");
			events.Remove ("ParentChanged");
			events.Remove ("QueryAccessibilityHelp");
			events.Remove ("QueryContinueDrag");
			events.Remove ("Resize");
			events.Remove ("RightToLeftChanged");
			events.Remove ("SizeChanged");
			events.Remove ("StyleChanged");
			events.Remove ("SystemColorsChanged");
			events.Remove ("TabIndexChanged");
			events.Remove ("TabStopChanged");
			events.Remove ("TextChanged");
			events.Remove ("Validated");
			events.Remove ("Validating");
			events.Remove ("VisibleChanged");
		}

		public static void FilterProperties (IDictionary properties)
		{
			// Removing an absent key is likewise harmless here, so the same list serves toolbars
			// and their container.
			properties.Remove ("DataBindings");
			properties.Remove ("DynamicProperties");
			properties.Remove ("AccessibleDescription");
			properties.Remove ("AccessibleName");
			properties.Remove ("AccessibleRole");
			properties.Remove ("AllowDrop");
			// Colour and font properties are hidden together with their Changed events in
			// FilterEvents.
			properties.Remove ("BackColor");
			properties.Remove ("BackgroundImage");
			properties.Remove ("CausesValidation");
			properties.Remove ("Cursor");
			properties.Remove ("Font");
			properties.Remove ("ForeColor");
			properties.Remove ("ImeMode");
			// Hiding Modifiers leaves the access level of the generated field at its default.
			properties.Remove ("Modifiers");
			properties.Remove ("RightToLeft");
			properties.Remove ("TabStop");
			// Text goes with TextChanged, which FilterEvents also removes.
			properties.Remove ("Text");
			properties.Remove ("TabIndex");
			properties.Remove ("Tag");
		}
	}
}
