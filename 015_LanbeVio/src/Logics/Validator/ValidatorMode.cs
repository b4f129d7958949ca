namespace LanbeVio.Logics.Validator
{
    /// <summary>
    /// Validation only reports problems, while Correction is the mode meant to change the data.
    /// </summary>
    public enum ValidatorMode
    {
        Validation,
        Correction,

        // name the screens use for checking an input being edited
        editMode = Validation,
        Check = Validation,
        Export = Correction,

        // Names the billing module (010) uses.
        TestAndFix = Correction,
    }
}
