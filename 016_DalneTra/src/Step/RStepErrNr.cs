/*
 * Numbers the errors found while reading a STEP file, from opening the file through the header to
 * single instances and attributes. Several names near the end are aliases, so the header and model
 * readers can report the same number under wording of their own.
 */
namespace DalneTra.Step
{
    public enum RStepErrNr
    {
        /// <summary>
        /// Numbering starts at 1, so default(RStepErrNr), which is 0, matches no named member.
        /// </summary>
        FileOpen = 1,
        Canceled = 2,
        ReadException = 3,
        KeyISO = 4,
        HeaderSection = 5,
        HeaderSectionEntry = 6,
        FileSchema = 7,
        Eof = 8,
        SemicolonExpected = 9,
        OpenInstance = 10,
        OpenList = 11,
        EndOfInstance = 12,
        MandatoryAttribute = 13,
        Delimiter = 14,
        NoDelimiter = 15,
        StartOfInstance = 16,
        InstanceExists = 17,
        InstanceUserDefined = 18,
        InstanceUnknownEntity = 19,
        InstanceEqualSign = 20,
        InstanceComplexEntity = 21,
        InstancesIllegal = 22,
        MaxError = 23,
        InvalidCharacterInKeyword = 24,
        MaxCommentLength = 25,
        PrintControlDirective = 26,
        AttribOpenParen = 27,
        AttribUnknown = 28,

        // Names under which the readers of the header and the model report the same errors.
        UnknownIfcSchema = FileSchema,
        /// <summary>
        /// Each alias has the same value as its target, so a switch cannot use both names as case
        /// labels. ToString on such a value may print either name.
        /// </summary>
        NotSupportedEntityType = InstanceUnknownEntity,
        Exception = ReadException,
        WrongKeyword = HeaderSection,
        SkippedEntity = HeaderSectionEntry,
    }
}
