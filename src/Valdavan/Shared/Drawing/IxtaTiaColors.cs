/*
 * Static colour palette. It holds fixed colours for dock points, elements and markers, a dark and
 * a light workspace tone, and aliases for system colours. A private constructor on a sealed class
 * leaves it as a holder of read-only properties. BlendColors mixes two colours by a weight from 0
 * to 255.
 */
using System.Drawing;


namespace Valdavan.Shared.Drawing
{
    public sealed class IxtaTiaColors
    {
        /// <summary>
        /// The fields are private and only the getters below read them, so callers cannot replace a
        /// colour.
        /// </summary>
        private static Color dockPoint = Color.Blue;
        private static Color elementDefault = Color.Black;
        private static Color highlightedDockPoint = Color.Red;
        private static Color marker = Color.FromArgb(255, 120, 120, 120);
        private static Color modernApplicationWorkspaceDark = Color.FromArgb(114, 125, 153);
        private static Color modernApplicationWorkspaceLight = Color.FromArgb(155, 160, 179);
        /// <summary>
        /// Several system entries share a source: the light border and the selected colour both
        /// come from ControlLightLight, and the page border and shadow both come from WindowText.
        /// </summary>
        private static Color systemApplicationWorkspace = SystemColors.AppWorkspace;
        private static Color systemBorderDark = SystemColors.ControlDark;
        private static Color systemBorderLight = SystemColors.ControlLightLight;
        private static Color systemDefault = SystemColors.Control;
        private static Color systemPageBackgroundColor = SystemColors.Window;
        private static Color systemPageBorderColor = SystemColors.WindowText;
        private static Color systemPageShadowColor = SystemColors.WindowText;
        private static Color systemSelected = SystemColors.ControlLightLight;
        private static Color systemTextDefault = SystemColors.ControlText;

        public static Color DockPoint { get { return dockPoint; } }

        public static Color ElementDefault { get { return elementDefault; } }

        public static Color HightlightedDockPoint { get { return highlightedDockPoint; } }

        public static Color Marker { get { return marker; } }

        public static Color ModernApplicationWorkspaceDark { get { return modernApplicationWorkspaceDark; } }

        public static Color ModernApplicationWorkspaceLight { get { return modernApplicationWorkspaceLight; } }

        public static Color SystemApplicationWorkspace { get { return systemApplicationWorkspace; } }

        public static Color SystemBorderDark { get { return systemBorderDark; } }

        public static Color SystemBorderLight { get { return systemBorderLight; } }

        public static Color SystemDefault { get { return systemDefault; } }

        public static Color SystemPageBackgroundColor { get { return systemPageBackgroundColor; } }

        public static Color SystemPageBorderColor { get { return systemPageBorderColor; } }

        public static Color SystemPageShadowColor { get { return systemPageShadowColor; } }

        public static Color SystemSelected { get { return systemSelected; } }

        public static Color SystemTextDefault { get { return systemTextDefault; } }

        private static Color BlendColors(Color startColor, Color endColor, int alpha)
        {
            // Both inputs are forced fully opaque, so any transparency they carried is ignored and
            // the result is always opaque.
            startColor = Color.FromArgb(255, startColor);
            endColor = Color.FromArgb(255, endColor);
            float r1 = startColor.R;
            float g1 = startColor.G;
            float b1 = startColor.B;
            float r2 = endColor.R;
            float g2 = endColor.G;
            float b2 = endColor.B;
            // alpha is startColor's share out of 255: 255 returns startColor and 0 returns
            // endColor. A value of 128 between white and black gives 128 per channel. The cast to
            // byte truncates any fraction.
            byte r3 = (byte) ((r1 * alpha / 255.0f) + (r2 * ((255 - alpha) / 255.0f)));
            byte g3 = (byte) ((g1 * alpha / 255.0f) + (g2 * ((255 - alpha) / 255.0f)));
            byte b3 = (byte) ((b1 * alpha / 255.0f) + (b2 * ((255 - alpha) / 255.0f)));
            return Color.FromArgb(255, r3, g3, b3);
        }

        /// <summary>
        /// Private, so no instances are made; every other member is static.
        /// </summary>
        private IxtaTiaColors()
        { // prevent constructor
        }
    }
}
