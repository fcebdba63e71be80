/*
 * Supplies the item types that an IxtaTiaComboBox holds: integer values such as font sizes, zoom
 * factors shown as percentages, and installed font names. Each item finds its own index in a combo
 * box through FindMe, which hands its value to a static scan that compares only items of the same
 * type and returns -1 when the box is null or nothing matches. The Parse methods turn typed text
 * into items and fall back to a default instead of throwing. The get methods build the preset
 * lists that a combo box is filled with.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.Windows.Forms.Design;
using System.Drawing.Design;


namespace Valdavan.UI.IxtaTiaToolBars
{
    /// <summary>
    /// Base for combo items; FindMe returns the index of the first item in cmb.Items equal to this
    /// one, or -1.
    /// </summary>
    abstract class ComboItemBase
    {
        public abstract int FindMe(IxtaTiaComboBox cmb);
    }

    class IntegerComboItem : ComboItemBase
    {
        int _value;
        public int Value
        {
            get { return _value; }
            set { _value = value; }
        }

        public IntegerComboItem(int value)
        {
            _value = value;
        }

        public override int FindMe(IxtaTiaComboBox cmb)
        {
            return FindValue(cmb, _value);
        }

        public override string ToString()
        {
            return _value.ToString();
        }

        /// <summary>
        /// Only IntegerComboItem entries are compared, so an item of another type with the same
        /// text never matches; with duplicates the lowest index wins.
        /// </summary>
        public static int FindValue(IxtaTiaComboBox cmb, int value)
        {
            if (cmb == null)
                return -1;

            for (int x = 0; x < cmb.Items.Count; x++)
            {
                if (cmb.Items[x] is IntegerComboItem &&
                    ((IntegerComboItem)cmb.Items[x]).Value == value)
                    return x;
            }

            return -1;
        }

        /// <summary>
        /// Text that IxtaTiaHelper.ParseInteger rejects gives an item of 0 rather than an exception.
        /// </summary>
        public static IntegerComboItem Parse(string text)
        {
            int value = 0;

            if (!IxtaTiaHelper.ParseInteger(text, out value))
                value = 0;

            return new IntegerComboItem(value);
        }

        /// <summary>
        /// Builds a new array on each call, with sizes in ascending order from 8 to 72.
        /// </summary>
        public static IntegerComboItem[] getUsualFontSizes()
        {
            return new IntegerComboItem[] { 
                new IntegerComboItem(8), new IntegerComboItem(9), new IntegerComboItem(10),
                new IntegerComboItem(11), new IntegerComboItem(12), new IntegerComboItem(14),
                new IntegerComboItem(16), new IntegerComboItem(18), new IntegerComboItem(20),
                new IntegerComboItem(22), new IntegerComboItem(24), new IntegerComboItem(26),
                new IntegerComboItem(28), new IntegerComboItem(36), new IntegerComboItem(48),
                new IntegerComboItem(72)
            };
        }
    }

    class ZoomComboItem : ComboItemBase
    {
        float _zoom;
        public float Zoom
        {
            get { return _zoom; }
            set
            {
                // Infinity, zero and negative values become 1, which shows as "100%".
                if (float.IsInfinity(value) || value < float.Epsilon)
                    _zoom = 1;
                else
                    _zoom = value;

                // Recomputed on every set so ToString never shows a stale percentage.
                UpdateZoomText();
            }
        }

        private string _szoom = "";

        public ZoomComboItem(float zoom)
        {
            // Same fallback as the Zoom setter; the result is then clamped to 0.02–63, so 100
            // becomes 63 ("6300%") and 0.01 becomes 0.02 ("2%").
            if (float.IsInfinity(zoom) || zoom < float.Epsilon)
                zoom = 1;

            _zoom = Math.Min(63, Math.Max(0.02f, zoom));
            UpdateZoomText();
        }

        public override int FindMe(IxtaTiaComboBox cmb)
        {
            return FindZoom(cmb, _zoom);
        }

        /// <summary>
        /// Uses exact float equality, e.g. text "75%" parses to 0.75f and matches the preset 0.75f.
        /// </summary>
        public static int FindZoom(IxtaTiaComboBox cmb, float zoom)
        {
            if (cmb == null)
                return -1;

            for (int x = 0; x < cmb.Items.Count; x++)
            {
                if (cmb.Items[x] is ZoomComboItem &&
                    ((ZoomComboItem)cmb.Items[x]).Zoom == zoom)
                    return x;
            }

            return -1;
        }

        private void UpdateZoomText()
        {
            // Truncates toward the lower whole percent, e.g. 1.5 gives "150%" and 0.333 gives
            // "33%".
            _szoom = ((int)Math.Floor(_zoom * 100)).ToString() + "%";
        }

        public override string ToString()
        {
            return _szoom;
        }

        public static ZoomComboItem Parse(string text)
        {
            // Null or empty text gives a zoom of 1 (100%).
            if (text == null || text.Length < 1)
                return new ZoomComboItem(1);

            // Removes one trailing percent sign so "150%" and "150" parse alike.
            if (text[text.Length - 1] == "%".ToCharArray()[0])
                text = text.Remove(text.Length - 1, 1);

            float value = 100;
            // The text is read as a percentage: "150" gives 150, then 1.5 below; text that does
            // not parse falls back to 100, a zoom of 1.
            if (!IxtaTiaHelper.ParseFloat(text, out value))
                value = 100;

            return new ZoomComboItem(value / 100);
        }

        /// <summary>
        /// Presets run from 500% down to 10%.
        /// </summary>
        public static ZoomComboItem[] getUsualZooms()
        {
            return new ZoomComboItem[] { 
                new ZoomComboItem(5), new ZoomComboItem(2), new ZoomComboItem(1.5f),
                new ZoomComboItem(1), new ZoomComboItem(0.75f), new ZoomComboItem(0.5f),
                new ZoomComboItem(0.25f), new ZoomComboItem(0.1f)
            };
        }
    }

    class FontComboItem : ComboItemBase
    {
        Font fnt;
        public Font Font
        {
            get { return fnt; }
        }

        public FontComboItem(string fontname)
        {
            // The size of 11 is fixed; lookups compare only Font.Name.
            fnt = new Font(fontname, 11);
        }

        public override int FindMe(IxtaTiaComboBox cmb)
        {
            return FindFont(cmb, fnt.Name);
        }

        /// <summary>
        /// A null font gives -1; otherwise the match is by name only, so size and style are
        /// ignored.
        /// </summary>
        public static int FindFont(IxtaTiaComboBox cmb, Font fnt)
        {
            if (fnt == null)
                return -1;

            return FindFont(cmb, fnt.Name);
        }

        public static int FindFont(IxtaTiaComboBox cmb, string name)
        {
            if (cmb == null)
                return -1;

            if (name == null)
                return -1;

            for (int x = 0; x < cmb.Items.Count; x++)
            {
                if (cmb.Items[x] is FontComboItem &&
                    ((FontComboItem)cmb.Items[x]).Font.Name == name)
                    return x;
            }

            return -1;
        }

        public override string ToString()
        {
            return fnt.Name;
        }

        /// <summary>
        /// Returns null when no families are installed. A family without a regular style is listed
        /// as Arial, so the array length always equals the family count and may hold several Arial
        /// items, of which FindFont returns the first.
        /// </summary>
        public static FontComboItem[] getInstalledFonts()
        {
            using (System.Drawing.Text.InstalledFontCollection installedFontCollection = new System.Drawing.Text.InstalledFontCollection())
            {
                if (installedFontCollection.Families == null || installedFontCollection.Families.Length <= 0)
                    return null;

                FontComboItem[] list = new FontComboItem[installedFontCollection.Families.Length];

                for (int x = 0; x < list.Length; x++)
                {
                    if (installedFontCollection.Families[x].IsStyleAvailable(System.Drawing.FontStyle.Regular))
                        list[x] = new FontComboItem(installedFontCollection.Families[x].Name);
                    else
                        list[x] = new FontComboItem("Arial");
                }

                return list;
            }
        }
    }
}
