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
        ReadOnly
    }
}
