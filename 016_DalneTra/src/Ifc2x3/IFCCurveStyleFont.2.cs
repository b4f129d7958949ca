/*
 * Reads and prints a curve style font: an optional label followed by a required list of pattern
 * references. ReadStep does not call the base and starts at the first attribute; the list is built
 * element by element and closed with the stop chosen for the last attribute.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
    //
    //ENTITY IfcCurveStyleFont
    //  SUBTYPE OF (IfcPresentationItem);
    //    Name : OPTIONAL IfcLabel;
    //    PatternList : LIST [1:?] OF IfcCurveStyleFontPattern;
    //END_ENTITY; 	 
   public class IfcCurveStyleFont: IfcEntity
    {
        #region Attributes for Fields
        private IfcLabel name;
        /// <summary>
        /// Stays null if the list opening could not be read; when read, it holds pattern ids, not
        /// resolved entities.
        /// </summary>
        private ListOf_IfcCurveStyleFontPattern_1_n patternList;
        #endregion
        #region Uii
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            IfcType.DebugType(name, ref ds.firstAttrib);
            bool _first = true;
            // _first tracks separators inside the list, apart from ds.firstAttrib, which tracks
            // them between attributes.
            if (DebugListOpen(this.PatternList, ref ds.firstAttrib))
            {
                foreach (IfcId val in this.PatternList) 
                    DebugIfcId(val, ref _first);
                Console.Write(")");
            }
            if (ds.nesting == 0)
            {
                Console.WriteLine(")");
            }
        }
        #endregion
        #region Commands
        public override String TypeString()
        {
            return "IFCCURVESTYLEFONT";
        }
        #endregion
        #region Ifc Attributes
        public IfcLabel Name { get { return name; } }
        /// <summary>
        /// Gets the pattern list.
        /// </summary>
        /// <value>
        /// The pattern list.
        /// </value>
        public ListOf_IfcCurveStyleFontPattern_1_n PatternList { get { return patternList; } }
        #endregion
        #region ReadStep
        public override void ReadStep(IfcReadStruct rs)
        {
            #region Attributes
            RStepDelimiter RStepStop = RStepDelimiter.Komma;
            string strAttrib;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, RStepStop, out strAttrib))
            {
                this.name = new  IfcLabel(strAttrib);
            }
            if (rs.reader.nesting == 0)
            {
                RStepStop = RStepDelimiter.KommaParen;
            }
            // The list is this entity's last attribute, so RStepStop is already KommaParen at
            // nesting zero when the list is opened and closed.
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, RStepStop))
            {
                this.patternList = new ListOf_IfcCurveStyleFontPattern_1_n();
                bool _end = false;
                while (!_end)
                {
                    IfcId val;
                    // Elements use KommaParen because each ends at a comma or at the list's
                    // closing parenthesis; only ids for which ReadIfcId returns true are added,
                    // and the loop runs until it sets _end.
                    if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out val, ref _end))
                        this.patternList.Add(val);
                }
                rs.reader.ReadListEnd(RStepStop);
            }
            #endregion
            #region Inverses
            #endregion
        }
        #endregion
    }
}
