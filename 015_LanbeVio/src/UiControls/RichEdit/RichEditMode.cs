namespace LanbeVio.UiControls.RichEdit {
    /// <summary>
    /// Feature levels of the rich text editor, ranging from Unrestricted at 0 to ReadOnly.
    /// </summary>
    public enum RichEditMode {
        Unrestricted,
        FullFunctionality,
        TranslationLangtext,
        PicturesAndText,
        FormattedText,
        TextMemoEdit,
        ReadOnly,
        // Modes that AvaRichEditControl.InitDocument tells apart: Print only sets A4 paper, the F
        // modes allow formatting and images, the I modes images only, FNoImage formatting only.
        Print,
        PrintF,
        PrintI,
        PrintFNoImage,
        ManagementF,
        ManagementI,
        ManagementFNoImage,

        // Names the screens use for the modes above.
        Default = Unrestricted, StandardEdit = Unrestricted, Editor = Unrestricted, RichEdit = Unrestricted,
        Edit = FullFunctionality, EditOnly = FullFunctionality, FullEdit = FullFunctionality, Full = FullFunctionality,
        FullContent = FullFunctionality, Design = FullFunctionality, Document = FullFunctionality, BOQ = FullFunctionality,
        HplWpf = FullFunctionality, NoGaeb = FullFunctionality, EditNoAttachmentLine = FullFunctionality,
        View = FullFunctionality,
        EditText = TextMemoEdit, EditTextExt = TextMemoEdit, SimpleEditor = TextMemoEdit, Memo = TextMemoEdit,
        LangtextOnly = TextMemoEdit, HideLuecken = TranslationLangtext, ShowLueckenTextOnly = TranslationLangtext,
        ViewOnly = ReadOnly, ViewText = ReadOnly, ReadOnlyNumbers = ReadOnly,
        ReadonlyWhenControlTagSet = ReadOnly
    }
}
