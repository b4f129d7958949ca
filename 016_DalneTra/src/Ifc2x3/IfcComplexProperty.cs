/*
 * Property that groups other properties under a usage name. It reads the name and a list of entity
 * references from STEP. When transferred, it opens one property and sends each referenced
 * property, found through the entity database, as a standalone property. Property transfer uses
 * the nestingProperty counter rather than the entity nesting counter, and is skipped entirely when
 * the target does not accept properties.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
    public class IfcComplexProperty : IfcProperty
    {
        private IfcIdentifier usageName;
        private SetOf_IfcProperty_1_n hasProperties;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            IfcType.DebugType(usageName, ref ds.firstAttrib);

            // A separate flag from ds.firstAttrib, so separators between list elements do not
            // affect the comma placed before the next attribute.
            bool firstAttrib = true;
            // The list prints only if DebugListOpen reports it was opened; the first reference
            // then starts without a comma.
            if(IfcEntity.DebugListOpen(HasProperties, ref ds.firstAttrib)) {
                foreach(IfcId p in HasProperties) {DebugIfcId(p, ref firstAttrib);}
                Console.Write(")");
            }
            if(ds.nesting == 0) { Console.WriteLine(")");}
        }





        public override string TypeString()
        {
            return "IFCCOMPLEXPROPERTY";
        }

        public IfcIdentifier UsageName => usageName;

        public SetOf_IfcProperty_1_n HasProperties => hasProperties;

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delim = RStepDelimiter.Komma;
            string val;
            if(rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out val)) { usageName = new IfcIdentifier(val); }
            // The reference list is the last attribute, so only its closing delimiter depends on
            // nesting. Each element inside uses comma-or-parenthesis because it is followed by one
            // or the other.
            if(rs.reader.nesting == 0) { delim = RStepDelimiter.KommaParen;}
            if(rs.reader.ReadListBegin(RStepOccurrence.Required, delim)) {
                hasProperties = new SetOf_IfcProperty_1_n();
                bool next = false;
                // Loops until ReadIfcId sets next, and adds an element only when a reference was
                // actually read; for example, (#5,#9) yields two ids.
                while(!next) {
                    if(IfcEntity.ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcId id, ref next)) {
                        hasProperties.Add(id);
                    }
                }
                rs.reader.ReadListEnd(delim);
            }

        }

        public override void TransferData(IfcTransfer ts)
        {
            // No part of this property, including base attributes and children, is sent when the
            // target does not accept properties.
            if(!ts.TransferProperty()) {return;}
            // At the outermost property level, Name.Val becomes the transferred property's name;
            // if the target declines, nothing more is sent.
            if(ts.nestingProperty == 0 && !ts.PropertyBegin(TypeString(), Name.Val)) { return;}
            ts.nestingProperty++;
            base.TransferData(ts);
            ts.nestingProperty--;
            IfcBase.TypeTransferData(ts, usageName, "UsageName");
            if(hasProperties != null) {
                var outerNesting = ts.nestingProperty;
                // Resetting the counter to 0 lets each child property begin and end on its own.
                // References whose entity is not found in the database are skipped.
                ts.nestingProperty = 0;
                foreach(IfcId p in HasProperties) {
                    Core.IfcEntity ent = ifcDB.GetEntity(p.DbId);
                    if(ent != null) { ent.TransferData(ts);}
                }
                // Restored so the PropertyEnd check below closes this property as it was opened;
                // an empty list leaves it as it was.
                ts.nestingProperty = outerNesting;
            }
            if(ts.nestingProperty == 0) { ts.PropertyEnd();}
        }
        }





}
