/*
 * Static helpers that build arcs as IxtaTiaVector3 arrays and draw such arrays through GDI+ as
 * polylines or cardinal curves. The threshold overloads leave out any part whose z value is too
 * low: lines need z strictly above the limit, and curves break at z strictly below it. Every
 * drawer returns without drawing on a null argument or on fewer than two points.
 */
using System;
using System.Drawing;

namespace Valdavan.UI.IxtaTiaUIControls.Drawing3D
{
    internal abstract class IxtaTiaGraphics3D
    {
        public static IxtaTiaVector3[] CreateCircleYZ(int segments, float startangle, float swepangle, float radius)
        {
            // Segments is clamped to 2..620. The step divides the sweep by segments - 1, so the
            // first point sits at startangle and the last at startangle + swepangle, both in
            // radians. Example: 5 segments over 2π give angles 0, π/2, π, 3π/2 and 2π, and the
            // last point repeats the first.
            Utility.MinMax(ref segments, 2, 620);
            var ret = new IxtaTiaVector3[segments];
            var step = swepangle / (segments - 1);
            var w = startangle;
            for (var i = 0; i < ret.Length; w += step, i++)
                ret[i] = new IxtaTiaVector3(0, radius * (float)Math.Sin(w), radius * (float)Math.Cos(w));
            return ret;
        }

        public static IxtaTiaVector3[] CreateCircleXY(int segments, float startangle, float swepangle, float radius)
        {
            // Builds the YZ arc, then multiplies each point in place by RotateY(π/2).
            var ret = CreateCircleYZ(segments, startangle, swepangle, radius);
            (IxtaTiaMatrix3.RotateY((float)Math.PI / 2)).TransformPoints(ref ret);
            return ret;
        }

        public static void DrawLines(Graphics gr, Pen pen, IxtaTiaVector3[] ptarray)
        {
            if (ptarray == null || ptarray.Length < 2 || gr == null || pen == null) return;
            var drpts = IxtaTiaVector3.ToPointArray(ptarray);
            gr.DrawLines(pen, drpts);
        }

        public static void DrawLines(Graphics gr, Pen pen, IxtaTiaVector3[] ptarray, float zThreshold)
        {
            if (ptarray == null || ptarray.Length < 2 || gr == null || pen == null) return;
            // draw individual lines
            var last = ptarray[0];
            for (var i = 0; i < ptarray.Length - 1; i++)
            {
                var cur = ptarray[i + 1];
                // A segment is drawn only when both of its ends have z strictly above the
                // threshold.
                if (last.z > zThreshold && cur.z > zThreshold) gr.DrawLine(pen, cur.ToPoint(), last.ToPoint());
                last = cur;
            }
        }

        public static void DrawCurves(Graphics gr, Pen pen, IxtaTiaVector3[] ptarray, float zThreshold)
        {
            if (ptarray == null || ptarray.Length < 2 || gr == null || pen == null) return;
            // Draw a curve segment, start beginning with the first point, that is big enough for that
            // The segment is ending, when the next point has a z-value below the threshold

            var pts = new PointF[ptarray.Length];
            var i1 = 0;
            int i;
            for (i = 0; i < ptarray.Length; i++)
            {
                pts[i] = ptarray[i].ToPoint();

                // A point below the threshold ends the run. If the run has at least one segment,
                // it is drawn from i1 to i - 1, and the next run starts at this point. Example: z
                // = 1, 1, -1, 1, 1, 1 with threshold 0 draws points 0 to 1 here and points 2 to 5
                // after the loop.
                if (ptarray[i].z < zThreshold)
                {
                    if (i > i1 + 1)
                        gr.DrawCurve(pen, pts, i1, i - i1 - 1);
                    i1 = i;
                }
            }

            // After the loop i equals the length, so this draws the last run through the final
            // point.
            if (i > i1 + 1) gr.DrawCurve(pen, pts, i1, i - i1 - 1);
        }

        public static void DrawCurves(Graphics gr, Pen pen, IxtaTiaVector3[] ptarray)
        {
            if (ptarray == null || ptarray.Length < 2 || gr == null || pen == null) return;
            var drpts = IxtaTiaVector3.ToPointArray(ptarray);
            gr.DrawCurve(pen, drpts);
        }
    }
}
