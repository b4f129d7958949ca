/*
 * Maps the IFCPROJECTIONELEMENT entity, which adds only a predefined type to
 * IfcFeatureElementAddition. Reading, debug printing and transfer each handle the base attributes
 * first under a raised nesting counter, then this one enum.
 */
using System;
using DalneTra.Core;

//- Entity ----------------------------------------
namespace DalneTra.Ifc4
{
    // ENTITY IfcProjectionElement
    public class IfcProjectionElement : IfcFeatureElementAddition
    {
        private Enums.IfcProjectionElementTypeEnum predefinedType;
        // --------------------------------------------
        public override void DoDebug(ref DebugStruct ds)
        {
            // Incrementing before the base call keeps the base classes from printing the closing
            // parenthesis; only nesting 0 prints it.
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugEnum (predefinedType.ToString("G"), ref ds.firstAttrib);

            if( ds.nesting == 0 ) Console.WriteLine(")");
        }
        // --------------------------------------------
        public override string TypeString()
        {
            return "IFCPROJECTIONELEMENT";
        }
        // --------------------------------------------
                // --------------------------------------------
        // --- with getters -------------------------
        // --------------------------------------------
        public Enums.IfcProjectionElementTypeEnum   PredefinedType  { get { return this.predefinedType; }}
        
        
        
        // --------------------------------------------
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            var delim = Step.RStepDelimiter.Komma;
            // The enum is this class's only and last attribute, so the delimiter switches to
            // KommaParen before reading it whenever this class is the outermost reader.
            if( rs.reader.nesting==0 ) delim = Step.RStepDelimiter.KommaParen;
            
            // An unparsable value makes TryParse store the enum's zero value, which TransferData
            // treats as unset when IgnoreEnumsNotSet is true.
            if( rs.reader.ReadNextEnum (Step.RStepOccurrence.Optional   , delim, out var strenum) ) System.Enum.TryParse<Enums.IfcProjectionElementTypeEnum>(strenum, out predefinedType);
        }
        // --------------------------------------------
        public override void TransferData(IfcTransfer ts)
        {
            if( ts.nesting == 0 && ! ts.EntityBegin(this.TypeString()) ) return;

            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;
            
            if( ts.IgnoreEnumsNotSet() == false || predefinedType != 0 ) ts.AddEnum("PredefinedType", predefinedType.ToString("G"));

            // Attached data and EntityEnd follow the enum only at the outermost level, after the
            // whole class chain has added its attributes.
            if (ts.nesting == 0)
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
        
    } // IfcProjectionElement
    
} // namespace
