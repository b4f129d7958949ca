/*
 * STEP error codes numbered 0x0001 to 0x001B with no zero member, so default(RStepErrNr) matches
 * no name.
 */
namespace DalneTra.Step
{
    public enum RStepErrNr
    {
        /// <summary>
        /// Codes rise by one per member; the next free value after the last member is 0x001C.
        /// </summary>
        FileOpen = 0x0001,
        ReadException = 0x0002,
        KeyISO = 0x0003,
        HeaderSection = 0x0004,
        HeaderSectionEntry = 0x0005,
        FileSchema = 0x0006,
        Eof = 0x0007,
        SemicolonExpected = 0x0008,
        OpenInstance = 0x0009,
        OpenList = 0x000A,
        EndOfInstance = 0x000B,
        MandatoryAttribute = 0x000C,
        Delimiter = 0x000D,
        NoDelimiter = 0x000E,
        StartOfInstance = 0x000F,
        InstanceExists = 0x0010,
        InstanceUserDefined = 0x0011,
        InstanceUnknownEntity = 0x0012,
        InstanceEqualSign = 0x0013,
        InstanceComplexEntity = 0x0014,
        InstancesIllegal = 0x0015,
        /// <summary>
        /// MaxError is an ordinary code at 0x0016, not the highest; five codes follow it.
        /// </summary>
        MaxError = 0x0016,
        InvalidCharacterInKeyword = 0x0017,
        MaxCommentLength = 0x0018,
        PrintControlDirective = 0x0019,
        AttribOpenParen = 0x001A,
        AttribUnknown = 0x001B
    }
}
