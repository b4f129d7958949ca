/*
 * Adds to IfcBoundedSurface a reference to a basis surface, the four parameter bounds U1, V1, U2
 * and V2, and two sense flags. ReadStep reads the reference as an IfcId followed by six values in
 * schema order. DoDebug prints them in that order after the base output. GetBasisSurface turns the
 * stored id into an entity through the object's database. A depth counter raised around each base
 * call makes only the outermost level choose the closing delimiter and print the closing
 * parenthesis.
 */
using System;

using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    // ENTITY IfcRectangularTrimmedSurface  
    public class IfcRectangularTrimmedSurface : IfcBoundedSurface
    {
        // ATTRIBUTE BasisSurface : IfcSurface
        private IfcId basisSurface;
        // ATTRIBUTE U1 : IfcParameterValue
        private IfcParameterValue u1;
        // ATTRIBUTE V1 : IfcParameterValue
        private IfcParameterValue v1;
        // ATTRIBUTE U2 : IfcParameterValue
        private IfcParameterValue u2;
        // ATTRIBUTE V2 : IfcParameterValue
        private IfcParameterValue v2;
        // ATTRIBUTE Usense : IfcBoolean
        private IfcBoolean usense;
        // ATTRIBUTE Vsense : IfcBoolean
        private IfcBoolean vsense;

        //-----------------------------------------------------------

        public override void DoDebug(ref DalneTra.Core.IfcEntity.DebugStruct ds)
        {
            // The base prints at a raised depth, so the closing parenthesis is left to this level.
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            // basisSurface : IfcSurface (entity)
            this.DebugIfcId(this.basisSurface, ref ds.firstAttrib);

            // u1 : IfcParameterValue (typedef real)
            IfcType.DebugType(this.u1, ref ds.firstAttrib);

            // v1 : IfcParameterValue (typedef real)
            IfcType.DebugType(this.v1, ref ds.firstAttrib);

            // u2 : IfcParameterValue (typedef real)
            IfcType.DebugType(this.u2, ref ds.firstAttrib);

            // v2 : IfcParameterValue (typedef real)
            IfcType.DebugType(this.v2, ref ds.firstAttrib);

            // usense : IfcBoolean (typedef boolean)
            IfcType.DebugType(this.usense, ref ds.firstAttrib);

            // vsense : IfcBoolean (typedef boolean)
            IfcType.DebugType(this.vsense, ref ds.firstAttrib);

            // The record is closed once, at depth zero, after vsense, the last attribute.
            if (ds.nesting == 0)
            {
                Console.WriteLine(")");
            }

        }


        //-----------------------------------------------------------

        public override string TypeString()
        {
            return "IFCRECTANGULARTRIMMEDSURFACE";
        }

        //-----------------------------------------------------------

        public IfcId BasisSurface
        {
            // Returns the raw id only. Use GetBasisSurface to get the entity.
            get { return this.basisSurface; }
        }

        //-----------------------------------------------------------

        public IfcSurface GetBasisSurface()
        {
            // A null id, for example before ReadStep has set it, gives null without touching the
            // database.
            if (this.basisSurface != null)
            {
                // The entity is looked up by DbId, and the as cast yields null if the stored
                // entity is not an IfcSurface.
                return this.ifcDB.GetEntity(this.basisSurface.DbId) as IfcSurface;
            }
            return null;
        }

        //-----------------------------------------------------------

        public IfcParameterValue U1
        {
            get { return this.u1; }
        }

        //-----------------------------------------------------------

        public IfcParameterValue V1
        {
            get { return this.v1; }
        }

        //-----------------------------------------------------------

        public IfcParameterValue U2
        {
            get { return this.u2; }
        }

        //-----------------------------------------------------------

        public IfcParameterValue V2
        {
            get { return this.v2; }
        }

        //-----------------------------------------------------------

        public IfcBoolean Usense
        {
            get { return this.usense; }
        }

        //-----------------------------------------------------------

        public IfcBoolean Vsense
        {
            get { return this.vsense; }
        }

        //-----------------------------------------------------------

        public override void ReadStep(DalneTra.Core.IfcReadStruct rs)
        {
            // The base reads at a raised depth, so its last attribute keeps the comma delimiter
            // and these seven fields can follow.
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter delimiter = RStepDelimiter.Komma;

            // basisSurface : IfcSurface (entity)
            this.ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref this.basisSurface);

            string attrib;
            // u1 : IfcParameterValue (typedef real)
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out attrib))
            {
                this.u1 = new IfcParameterValue(attrib);
            }

            // v1 : IfcParameterValue (typedef real)
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out attrib))
            {
                this.v1 = new IfcParameterValue(attrib);
            }

            // u2 : IfcParameterValue (typedef real)
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out attrib))
            {
                this.u2 = new IfcParameterValue(attrib);
            }

            // v2 : IfcParameterValue (typedef real)
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out attrib))
            {
                this.v2 = new IfcParameterValue(attrib);
            }

            // usense : IfcBoolean (typedef boolean)
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out attrib))
            {
                this.usense = new IfcBoolean(attrib);
            }

            // The switch comes just before vsense, so only the last attribute may end the record
            // with a closing parenthesis at depth zero.
            if (rs.reader.nesting == 0)
            {
                delimiter = RStepDelimiter.KommaParen;
            }

            // vsense : IfcBoolean (typedef boolean)
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out attrib))
            {
                // If vsense is not read, the field keeps its previous value.
                this.vsense = new IfcBoolean(attrib);
            }

        }
    }
}  // DalneTra.Ifc4
