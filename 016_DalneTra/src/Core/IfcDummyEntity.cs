/*
 * Placeholder entity whose ReadStep skips its STEP instance without storing anything.
 */
namespace DalneTra.Core
{
    public class IfcDummyEntity : IfcEntity
    {
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.SkipInstance();
        }
    }
}
