/*
 * Defines toolbar buttons that turn mouse events into visual states and clicks. The toolbar passes
 * each pointer event to Action. Action tracks a press inside the item's rectangle and calls
 * OnClick on a release that follows it. Each result passes through NewS, which a checked button
 * uses to remap states. A click performs the linked menu item or raises the toolbar's button-click
 * event; a toggle-style button instead raises a checked-changing event and flips Pushed. Property
 * setters ask the owning toolbar to re-measure or update its items.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace Valdavan.UI.IxtaTiaToolBars {
    /// <summary>
    /// Gibt an, wie sich der Button beim Klicken verhält
    /// </summary>
    public enum IxtaTiaToolBarButtonStyle {
        /// <summary>
        /// Dieser Button verhält sich wie ein normaler Button.
        /// </summary>
        Button,
        /// <summary>
        /// Dieser Button kann gedrückt oder losgelassen werden.
        /// </summary>
        ToggleButton
    };
    /// <summary>
    /// Gibt an, wie Text und ein eventuelles Bild zueinander
    /// angeordnet ist
    /// </summary>
    [Flags]
    public enum ImageTextDisplayFlags {
        /// <summary>
        /// Es wird nur der Text angezeigt
        /// </summary>
        TextOnly = 1,
        /// <summary>
        /// Es wird nur das Bild angezeigt
        /// </summary>
        ImageOnly = 2,
        /// <summary>
        /// Es wird der Text und das Bild angezeigt
        /// </summary>
        TextAndImage = 3
    }
    /// <summary>
    /// Ein Button für die Toolbar
    /// </summary>
    public abstract class IxtaTiaToolBarButtonBase : IxtaTiaToolBarTextItem {
        /// <summary>
        /// When set, a click performs this menu item instead of raising the toolbar's button-click
        /// event.
        /// </summary>
        protected MenuItem _mnu;
        protected ImageTextDisplayFlags _flags =
            ImageTextDisplayFlags.TextAndImage;
        /// <summary>
        /// Stored as Keys but exposed as Shortcut through Hotkey; the casts convert the raw value
        /// both ways.
        /// </summary>
        protected Keys _hotkey;
        protected Bitmap _glyph;
        /// <summary>
        /// Set by a mouse-down inside the rectangle and cleared by a buttonless move or a mouse-up;
        /// only a mouse-up while it is set counts as a click.
        /// </summary>
        protected bool _click;
        protected MouseButtons _btn;

        protected IxtaTiaToolBarButtonBase() {
        }
        public override ButtonState NormalState {
            get {
                if (!_enab) {
                    return ButtonState.disabled;
                } else {
                    return ButtonState.normal;
                }
            }
        }
        /// <summary>
        /// Lets subclasses remap the state Action computes; the base returns it unchanged.
        /// </summary>
        protected virtual ButtonState NewS(ButtonState org) {
            return org;
        }
        protected virtual void OnClick() {
            if (_mnu == null) {
                _owner.RaiseButtonClick(this);
                return;
            }
            _mnu.PerformClick();
        }
        public override ButtonState Action(Point pos, MouseButtons but,
            UpdateActions act) {
            // Hidden or disabled items report disabled and leave the press flag untouched.
            if (!_enab || !_visib) {
                return ButtonState.disabled;
            }
            // Events outside the rectangle return normal without clearing _click, so a press
            // dragged out and back in with the button held still clicks on release.
            if (_rct.Contains(pos)) {
                switch (act) {
                    case UpdateActions.mousedown:
                        _click = true;
                        _btn = but;
                        return ButtonState.pressed;
                    case UpdateActions.mousemove:
                        // A move with no button held means the press is over, so the flag is
                        // cleared and the item shows hot.
                        if (but == MouseButtons.None) {
                            _click = false;
                        }
                        return NewS(_click ? ButtonState.pressed : ButtonState.hot);
                    case UpdateActions.mouseup:
                        // Without an owner no click is raised, because OnClick reports through the
                        // toolbar.
                        if (_click && _owner != null) {
                            OnClick();
                            _click = false;
                            return NewS(ButtonState.normal);
                        } else {
                            _click = false;
                            return NewS(ButtonState.hot);
                        }
                    default:
                        break;
                }
            }
            return NewS(ButtonState.normal);
        }
        [Browsable(false)]
        public bool displayimage {
            get {
                // The flags form a bit set: TextAndImage (3) contains ImageOnly (2) and TextOnly
                // (1), so it passes both this test and the text test.
                return (_glyph != null &&
                    ((_flags & ImageTextDisplayFlags.ImageOnly) ==
                    ImageTextDisplayFlags.ImageOnly));
            }
        }
        [Browsable(false)]
        public bool displaytext {
            get {
                // Null and empty text both count as no text.
                return (_text != null && _text != "" &&
                    ((_flags & ImageTextDisplayFlags.TextOnly) ==
                    ImageTextDisplayFlags.TextOnly));
            }
        }
        [DefaultValue(null)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public MenuItem MenuInvoke {
            get { return _mnu; }
            set { _mnu = value; }
        }
        [Description("Das auf dem Button angezeigte Bild.")]
        [DefaultValue(null)]
        public Bitmap Glyph {
            get { return _glyph; }
            set {
                _glyph = value;
                if (_owner != null) {
                    _owner.MeasureButtons();
                }
            }
        }
        [DefaultValue(typeof(ImageTextDisplayFlags), "TextAndImage")]
        public ImageTextDisplayFlags DisplayMode {
            get { return _flags; }
            set {
                _flags = value;
                if (_owner != null) {
                    _owner.MeasureButtons();
                    _owner.UpdateButtons();
                }
            }
        }
        [DefaultValue(typeof(Shortcut), "None")]
        public Shortcut Hotkey {
            get { return (Shortcut)_hotkey; }
            set { _hotkey = (Keys)value; }
        }
        [Browsable(false)]
        public Keys HotkeyInternal {
            get { return _hotkey; }
        }
    }

    /// <summary>
    /// Ein Button für die Toolbar
    /// </summary>
    public class IxtaTiaToolBarButton : IxtaTiaToolBarButtonBase {
        protected IxtaTiaToolBarButtonStyle _style;
        protected bool _chk;

        public IxtaTiaToolBarButton()
            : this(null, null, false) {
        }

        /// <summary>
        /// The parameters share the fields' names, so the this qualifiers are needed; the
        /// parameterless form leaves glyph and text null and the button unpushed.
        /// </summary>
        public IxtaTiaToolBarButton(Bitmap _glyph, string _text, bool pushed) {
            this._glyph = _glyph;
            this._text = _text;
            this._chk = pushed;
        }

        /// <summary>
        /// A checked button rests in the pushed state, but disabled takes priority.
        /// </summary>
        public override ButtonState NormalState {
            get {
                if (!_enab) {
                    return ButtonState.disabled;
                } else {
                    if (!_chk) {
                        return ButtonState.normal;
                    } else {
                        return ButtonState.pushed;
                    }
                }
            }
        }
        /// <summary>
        /// The background is drawn at the item's own _rct between two SwapXYTransform calls, while
        /// image and text use rct. The text rectangle is offset by 25 when an image is shown, else
        /// by 1.
        /// </summary>
        public override void Draw(Graphics gr, IxtaTiaToolBarRenderer rend,
            ButtonState state, Rectangle rct) {
            if (gr == null || rend == null) {
                return;
            }
            rend.SwapXYTransform(gr);
            rend.DrawToolBarButton(gr, state, _rct);
            rend.SwapXYTransform(gr);
            if (displayimage) {
                rend.DrawImage(gr, rct, _glyph, state);
            }
            if (displaytext) {
                rend.DrawText(gr, _text, rend.OffsetRectangle(rct, displayimage ? 25 : 1), _enab);
            }
        }
        /// <summary>
        /// For a checked button, hot becomes pressed and every other state becomes pushed. On
        /// mouse-up OnClick runs first, so a toggle click that sets _chk yields pushed at once.
        /// </summary>
        protected override ButtonState NewS(ButtonState org) {
            if (!_chk) {
                return org;
            }
            if (org != ButtonState.hot) {
                return ButtonState.pushed;
            }
            return ButtonState.pressed;
        }

        protected override void OnClick() {
            if (_style == IxtaTiaToolBarButtonStyle.Button) {
                base.OnClick();
            } else {
                // Handlers receive the new value while _chk, and so Pushed, still holds the old
                // one.
                _owner.RaiseToggleCheckedChanging(this, !_chk);
                _chk = !_chk;
            }
        }
        /// <summary>
        /// An image gives 23 whatever the text; without one the width is _width plus 2, so 42 with
        /// the default 40.
        /// </summary>
        public override int ControlWidth {
            get {
                int ret = 0;
                if (displayimage) {
                    ret += 23;
                }
                if (ret == 0)
                    ret += _width + 2;
                return ret;
            }
        }

        [Description("Gibt an, ob der Button gedrückt ist.")]
        [DefaultValue(false)]
        public bool Pushed {
            get { return _chk; }
            set {
                // Unlike a toggle click, this raises no checked-changing event and only asks the
                // toolbar to update.
                _chk = value;
                if (_owner != null) {
                    _owner.UpdateButtons();
                }
            }
        }
        [DefaultValue(typeof(IxtaTiaToolBarButtonStyle), "Button")]
        public IxtaTiaToolBarButtonStyle Style {
            get { return _style; }
            set { _style = value; }
        }
    }
}
