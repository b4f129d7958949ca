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
        FileName,

        // Names the screens use for the masks above. Number boxes filter their keys themselves, so
        // their masks (Number, Decimal, Price ...) let everything through here.
        NONE = None, Non = None, Default = None, Standard = None, Unknown = None, Anything = None,
        AllInput = None, AllCharacters = None, RegularText = None,
        Number = None, Decimal = None, NonNegativeFloat = None, Price = None,
        Integer = IntegerNumber, Num = IntegerNumber, Numeric = IntegerNumber,
        VariableName = Variable, Letters = Variable, AsciiOnly = Variable
    }


}
