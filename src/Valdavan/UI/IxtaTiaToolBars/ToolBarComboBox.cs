/*
 * Toolbar items that host a real control on the toolbar surface, chiefly a combo box. The
 * container adds its control to the owning toolbar's Controls when given an owner and moves it to
 * the item's toolbar position on each location change. On a vertical toolbar it hides the control,
 * and the item acts as a plain button. The combo item builds its inner combo through the
 * overridable CreateComboBox during construction, re-raises the combo's selection and key events,
 * and forwards Items, SelectedIndex and the text. The font variant swaps in the font-drawing
 * combo.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Valdavan.UI.IxtaTiaToolBars {
    public abstract class IxtaTiaToolBarContainerControl : IxtaTiaToolBarButton {
        /// <summary>
        /// Set by Initialize, which a subclass must call before Visible, Enabled, Dispose or
        /// ControlWidth can read it.
        /// </summary>
        protected Control ctl;

        protected IxtaTiaToolBarContainerControl() {
        }
        protected void Initialize(Control ctl) {
            this.ctl = ctl;
            // A resize of the control makes the toolbar re-measure; creating the handle applies
            // Enabled to it.
            ctl.SizeChanged += new EventHandler(ctl_SizeChanged);
            ctl.HandleCreated += new EventHandler(ctl_HandleCreated);
        }
        protected override void Dispose(bool disposing) {
            if (disposing) {
                // The container owns its control and disposes it along with itself.
                ctl.Dispose();
            }
            base.Dispose(disposing);
        }
        public override ButtonState Action(Point pos, MouseButtons but,
            UpdateActions act) {
            // In horizontal layout the hosted control takes the input, so pointer events leave the
            // item in its resting state.
            if (!ButtonAppearance) {
                return NormalState;
            }
            return base.Action(pos, but, act);
        }
        protected override void OnOwnerChanging(IxtaTiaToolBar newvalue) {
            if (_owner != null) {
                // Moves the control from the old toolbar's Controls to the new one before the
                // owner is stored; newvalue must not be null.
                if (_owner.Controls.Contains(ctl)) {
                    _owner.Controls.Remove(ctl);
                }
            }
            newvalue.Controls.Add(ctl);
            base.OnOwnerChanging(newvalue);
        }
        public void ReCalculateLayout() {
            OnLocationChanged();
        }
        protected override void OnLocationChanged() {
            if (_owner == null) {
                return;
            }
            Rectangle r = _owner.ControlToBar(_rct);
            // The control sits one pixel inside the mapped rectangle, so a rectangle at (30, 2)
            // puts it at (31, 3).
            ctl.Location = new System.Drawing.Point(r.X + 1, r.Y + 1);
            ctl.Visible = Visible && !ButtonAppearance;
        }
        private void ctl_SizeChanged(object sender, System.EventArgs e) {
            if (_owner != null) {
                _owner.MeasureButtons();
            }
        }
        protected override void OnWidthChanged() {
            // Keeps the control as wide as Width; ControlWidth then reads ctl.Width plus 2.
            ctl.Width = _width;
        }
        private void ctl_HandleCreated(object sender, System.EventArgs e) {
            // The hosted control stays disabled in the designer, so clicks reach the designer
            // instead, and stays disabled while the item is.
            ctl.Enabled = Enabled && !DesignMode;
        }
        [Browsable(false)]
        public bool ButtonAppearance {
            // False without an owner; true on a vertical toolbar, where the item draws as a
            // button.
            get { return _owner != null && _owner.DisplayVertical; }
        }
        public override bool Visible {
            get { return base.Visible; }
            set {
                base.Visible = value;
                // Applied after the base setter; the control stays hidden in vertical layout even
                // while the item is visible.
                ctl.Visible = value && !ButtonAppearance;
            }
        }
        public override bool Enabled {
            get { return base.Enabled; }
            set {
                base.Enabled = value;
                ctl.Enabled = value && !DesignMode;
            }
        }
        public override int ControlWidth {
            get {
                if (!ButtonAppearance) {
                    // Horizontal layout measures the hosted control plus 2 pixels of margin, so a
                    // 120-pixel combo takes 122.
                    return ctl.Width + 2;
                } else {
                    return base.ControlWidth;
                }
            }
        }
    }
    /// <summary>
    /// Toolbar item around a combo box, exposing the combo's list, selection, text and key events
    /// as its own.
    /// </summary>
    class IxtaTiaToolBarComboBox : IxtaTiaToolBarContainerControl {
        public IxtaTiaToolBarComboBox() {
            // CreateComboBox is virtual and called here, so an override runs before any derived
            // constructor body.
            IxtaTiaComboBox cmb = CreateComboBox();
            base.Initialize(cmb);
            cmb.SelectedIndexChanged += new EventHandler(cmb_SelectedIndexChanged);
            cmb.KeyDown += new KeyEventHandler(cmb_KeyDown);
            cmb.KeyPress += new KeyPressEventHandler(cmb_KeyPress);
            cmb.KeyUp += new KeyEventHandler(cmb_KeyUp);
        }

        /// <summary>
        /// The inner combo box, made once by the constructor before its events are hooked.
        /// </summary>
        protected virtual IxtaTiaComboBox CreateComboBox() {
            return new IxtaTiaComboBox(this);
        }

        private EventHandler cmbSelectedIndexChangedEvent;
        public event EventHandler SelectedIndexChanged {
            add {
                cmbSelectedIndexChangedEvent += value;
            }
            remove {
                cmbSelectedIndexChangedEvent -= value;
            }
        }
        /// <summary>
        /// Relays with the original sender, so handlers receive the inner combo, not this item.
        /// </summary>
        private void cmb_SelectedIndexChanged(object sender, EventArgs e) {
            if (cmbSelectedIndexChangedEvent != null) {
                cmbSelectedIndexChangedEvent(sender, e);
            }
        }
        private KeyEventHandler cmbKeyDownevent;
        public event KeyEventHandler KeyDown {
            add {
                cmbKeyDownevent += value;
            }
            remove {
                cmbKeyDownevent -= value;
            }
        }
        private void cmb_KeyDown(object sender, KeyEventArgs e) {
            if (cmbKeyDownevent != null) {
                cmbKeyDownevent(sender, e);
            }
        }
        private KeyEventHandler cmbKeyUpevent;
        public event KeyEventHandler KeyUp {
            add {
                cmbKeyUpevent += value;
            }
            remove {
                cmbKeyUpevent -= value;
            }
        }
        private void cmb_KeyUp(object sender, KeyEventArgs e) {
            if (cmbKeyUpevent != null) {
                cmbKeyUpevent(sender, e);
            }
        }
        private KeyPressEventHandler cmbKeyPressEvent;
        public event KeyPressEventHandler KeyPress {
            add {
                cmbKeyPressEvent += value;
            }
            remove {
                cmbKeyPressEvent -= value;
            }
        }
        private void cmb_KeyPress(object sender, KeyPressEventArgs e) {
            if (cmbKeyPressEvent != null) {
                cmbKeyPressEvent(sender, e);
            }
        }
        [Category("Control Properties"), Editor(
           "System.Windows.Forms.Design.ListControlStringCollectionEditor," +
             " System.Design, Version=1.0.3300.0, Culture=neutral, " +
             "PublicKeyToken=b03f5f7f11d50a3a, Custom=null",
           typeof(System.Drawing.Design.UITypeEditor)), DesignerSerializationVisibility(
           DesignerSerializationVisibility.Content)]
        public ComboBox.ObjectCollection Items {
            // The cast holds because the constructor always passes Initialize a combo from
            // CreateComboBox.
            get { return ((IxtaTiaComboBox)ctl).Items; }
        }
        [DefaultValue(-1)]
        public int SelectedIndex {
            get { return ((IxtaTiaComboBox)ctl).SelectedIndex; }
            set { ((IxtaTiaComboBox)ctl).SelectedIndex = value; }
        }
        [DefaultValue(null)]
        public string ComboText {
            get { return ((IxtaTiaComboBox)ctl).Text; }
            set { ((IxtaTiaComboBox)ctl).Text = value; }
        }
    }
    /// <summary>
    /// The same item with a font combo box as its inner combo box.
    /// </summary>
    class IxtaTiaToolBarFontComboBox : IxtaTiaToolBarComboBox {
        /// <summary>
        /// Runs from the base constructor, so the font combo is in place before the base hooks its
        /// events.
        /// </summary>
        protected override IxtaTiaComboBox CreateComboBox() {
            return new IxtaTiaFontComboBox(this);
        }
        public void AddInstalledFonts() {
            ((IxtaTiaFontComboBox)ctl).Items.AddRange(FontComboItem.getInstalledFonts());
        }
    }
}
