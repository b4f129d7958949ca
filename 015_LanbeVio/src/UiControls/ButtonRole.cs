/*
 * Defines seven distinct button roles, Command (0), CommandNarrow, CommandWide, CommandExtraWide,
 * Selector, Icon and ImageAction (6), and then aliases set to one of them. An alias is the same
 * value, so Save, Cancel and Red all equal Command, and no code can tell them apart. Enum.ToString
 * on such a value may return any name that shares it.
 */
namespace LanbeVio.UiControls
{
    public enum ButtonRole
    {
        Command,
        CommandNarrow,
        CommandWide,
        CommandExtraWide,
        Selector,
        Icon,
        ImageAction,

        // Names the screens use for the roles above.
        Primary = Command, Secondary = Command, Tertiary = Command, Standard = Command, Normal = Command,
        /// <summary>
        /// C# rejects two case labels with the same constant, so a switch cannot list both Default
        /// and Command.
        /// </summary>
        Default = Command, General = Command, Plain = Command, Neutral = Command, NeutralAction = Command,
        Action = Command, Accent = Command, Aqua = Command, Red = Command, Danger = Command,
        SecondaryDestructive = Command, SecondaryAlternative = Command, SecondLine = Command, Form = Command,
        FormSecondary = Command, BenignInfo = Command, Positive = Command, Ok = Command, Accept = Command,
        PrimaryAccept = Command, Confirm = Command, Cancel = Command, Save = Command,
        Load = Command, Add = Command, Edit = Command, Select = Command, Help = Command,
        Settings = Command, Configuration = Command, Conversion = Command, Utility = Command,
        Utilities = Command, Support = Command, Objekt = Command, Toggle = Command,
        CheckBox = Command, NavigationSecondary = Command, Small = Command,
        /// <summary>
        /// Choose and Recognizer are the only aliases of Selector (4), and Wide and CloseOkayNext
        /// the only ones of CommandWide (2).
        /// </summary>
        Choose = Selector, Recognizer = Selector,
        Wide = CommandWide, CloseOkayNext = CommandWide,
        IconOnly = Icon, ButtonIcon = Icon, NoText = Icon, Image = Icon, Pen = Icon, Search = Icon,
        FilterButton = Icon, Browse = Icon, Folder = Icon, OpenFile = Icon, Refresh = Icon, HeaderSmall = Icon,
        Compact = Icon, CompactLeadingAction = Icon, Remove = Icon, Navigation = Icon,
        Ribbon = ImageAction, SmallImage = ImageAction
    }
}
