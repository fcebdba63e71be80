/*
 * Draws a ring of up to eight green arc segments, each a 4-pixel band, and in the animated modes
 * spins or grows it on a 10 ms timer. In Manual mode the timer is off and the StartAngle and
 * SwepAngle setters repaint directly. In the other modes each tick updates _start and _swep and
 * calls Refresh, and OnPaint builds the path from those two angles through Roller.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Valdavan.UI.IxtaTiaUIControls.Design
{
  internal class IxtaTiaProgressRoller : Control
  {
    private Timer tmr;
    private float _start;
    private bool _growing;
    private RollModes _mode = RollModes.Manual;
    private float _swep = 360f;

    public IxtaTiaProgressRoller() {
      SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
      tmr = new Timer();
      tmr.Interval = 10;
      tmr.Tick += new EventHandler(tmr_Tick);
    }

    protected override void Dispose(bool disposing) {
      if (disposing) {
        tmr.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Each segment covers 30 degrees and a new one begins every 45 degrees from start, until swep
    /// is used up, so the last segment can be shorter. With swep 100, the segments are 30, 30 and
    /// 10 degrees at offsets 0, 45 and 90; the next segment works out negative, so the path returns
    /// there.
    /// </summary>
    private static GraphicsPath Roller(Rectangle rect, float start, float swep) {
      var path = new GraphicsPath();
      var inner = rect;
      inner.Inflate(-4, -4);
      var segment = 30f;
      for (var i = 0; i < 8; i++) {
        if (((i * 45f)) + segment > swep) {
          segment = swep - (i * 45f);
        }
        if (segment <= 0) {
          return path;
        }
        path.StartFigure();
        path.AddArc(rect, start + (i * 45f), segment);
        // The inner arc runs backwards from the segment's end, so the two arcs close into one
        // band.
        path.AddArc(inner, start + (i * 45f) + segment, -segment);
      }
      return path;
    }

    private static float clipAngle(float value) {
      return Math.Max(Math.Min(value, 360f), 0);
    }

    protected override void OnSizeChanged(EventArgs e) {
      base.OnSizeChanged(e);
      Refresh();
    }

    protected override void OnPaint(PaintEventArgs e) {
      base.OnPaint(e);
      e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
      var rect = ClientRectangle;
      // One pixel of margin keeps the anti-aliased outer edge inside the client area.
      rect.Inflate(-1, -1);
      using (var path = Roller(rect, _start, _swep)) {
        e.Graphics.FillPath(Brushes.Green, path);
      }
    }

    private void tmr_Tick(object sender, EventArgs e) {
      switch (_mode) {
        case RollModes.Continuos:
          // Modulo 45 is enough because the full ring looks the same every 45 degrees.
          _start = (_start + 3) % 45f;
          _swep = 360f;
          break;
        // Sweep grows by 3 up to 360, then shrinks while start advances, so the ring unwinds
        // forward.
        case RollModes.Invertive:
          if (_growing) {
            _swep += 3;
            if (_swep >= 360f) {
              _growing = false;
            }
          }
          else {
            _swep -= 3;
            _start += 3;
            if (_swep <= 0) {
              _growing = true;
            }
          }
          _start %= 360f;
          break;
        case RollModes.Crescent:
          _start = (_start + 3) % 360f;
          break;
      }
      Refresh();
    }

    [DefaultValue(0f)]
    public float StartAngle {
      get { 
        return _start; 
      }
      set {
        if (_mode == RollModes.Manual) {
          _start = clipAngle(value);
          Refresh();
        }
      }
    }

    [DefaultValue(360f)]
    public float SwepAngle {
      get { 
        return _swep; 
      }
      set {
        // Crescent skips Refresh here because the running timer repaints on every tick.
        if (_mode == RollModes.Manual || _mode == RollModes.Crescent) {
          _swep = clipAngle(value);
          if (_mode == RollModes.Manual) {
            Refresh();
          }
        }
      }
    }

    [DefaultValue(typeof(RollModes), "Manual")]
    public RollModes RollMode {
      get { 
        return _mode; 
      }
      set {
        _mode = value;
        tmr.Enabled = _mode != RollModes.Manual && !this.DesignMode;
      }
    }

    public enum RollModes
    {
      Continuos = 0,
      Manual = 1,
      Invertive = 2,
      Crescent = 4,
    }
  }
}
