using System;
using System.ComponentModel;

namespace Valdavan.UI.IxtaTiaUIControls
{
    /// <summary>
    /// The angle is stored only in degrees; RAD and GRAD convert on every access. In the property
    /// grid it expands into DEG, RAD and GRAD and is edited through a drop-down.
    /// </summary>
    [Serializable()]
    [TypeConverter(typeof(ExpandableObjectConverter)), Editor(typeof(IxtaTiaRotAngleUIEditor), typeof(System.Drawing.Design.UITypeEditor)), Description("Der Winkel.")]
    internal sealed class IxtaTiaRotAngle
    {
        #region Fields

        private float _Angle;

        #endregion

        #region Constructors

        public IxtaTiaRotAngle()
        {
        }

        public IxtaTiaRotAngle(float angle)
        {
            _Angle = angle;
        }

        public IxtaTiaRotAngle(EAngleMeasure ValMeasure, float Value)
        {
            SetValue(ValMeasure, Value);
        }

        #endregion

        #region Properties

        [Description("Der Gradmaß.")]
        public float DEG{
            get {return _Angle;}
            set {_Angle = value;}
        }

        /// <summary>
        /// A round trip through float can drift: setting 1.5708 rad and then reading DEG gives
        /// about 90.0002, not exactly 90.
        /// </summary>
        [Description("Der Bogenmaß.")]
        public float RAD{
            get {return Deg2Rad(DEG);}
            set {DEG = Rad2Deg(value);}
        }   

        /// <summary>
        /// A full turn is 400 gon, so 90° is 100 gon.
        /// </summary>
        [Description("Der Gonmaß.")]
        public float GRAD{
            get {return Deg2Grad(DEG);}
            set {DEG = Grad2Deg(value);}
        }
        #endregion

        #region Methods

        public override string ToString()
        {
            return ToString(EAngleMeasure.Degree);
        }

        /// <summary>
        /// Values are rounded to whole numbers with banker's rounding, so 45.6° shows "46 °" and
        /// 2.5° shows "2 °". Radians are shown as a fraction of π built from degrees: 90° gives
        /// "90/180×π rad" and 0° gives "0 rad". An unknown measure returns null.
        /// </summary>
        public string ToString(EAngleMeasure Measure)
        {
            string strAngle=null;
            switch (Measure)
            {
                case EAngleMeasure.Degree:
                    strAngle = Math.Round(DEG).ToString() + " °";
                    break;
                case EAngleMeasure.Radiant:
                    strAngle = Math.Round(DEG).ToString() + (Math.Round(DEG)!=0 ? @"/180×π" : null) + " rad";
                    break;
                case EAngleMeasure.Grad:
                    strAngle = Math.Round(GRAD).ToString() + " gon";
                    break;
            }
            return strAngle;
        }

        /// <summary>
        /// An unknown measure leaves the angle unchanged.
        /// </summary>
        public void SetValue(EAngleMeasure ValMeasure, float Value)
        {
            switch (ValMeasure)
            {
                case EAngleMeasure.Degree: DEG = Value;
                    break;
                case EAngleMeasure.Radiant: RAD = Value;
                    break;
                case EAngleMeasure.Grad: GRAD = Value;
                    break;
            }
        }

        /// <summary>
        /// Returns 0 for an unknown measure.
        /// </summary>
        public float GetValue(EAngleMeasure ValMeasure, float Value)
        {
            float Val=0;
            switch (ValMeasure)
            {
                case EAngleMeasure.Degree: Val = DEG;
                    break;
                case EAngleMeasure.Radiant: Val = RAD;
                    break;
                case EAngleMeasure.Grad: Val = GRAD;
                    break;
            }
            return Val;
        }

        #endregion

        #region Delegates

        /// <summary>
        /// Compares degrees exactly as floats, so an angle set in radians may not equal the whole
        /// degree it rounds to.
        /// </summary>
        public static bool operator ==(IxtaTiaRotAngle left, float right)
        {
            return left.DEG == right;
        }

        public static bool operator ==(float left, IxtaTiaRotAngle right)
        {
            return left == right.DEG;
        }

        public static bool operator !=(IxtaTiaRotAngle left, float right)
        {
            return left.DEG != right;
        }

        public static bool operator !=(float left, IxtaTiaRotAngle right)
        {
            return left != right.DEG;
        }

        /// <summary>
        /// The implicit conversions treat a plain float as degrees in both directions.
        /// </summary>
        public static implicit operator IxtaTiaRotAngle(float angle)
        {
            return new IxtaTiaRotAngle(angle);
        }

        public static implicit operator float(IxtaTiaRotAngle angle)
        {
            return angle.DEG;
        }

        // Kovertierungen

        /// <summary> Grad in Radian konvertieren        </summary>
        /// <param name="deg"> Gradmaß zu konvertierende Zahl</param>
        /// <returns> Konvertierte Radianzahl </returns>
        public static float Deg2Rad(float deg)
        {
            // Pi over 180 is computed in float before scaling; for example, 180 gives about
            // 3.141593.
            return (float)Math.PI / 180 * deg;
        }


        /// <summary> Grad in Gon konvertieren        </summary>
        /// <param name="deg"> Gradmaß zu konvertierende Zahl</param>
        /// <returns> Konvertierte Gonzahl </returns>
        public static float Deg2Grad(float deg)
        {
            return 400f / 360 * deg;
        }


        /// <summary> Radian in Grad konvertieren        </summary>
        /// <param name="rad"> Bogenmaß <paramref name="rad"/> zu konvertierende Zahl</param>
        /// <returns> Konvertierte Gradzahl </returns>
        public static float Rad2Deg(float rad)
        {
            return (float)(180 / Math.PI) * rad;
        }


        /// <summary> Radian in Gon konvertieren        </summary>
        /// <param name="rad"> Bogenmaß <paramref name="rad"/> zu konvertierende Zahl</param>
        /// <returns> Konvertierte Gonzahl </returns>
        public static float Rad2Grad(float rad)
        {
            return Deg2Grad(Rad2Deg(rad));
        }

        /// <summary> Gon in Grad konvertieren         </summary>
        /// <param name="grad"> Gonmaß <paramref name="grad"/> zu konvertierende Zahl</param>
        /// <returns> Konvertierte Gradzahl </returns>
        public static float Grad2Deg(float grad)
        {
            return 360f / 400 * grad;
        }


        /// <summary> Gon in Radian konvertieren         </summary>
        /// <param name="grad"> Gonmaß <paramref name="grad"/> zu konvertierende Zahl</param>
        /// <returns> Konvertierte Radianzahl </returns>
        public static float Grad2Rad(float grad)
        {
            return Deg2Rad(Grad2Deg(grad));
        }
        #endregion
    }
}
