namespace LanbeVio.UiControls
{
    /// <summary>
    /// Restricts what a text box accepts; None at 0 allows any input.
    /// </summary>
    public enum TextBoxInputMask
    {
        None,
        IntegerNumber,
        Variable,
        FileName
    }


}
