namespace DalneTra.Ifc4
{
    using DalneTra.Core;
    
    using RStepDelimiter = DalneTra.Step.RStepDelimiter;
    using RStepOccurrence = DalneTra.Step.RStepOccurrence;
    using NotImplementedException = System.NotImplementedException;
    using Console = System.Console;
    using Set = System.Collections.Generic.HashSet<object>;

    /// The rectangular trimmed surface is a bounded surface constructed from a generally unlimited surface by trimming it using two parameter values (parameter_1, parameter_2) in the u direction and two in the v direction.
    /// 
    /// NOTES
    /// 
    /// 1.	For the correct meaning of parameter in each direction, refer to the underlying surface.
    /// 
    /// 2.	The two parameter values in each direction do not need to be given in any order, i.e. the first parameter value in any direction can be greater than the second value.
    /// 
    /// 3.	If Usense = TRUE, then the direction of u, within the trimmed surface, is the same as the direction of u for the basis surface. If Usense = FALSE then the direction of u, within the trimmed surface, is opposite to the direction of u for the basis surface.
    /// 
    /// 4.	If Vsense = TRUE, then the direction of v, within the trimmed surface, is the same as the direction of v for the basis surface. If Vsense = FALSE then the direction of v, within the trimmed surface, is opposite to the direction of v for the basis surface.
    /// 
    /// 5.	Any direction between 0.0 and 90.0 degrees is considered to be positive for the angle.
    /// 
    /// 6.	Any direction between 0 and 90 can be considered as the direction of increasing latitude, but must be consistent with that used for the surface of revolution.
    /// INSTANCE DIAGRAM
    /// USAGE EXAMPLE
    ///             *  Geometry: IfcRectangularTrimmedSurface
    ///           
    public class IfcRectangularTrimmedSurface : IfcBoundedSurface
    {
        private IfcId basisSurface;
        private IfcParameterValue u1;
        private IfcParameterValue v1;
        private IfcParameterValue u2;
        private IfcParameterValue v2;
        private IfcBoolean usense;
        private IfcBoolean vsense;

        /// <summary>
        /// Prints the basis surface reference, the four trim parameters, then both sense flags.
        /// </summary>
        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            // The basis surface is a reference to another entity and is printed as an id, not
            // resolved.
            DebugIfcId(basisSurface, ref ds.firstAttrib);
            IfcType.DebugType(u1, ref ds.firstAttrib);
            IfcType.DebugType(v1, ref ds.firstAttrib);
            IfcType.DebugType(u2, ref ds.firstAttrib);
            IfcType.DebugType(v2, ref ds.firstAttrib);
            IfcType.DebugType(usense, ref ds.firstAttrib);
            IfcType.DebugType(vsense, ref ds.firstAttrib);
            if (ds.nesting == 0) Console.WriteLine(")");
        }

        public override string TypeString() => "IFCRECTANGULARTRIMMEDSURFACE";

        public IfcId BasisSurface { get => basisSurface;}
        /// <summary>
        /// Resolves the stored id through the entity database; returns null if no id was read or if
        /// the entity found is not an IfcSurface.
        /// </summary>
        public IfcSurface GetBasisSurface()
        {
            if (basisSurface != null) return ifcDB.GetEntity(basisSurface.DbId) as IfcSurface;
            return null;
        }

        public IfcParameterValue U1 { get => u1;}
        public IfcParameterValue V1 { get => v1;}
        public IfcParameterValue U2 { get => u2;}
        public IfcParameterValue V2 { get => v2;}
        public IfcBoolean Usense { get => usense;}
        public IfcBoolean Vsense { get => vsense;}
        /// <summary>
        /// The file order is BasisSurface, U1, V1, U2, V2, Usense, Vsense, which differs from the
        /// property order of U1, U2 then V1, V2.
        /// </summary>
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            // Stores only the id of the basis surface; it is resolved later by GetBasisSurface, so
            // the referenced entity need not be read yet.
            ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref basisSurface);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out string u1Str)) u1 = new IfcParameterValue(u1Str);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out string v1Str)) v1 = new IfcParameterValue(v1Str);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out string u2Str)) u2 = new IfcParameterValue(u2Str);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out string v2Str)) v2 = new IfcParameterValue(v2Str);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out string usenseStr)) usense = new IfcBoolean(usenseStr);
            // Vsense is the final attribute and takes the closing delimiter at the outermost
            // level.
            if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out string vsenseStr)) vsense = new IfcBoolean(vsenseStr);
        }

        public IfcRectangularTrimmedSurface() : base() {}
    }

}
