/*
 * Parses a text formula into a tree of VFFormelElement nodes that are evaluated later against
 * twelve shared variable slots. Zuteilung works recursively: it strips enclosing brackets, then
 * tries a number, PI, a one-letter variable or a three-letter function call. Failing those, it
 * splits at the weakest operator outside brackets. All parse state lives in static fields, so each
 * recursion level and each later call overwrites the scratch values of the one before. Variable
 * nodes read their slot on every Value access, so SetVariable must come before evaluation.
 */
using System;
using System.Globalization;

namespace PriraFen
{
    public abstract class Interpreter2
    { // class cannot be instantiated
        #region private fields
        private static string zc;
        private static int pos;
        private static int klammer;
        private static int ebene;
        private static int index;
        /// <summary>
        /// A letter's position here is its slot in values: r=0, i=1, x=2, y=3, up to z=11. Both
        /// hold twelve entries.
        /// </summary>
        private static string vars = "rixyabcdefgz";
        private static double[] values = new double[12];

        private static double res;

        /// <summary>
        /// Any failing sub-step sets this and nothing clears it until the next parse. A failed
        /// piece still yields a 0.0 number node, so the tree is built and evaluates with zeros in
        /// place of the bad parts.
        /// </summary>
        private static bool _fehler = false;
        #endregion



        private static bool TryVariable(string Op, out int ind) //start
        { //start
            // IndexOf would also match a run such as "xy", so Zuteilung calls this only for
            // one-character text.
            int i = vars.IndexOf(Op);
            if (i != -1)
            {
                ind = i;
                return true;
            }
            ind = -1;
            return false; 
        } // method slutt



        /// <summary>
        /// Scans from start, counting '(' up and ')' down in the shared klammer counter, and
        /// returns the index where the count first reaches zero. If it never does, start is
        /// returned. It relies on klammer being zero on entry. For sin(x) from index 3 the count
        /// goes 1, 1, 0, and 5 is returned.
        /// </summary>
        private static int GetKlammer( string Op, int start ) //start
        { //start
            int end = start;
            for (int i = start; i < Op.Length; i++)
            {
                switch (Op.Substring(i, 1))
                {
                    case "(":
                        klammer++;
                        break;
                    case ")":
                        klammer--;
                        break;
                }
                if (klammer == 0)
                {
                    end = i;
                    break;
                }
            }
            return end;
        } // method slutt



        private static VFFormelElement Zuteilung(string Op) //start
        { // sortiert eine Teilformel zu einem neuen PriraFen.VFFormelElement-Element zu
            // Empty text comes from pieces such as "sin()" or "()" and is treated as an error.
            if (Op.Length == 0)
            {
                _fehler = true;
                return new VFNumberElement(0.0);
            }

            // Strips outer bracket pairs while the first bracket closes at the last character. For
            // (a)+(b) it does not strip, because the first bracket closes early.
            while (Op.StartsWith("(") && GetKlammer(Op, 0) == Op.Length - 1)
                    Op = Op.Substring(1, Op.Length - 2);

            // A null provider uses the current culture's number format, so the decimal separator
            // follows the machine's settings. Float also accepts a leading sign and an exponent,
            // so "-3" or "1e-5" become numbers here before any operator split.
            if ( double.TryParse(Op, NumberStyles.Float, null, out res) == true )
            {
                return new VFNumberElement(res);
            }

            if (Op.Length == 2 && Op == "PI")
                return new VFNumberElement(Math.PI);

            if ( Op.Length == 1 && TryVariable(Op, out index) )
            {
                return new VFVariableElement(index);
            }

            // Only three-letter names are tried. The fourth character must open the bracket and
            // the call must reach the last character, so sin(x)*2 falls through to the operator
            // split.
            if (Op.Length > 4 && Op.Substring(3, 1) == "(")
            { // Funktionstest 
                pos = GetKlammer(Op, 3);
                if (pos == Op.Length - 1)
                { // Funktion
                    // Takes the text between the brackets. An unknown name such as foo(x) falls
                    // through and, finding no operator outside brackets, ends as an error.
                    zc = Op.Substring(4, pos - 4);
                    switch (Op.Substring(0, 3))
                    {
                        case "sqr":
                            return new VFSqrElement( Zuteilung(zc) );
                        case "sin":
                            return new VFSinElement( Zuteilung(zc) );
                        case "cos":
                            return new VFCosElement( Zuteilung(zc) );
                        case "tan":
                            return new VFTanElement( Zuteilung(zc) );
                        case "log":
                            return new VFLogElement( Zuteilung(zc) );
                        case "abs":
                            return new VFAbsElement( Zuteilung(zc) );
                        case "fac":
                            return new VFFacElement( Zuteilung(zc) );
                    }
                }
            }

            pos = 0;
            // Level 6 is above every operator, so the first operator found qualifies. The levels
            // run + 0, - 1, * 2, % 3, / 4, ^ 5, and the lowest level binds weakest.
            ebene = 6;
            klammer = 0;
            // Scans right to left and changes its choice only for a strictly lower level, so the
            // rightmost operator of the weakest level wins. For example, 2^3^2 splits at the
            // second ^ into (2^3)^2 = 64, and a-b-c splits into (a-b)-c.
            for (int i = Op.Length - 1; i > -1; i--)
            { // einfachste Zeichen suchen
                switch (Op.Substring(i, 1))
                {
                    case "(":
                        klammer++;
                        break;
                    case ")":
                        klammer--;
                        break;
                    case "+":
                        if (klammer == 0 && ebene > 0)
                        {
                            pos = i;
                            ebene = 0;
                        }
                        break;
                    case "-":
                        if (klammer == 0 && ebene > 1)
                        {
                            pos = i;
                            ebene = 1;
                        }
                        break;
                    case "*":
                        if (klammer == 0 && ebene > 2)
                        {
                            pos = i;
                            ebene = 2;
                        }
                        break;
                    case "%":
                        if (klammer == 0 && ebene > 3)
                        {
                            pos = i;
                            ebene = 3;
                        }
                        break;
                    case "/":
                        if (klammer == 0 && ebene > 4)
                        {
                            pos = i;
                            ebene = 4;
                        }
                        break;
                    case "^":
                        if (klammer == 0 && ebene > 5)
                        {
                            pos = i;
                            ebene = 5;
                        }
                        break;
                }
            }
            
            // pos 0 means either no operator was found or one stands first, and an operator in
            // last place has no right operand. Both cases fall to the error return, so a leading
            // minus on a non-number, as in -x, is rejected.
            if (pos != 0 && pos != Op.Length - 1)
            {  // Operator gefunden
                zc = Op.Substring(pos, 1);
                // The operands are copied into locals before the calls below, because those
                // recursive calls overwrite pos and zc.
                string oplinks = Op.Substring(0, pos);
                string opRechts = Op.Substring(pos + 1, Op.Length - (pos + 1) );


                switch (zc)
                {
                    case "+":
                        return new VFPlusElement( Zuteilung(oplinks), Zuteilung(opRechts) );
                    case "-":
                        return new VFMinusElement( Zuteilung(oplinks), Zuteilung(opRechts) );
                    case "*":
                        return new VFMultipElement( Zuteilung(oplinks), Zuteilung(opRechts) );
                    case "/":
                        return new VFDivideElement( Zuteilung(oplinks), Zuteilung(opRechts) );
                    case "%":
                        return new VFRemainderElement( Zuteilung(oplinks), Zuteilung(opRechts) );
                    case "^":
                        return new VFExpElement( Zuteilung(oplinks), Zuteilung(opRechts) );
                }
            }
                            
            // error
            _fehler = true;
            return new VFNumberElement( 0.0 );
        } // method slutt



        #region public methods
        public static VFFormelElement DoFormula(string formel) //start
        {
            // Empty input gets a 0.0 node and the error flag without any parsing.
            if (formel == "")
            {
                _fehler = true;
                return new VFNumberElement( 0.0 );
            }

            // The flag and the bracket count are reset only here, and any sub-step can set the flag
            // again during parsing.
            _fehler = false;
            klammer = 0;
            return Zuteilung(formel);
        } // method slutt


        public static bool Error
        { //start
            get { return _fehler; }
        } // property slutt


        public static double GetVariable( int index)
        { //start
            if (index > -1 && index < values.Length)
                return values[index];
            else return 0.0;
        } // method slutt

        /// <summary>
        /// Out-of-range indices are ignored, and GetVariable reads them as 0.0. The slots are
        /// shared by every parsed tree, so setting x here changes what all trees holding x return
        /// on the next Value read.
        /// </summary>
        public static void SetVariable(int index, double val)
        { //start
            if (index > -1 && index < values.Length)
                values[index] = val;
        } // method slutt
        #endregion
    } // class slutt



    public abstract class VFFormelElement
    { // abstract class cannot be instantiated
        public abstract double Value
        {
            get;
        }
    } // class slutt



    public class VFNumberElement : VFFormelElement
    {
        private double _val;

        public VFNumberElement(double val)
        {
            _val = val;
        }

        public override double Value
        {
            get { return _val; }
        }
    }



    /// <summary>
    /// Holds only a slot index, so its value follows the shared variable array at the moment Value
    /// is read.
    /// </summary>
    public class VFVariableElement : VFFormelElement
    {
        private int _index = 0;

        public VFVariableElement(int index)
        {
            _index = index;
        }

        public override double Value
        {
            get { return Interpreter2.GetVariable(_index); }
        }
   }
}
