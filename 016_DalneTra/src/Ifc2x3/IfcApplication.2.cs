/*
 * Records the application that produced a model: a required reference to its developer
 * organization plus version, full name and identifier strings, all read as required STEP
 * attributes.
 */
namespace DalneTra.Ifc2x3
{
    using DalneTra.Core;
    using DalneTra.Step;

    public class IfcApplication : IfcEntity
    {
        private IfcId applicationDeveloper;
        private IfcLabel version;
        private IfcLabel applicationFullName;
        private IfcIdentifier applicationIdentifier;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugIfcId(applicationDeveloper, ref ds.firstAttrib);
            IfcType.DebugType(version, ref ds.firstAttrib);
            IfcType.DebugType(applicationFullName, ref ds.firstAttrib);
            IfcType.DebugType(applicationIdentifier, ref ds.firstAttrib);
            if (ds.nesting == 0)
                System.Console.WriteLine(")");
        }

        public override string TypeString() => "IFCAPPLICATION";

        public IfcId ApplicationDeveloper => applicationDeveloper;
        public IfcOrganization GetApplicationDeveloper()
        {
            // Looks the id up in the database; yields null if unset or not an IfcOrganization.
            if (applicationDeveloper != null)
                return ifcDB.GetEntity(applicationDeveloper.DbId) as IfcOrganization;
            return null;
        }
        public IfcLabel Version => version;
        public IfcLabel ApplicationFullName => applicationFullName;
        public IfcIdentifier ApplicationIdentifier => applicationIdentifier;

        public override void ReadStep(IfcReadStruct rs)
        {
            // ReadStep starts directly with the developer id without calling the base, so these
            // four fields are the whole record.
            var d = RStepDelimiter.Komma;
            ReadNextIfcId(rs, RStepOccurrence.Required, d, ref applicationDeveloper);
            // A field stays null when ReadNextAttrib returns false.
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, d, out string x))
                version = new IfcLabel(x);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, d, out x))
                applicationFullName = new IfcLabel(x);
            // Only the last attribute, read when this is the outermost entity, switches to
            // KommaParen to end the record.
            if (rs.reader.nesting == 0)
                d = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, d, out x))
                applicationIdentifier = new IfcIdentifier(x);
        }
    }
}
