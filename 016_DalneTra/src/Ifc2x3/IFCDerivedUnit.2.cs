/*
 * Reads and prints a derived unit: a required set of unit-element references, a unit type
 * enumeration and an optional user-defined label. ReadStep starts at the first attribute without a
 * base call, reads the set element by element, then the enum, and switches to KommaParen only for
 * the label.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3
{
    //
    //ENTITY IfcDerivedUnit
    //  SUBTYPE OF (IfcUnit);
    //    Elements : SET [1:?] OF IfcDerivedUnitElement;
    //    UnitType : IfcDerivedUnitEnum;
    //    UserDefinedType : OPTIONAL IfcLabel;
    //END_ENTITY;	 
   public class IfcDerivedUnit: IfcEntity
    {
        #region Attributes for Fields
        /// <summary>
        /// Null if the set opening was not read; otherwise it holds element ids in read order.
        /// </summary>
        private SetOf_IfcDerivedUnitElement_1_n elements;
        private IfcDerivedUnitEnum unitType;
        private IfcLabel userDefinedType;
        #endregion
        #region Uii
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            // _first separates set members; ds.firstAttrib keeps separating attributes.
            bool _first = true;
            if (DebugListOpen(this.Elements, ref ds.firstAttrib))
            {
                foreach (IfcId val in this.Elements) 
                    DebugIfcId(val, ref _first);
                Console.Write(")");
            }
            DebugEnum(unitType.ToString("G"), ref ds.firstAttrib);
            IfcType.DebugType(userDefinedType, ref ds.firstAttrib);
            if (ds.nesting == 0)
            {
                Console.WriteLine(")");
            }
        }
        #endregion
        #region Commands
        public override String TypeString()
        {
            return "IFCDERIVEDUNIT";
        }
        #endregion
        #region Ifc Attributes
        /// <summary>
        /// Gets the elements.
        /// </summary>
        /// <value>
        /// The elements.
        /// </value>
        public SetOf_IfcDerivedUnitElement_1_n Elements { get { return elements; } }
        public IfcDerivedUnitEnum UnitType { get { return unitType; } }
        public IfcLabel UserDefinedType { get { return userDefinedType; } }
        #endregion
        #region ReadStep
        public override void ReadStep(IfcReadStruct rs)
        {
            #region Attributes
            RStepDelimiter RStepStop = RStepDelimiter.Komma;
            // The set is not the last attribute, so it opens and closes with Komma whatever the
            // nesting.
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, RStepStop))
            {
                this.elements = new SetOf_IfcDerivedUnitElement_1_n();
                bool _end = false;
                while (!_end)
                {
                    IfcId val;
                    // Each element ends at a comma or at the set's closing parenthesis; only
                    // successful reads are added, so a set holding #10 and #11 yields two ids when
                    // both reads succeed.
                    if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out val, ref _end))
                        this.elements.Add(val);
                }
                rs.reader.ReadListEnd(RStepStop);
            }
            string strAttrib;
            // The enum is also read with Komma; an unmatched token leaves unitType at its zero
            // value.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, RStepStop, out strAttrib))  { Enum.TryParse<IfcDerivedUnitEnum>(strAttrib, out unitType); }
            // Only at nesting zero is the label the entity's last attribute; nested reads keep
            // Komma.
            if (rs.reader.nesting == 0)
            {
                RStepStop = RStepDelimiter.KommaParen;
            }
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, RStepStop, out strAttrib))
            {
                this.userDefinedType = new  IfcLabel(strAttrib);
            }
            #endregion
            #region Inverses
            #endregion
        }
        #endregion
    }
}
