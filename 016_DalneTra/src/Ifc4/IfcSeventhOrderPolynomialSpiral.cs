using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
    /// <summary>
    /// a spiral of which the axial and the lateral components are different seventh order polynomial equations. 
    /// The seventh degree polynomial is given by the IFC constructs as:
    /// 
    /// axial term: ConstantTerm+LinearTerm*l + QuadraticTerm*l^2 + CubicTerm*l^3 + QuarticTerm*l^4 + QuinticTerm*l^5 + SexticTerm*l^6 + SepticTerm*l^7
    /// 
    ///  lateral term: ConstantTerm+LinearTerm*l + QuadraticTerm*l^2 + CubicTerm*l^3+ QuarticTerm*l^4 + QuinticTerm*l^5 + SexticTerm*l^6 + SepticTerm*l^7 
    /// 
    ///             where l = distance along the spiral.
    /// 
    /// </summary>
    public class IfcSeventhOrderPolynomialSpiral : IfcSpiral
    {
        // attributes
        IfcLengthMeasure septicTerm = null;
        /// <summary>
        /// All terms but the septic one are optional and stay null when the record leaves them
        /// unset.
        /// </summary>
        IfcLengthMeasure sexticTerm = null;
        IfcLengthMeasure quinticTerm = null;
        IfcLengthMeasure quarticTerm = null;
        IfcLengthMeasure cubicTerm = null;
        IfcLengthMeasure quadraticTerm = null;
        IfcLengthMeasure linearTerm = null;
        IfcLengthMeasure constantTerm = null;

        public override void DoDebug(ref DebugStruct ds)
        {
            // Nested call keeps the base from closing the debug line before the eight terms are
            // printed.
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            // Terms print in file order, highest order first, matching the order they are read.
            DebugType(septicTerm, ref ds.firstAttrib);
            DebugType(sexticTerm, ref ds.firstAttrib);
            DebugType(quinticTerm, ref ds.firstAttrib);
            DebugType(quarticTerm, ref ds.firstAttrib);
            DebugType(cubicTerm, ref ds.firstAttrib);
            DebugType(quadraticTerm, ref ds.firstAttrib);
            DebugType(linearTerm, ref ds.firstAttrib);
            DebugType(constantTerm, ref ds.firstAttrib);

            if (ds.nesting == 0)
            {
                Console.WriteLine(")");
            }

        }
          public override string TypeString()
        { return "IFCSEVENTHORDERPOLYNOMIALSPIRAL"; }
 
        /// <summary>
        /// Coefficient of the seventh order term of the correspondent 7th order polynomial equation
        /// </summary>
        public IfcLengthMeasure SepticTerm => septicTerm;

        /// <summary>
        /// Coefficient of the sixth order term of the correspondent 7th order polynomial equation
        /// </summary>
        public IfcLengthMeasure SexticTerm => sexticTerm;

        /// <summary>
        /// Coefficient of the fifth order term of the correspondent 7th order polynomial equation
        /// </summary>
        public IfcLengthMeasure QuinticTerm => quinticTerm;

        /// <summary>
        /// Coefficient of the fourth order term of the correspondent 7th order polynomial equation
        /// </summary>
        public IfcLengthMeasure QuarticTerm => quarticTerm;

        /// <summary>
        /// Coefficient of the third order term of the correspondent 7th order polynomial equation
        /// </summary>
        public IfcLengthMeasure CubicTerm => cubicTerm;

        /// <summary>
        /// Coefficient of the second order term of the correspondent 7th order polynomial equation
        /// </summary>
        public IfcLengthMeasure QuadraticTerm => quadraticTerm;

        /// <summary>
        /// Coefficient of the first order term of the correspondent 7th order polynomial equation
        /// </summary>
        public IfcLengthMeasure LinearTerm => linearTerm;

        /// <summary>
        /// Coefficient of the constant term of the correspondent 7th order polynomial equation
        /// </summary>
        public IfcLengthMeasure ConstantTerm => constantTerm;

        public override void ReadStep(IfcReadStruct rs)
        {
            // The base reads its attributes as a nested call so the record stays open for the
            // terms.
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            // The seven terms before the constant are never last, so they always end with a comma.
            RStepDelimiter end = RStepDelimiter.Komma;
            // The septic term is required; the other terms may be unset.
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, end, out string arg))
            {
                septicTerm = new IfcLengthMeasure(arg);
            }
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, end, out arg))
            {
                sexticTerm = new IfcLengthMeasure(arg);
            }
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, end, out arg))
            {
                quinticTerm = new IfcLengthMeasure(arg);
            }
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, end, out arg))
            {
                quarticTerm = new IfcLengthMeasure(arg);
            }
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, end, out arg))
            {
                cubicTerm = new IfcLengthMeasure(arg);
            }
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, end, out arg))
            {
                quadraticTerm = new IfcLengthMeasure(arg);
            }
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, end, out arg))
            {
                linearTerm = new IfcLengthMeasure(arg);
            }
            // Only the constant term can close the record, and only when no subclass reads
            // further.
            if (rs.reader.nesting == 0)
            {
                end = RStepDelimiter.KommaParen;
            }
            // A missing constant term leaves the field null rather than zero, so callers must
            // handle null when evaluating the polynomial.
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, end, out arg))
            {
                constantTerm = new IfcLengthMeasure(arg);
            }
        }
    }
}
