using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics.CodeAnalysis;

namespace Valdavan.UI.IxtaTiaToolBars {
    /// <summary>
    /// Spezifiziert einen Bereich innerhalb einer Toolbar,
    /// der auf bestimmte Nutzereingaben reagiert.
    /// </summary>
    [Designer(typeof(IxtaTiaToolBarControlDesigner))]
    [ToolboxItem(false)]
    [DesignTimeVisible(false)]
    public abstract class IxtaTiaToolBarControl : Component {
        /// <summary>
        /// Base for every item placed on a toolbar. It is a Component, not a Control, so the
        /// toolbar does the drawing and passes mouse input through Action.
        /// </summary>
        protected IxtaTiaToolBar _owner;
        protected bool _enab = true;
        protected bool _visib = true;
        /// <summary>
        /// The item rectangle in toolbar coordinates; its width is always taken from ControlWidth
        /// when it is read.
        /// </summary>
        protected Rectangle _rct = new Rectangle(0, 0, 22, 22);
        protected string _tooltip;

        protected IxtaTiaToolBarControl() {
        }
        /// <summary>
        /// Verarbeitet eine Mausaktion
        /// </summary>
        /// <param name="pos">Mausposition</param>
        /// <param name="but">Gedrückte Taste</param>
        /// <param name="act">Aktion</param>
        /// <returns>Der neue Zustand</returns>
        public virtual ButtonState Action(Point pos,
            MouseButtons but, UpdateActions act) {
            // The default item ignores mouse input and stays in its normal or disabled state.
            return NormalState;
        }
        /// <summary>
        /// Zeichnet das Control in ein Graphics-Objekt
        /// </summary>
        /// <param name="gr">Das Ziel-Graphicsobjekt</param>
        /// <param name="rend"> IxtaTiaToolBarRenderer</param>
        /// <param name="state">Zustand des Controls</param>
        /// <param name="rct">Größe des Controls</param>
        public virtual void Draw(Graphics gr, IxtaTiaToolBarRenderer rend,
            ButtonState state, Rectangle rct) {
        }
        protected virtual void OnLocationChanged() {
        }
        /// <summary>
        /// Subclasses override this to move hosted controls; overrides must call the base so that
        /// _owner gets set.
        /// </summary>
        protected virtual void OnOwnerChanging(IxtaTiaToolBar newvalue) {
            _owner = newvalue;
        }
        /// <summary>
        /// Die Breite des Controls
        /// </summary>
        [Browsable(false)]
        public virtual int ControlWidth {
            get { return 21; }
        }
        [Browsable(false)]
        public bool Designing {
            get { return DesignMode; }
        }
        /// <summary>
        /// Die aktuelle IxtaTiaToolBar
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IxtaTiaToolBar Owner {
            get { return _owner; }
            set { OnOwnerChanging(value); }
        }
        [Browsable(false)]
        public virtual ButtonState NormalState {
            get {
                if (!_enab) {
                    return ButtonState.disabled;
                } else {
                    return ButtonState.normal;
                }
            }
        }
        [Browsable(false)]
        public Rectangle ClientRectangle {
            get {
                // The stored width is refreshed on every read, so a changed ControlWidth takes
                // effect without any explicit update.
                _rct.Width = ControlWidth;
                return _rct;
            }
        }
        /// <summary>
        /// Gibt an oder legt fest, ob das Control sichtbar ist
        /// </summary>
        [Description(
            "Specifies if the control is visible at runtime or not.")]
        [DefaultValue(true)]
        public virtual bool Visible {
            get { return _visib; }
            // Setting the same value does nothing; any change makes the owner measure again,
            // because hidden items may take up no space.
            set {
                if (value == _visib) {
                    return;
                }
                _visib = value;
                if (_owner != null) {
                    _owner.MeasureButtons();
                    _owner.Refresh();
                }
            }
        }
        /// <summary>
        /// Gibt an, oder legt fest, ob das Control aktiviert ist
        /// </summary>
        [Description("")]
        [DefaultValue(true)]
        public virtual bool Enabled {
            get { return _enab; }
            // Enabling only repaints the buttons and does not trigger a new measure, since the
            // size stays the same.
            set {
                if (value == _enab) {
                    return;
                }
                _enab = value;
                if (_owner != null) {
                    _owner.UpdateButtons();
                }
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Point Position {
            get { return _rct.Location; }
            // Assigning a position lets subclasses reposition hosted child controls.
            set {
                _rct.Location = value;
                OnLocationChanged();
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int Height {
            get { return _rct.Height; }
            set { _rct.Height = value; }
        }

        [DefaultValue(null)]
        public string ToolTipText {
            get { return _tooltip; }
            set { _tooltip = value; }
        }
        /// <summary>
        /// Gibt an, ob das Control die gesamte Höhe einnimmt
        /// </summary>
        [Browsable(false)]
        [DefaultValue(false)]
        public virtual bool CoversFullHeight {
            get {
                return false;
            }
        }
        public static readonly int DefaultHeight = 22;
    }
}
