/*
 * Reads the IFC2x3 path-connection record: after the inherited element-connection attributes come
 * two integer priority lists and two connection-type enum names. ReadStep and DoDebug both
 * delegate to the base with nesting raised, then handle the four attributes in the same order:
 * relating list, related list, related type, relating type. The delimiter switches to KommaParen
 * only for the last attribute, and only when this is the outermost record.
 */
using System;
using System.Linq;
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;


namespace DalneTra.Ifc2x3
{
    /// <remarks>
    /// Definition from IFC2x3: This entity describes the connection between two path-based elements.
    /// </remarks>
    public class IfcRelConnectsPathElements : IfcRelConnectsElements
    {
        /// <remarks>
        /// Definition from IFC2x3: Priorities of the connection at the relating element.
        /// </remarks>
        private ListOf_IfcInteger_0_n relatingPriorities; //1..N
        /// <remarks>
        /// Definition from IFC2x3: Priorities of the connection at the related element.
        /// </remarks>
        private ListOf_IfcInteger_0_n relatedPriorities; //1..N
        /// <remarks>
        /// Definition from IFC2x3: A classification of where the connection lies on the related element.
        /// </remarks>
        private IfcConnectionTypeEnum relatedConnectionType;
        /// <remarks>
        /// Definition from IFC2x3: A classification of where the connection lies on the relating element.
        /// </remarks>
        private IfcConnectionTypeEnum relatingConnectionType;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            // firstItem tracks separators between entries inside one list, apart from
            // ds.firstAttrib, which tracks separators between attributes. It is reset before the
            // second list so that list's first entry gets no leading separator.
            bool firstItem = true;
            if (DebugListOpen(RelatingPriorities, ref ds.firstAttrib))
            {
                foreach (IfcInteger entry in RelatingPriorities)
                    IfcType.DebugType(entry, ref firstItem);
                Console.Write(')');
            }
            firstItem = true;
            if (DebugListOpen(RelatedPriorities, ref ds.firstAttrib))
            {
                foreach (IfcInteger entry in RelatedPriorities)
                    IfcType.DebugType(entry, ref firstItem);
                Console.Write(')');
            }
            // ToString("G") writes the enum member's name. The related type is printed before the
            // relating one to match the read order.
            DebugEnum(relatedConnectionType.ToString("G"), ref ds.firstAttrib);
            DebugEnum(relatingConnectionType.ToString("G"), ref ds.firstAttrib);
            if (ds.nesting == 0)
                Console.WriteLine(")");
        }
        public override string TypeString()
        {
            return "IFCRELCONNECTSPATHELEMENTS";
        }
        public ListOf_IfcInteger_0_n RelatingPriorities
        {
            get { return relatingPriorities; }
        }
        public ListOf_IfcInteger_0_n RelatedPriorities
        {
            get { return relatedPriorities; }
        }
        public IfcConnectionTypeEnum RelatedConnectionType
        {
            get { return relatedConnectionType; }
        }
        public IfcConnectionTypeEnum RelatingConnectionType
        {
            get { return relatingConnectionType; }
        }
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            // When ReadListBegin returns false, no list is allocated and the field stays null,
            // which the getter then returns.
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, delimiter))
            {
                relatingPriorities = new ListOf_IfcInteger_0_n();
                bool lastAttrib = false;
                while (!lastAttrib)
                {
                    string attrib;
                    // The loop runs until ReadAttrib sets lastAttrib through its ref parameter.
                    // Entries for which it returns false are not added, so the list can hold fewer
                    // items than the slots read.
                    if (rs.reader.ReadAttrib(RStepOccurrence.Optional, RStepDelimiter.KommaParen, out attrib, ref lastAttrib))
                        relatingPriorities.Add(new IfcInteger(attrib));
                }
                // The closing delimiter here is always Komma, because more attributes follow the
                // list.
                rs.reader.ReadListEnd(delimiter);
            }
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, delimiter))
            {
                relatedPriorities = new ListOf_IfcInteger_0_n();
                bool lastAttrib = false;
                while (!lastAttrib)
                {
                    string attrib;
                    if (rs.reader.ReadAttrib(RStepOccurrence.Optional, RStepDelimiter.KommaParen, out attrib, ref lastAttrib))
                        relatedPriorities.Add(new IfcInteger(attrib));
                }
                rs.reader.ReadListEnd(delimiter);
            }
            {
                string attrib;
                // If Enum.TryParse cannot match the name, it sets the field to the enum's default
                // value.
                if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out attrib))
                    Enum.TryParse(attrib, out relatedConnectionType);
            }
            // The switch comes only before the relating type, the last attribute of this record,
            // and only at nesting 0. A subclass read keeps Komma.
            if (rs.reader.nesting == 0)
                delimiter = RStepDelimiter.KommaParen;

            {
                string attrib;
                if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out attrib))
                    Enum.TryParse(attrib, out relatingConnectionType);
            }
        }
    }
}
