/*
 * A swept-area solid with one required FixedReference direction, read and printed after its
 * supertype's attributes. Both ReadStep and DoDebug first check whether the source uses the IFC4
 * schema and then hand off to the matching variant. ReadStep4 reads the same direction as
 * ReadStep, but builds on the supertype's ReadStep4.
 */
using DalneTra.Core;
using System;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    // EXPRESS specification:
    //*
    // ENTITY IfcFixedReferenceSweptAreaSolid
    //     SUBTYPE OF (IfcDirectrixCurveSweptAreaSolid);
    // FixedReference : IfcDirection;
    // END_ENTITY;
    //*

    public class IfcFixedReferenceSweptAreaSolid : IfcDirectrixCurveSweptAreaSolid
    {
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            // For the IFC4 schema, the whole print is handed to DoDebug4 and the code below does
            // not run.
            if (ds.IsIfcSchema4())
            {
                DoDebug4(ref ds);
                return;
            }
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            // The direction is printed as its id, after every inherited attribute.
            DebugIfcId(this.FixedReference, ref ds.firstAttrib);
            if (ds.nesting == 0) System.Console.WriteLine(")");
        }

        public override string TypeString() { return "IFCFIXEDREFERENCESWEPTAREASOLID"; }

        IfcId fixedReference;
        public IfcId FixedReference
        {
            get { return fixedReference; }
        }
        /// <summary>
        /// Resolves the id to an IfcDirection through ifcDB. It returns null when the id is unset
        /// or the entity has another type.
        /// </summary>
        public IfcDirection GetFixedReference()
        {
            if (fixedReference != null)
                return ifcDB.GetEntity(fixedReference.DbId) as IfcDirection;
            return null;
        }

        /// <summary>
        /// The attribute handling matches ReadStep, but it calls the supertype's ReadStep4, so the
        /// inherited attributes follow that reader's layout.
        /// </summary>
        public void ReadStep4(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep4(rs);
            rs.reader.nesting--;
            RStepDelimiter delim = RStepDelimiter.Komma;
            if (rs.reader.nesting == 0)
                delim = RStepDelimiter.KommaParen;
            // FixedReference is the last attribute, so at the outermost level it must be followed
            // by the closing parenthesis.
            ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref fixedReference);
        }

        public override void ReadStep(IfcReadStruct rs)
        {
            // The schema check comes first so that the IFC4 path runs its own supertype reader
            // instead of base.ReadStep.
            if (rs.reader.IsIfcSchema4())
            {
                ReadStep4(rs);
                return;
            }

            rs.reader.nesting++;
            // Nesting is raised around the base call so that the supertype's last attribute
            // expects a comma before FixedReference.
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delim = RStepDelimiter.Komma;
            if (rs.reader.nesting == 0)
                delim = RStepDelimiter.KommaParen;
            ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref fixedReference);
        }
    }
}
