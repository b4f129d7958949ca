namespace WebMessenger
{
    /// <summary>
    /// What a message holds. A tip is shown as an HTML message, so both names stand for one value.
    /// </summary>
    public enum ContentType
    {
        HtmlMessage,
        Tip = HtmlMessage
    }

    /// <summary>
    /// The licences a message is meant for.
    /// </summary>
    public enum LicenceType
    {
        AllVersions,
        Regular
    }

    /// <summary>
    /// The content types under the names the editor uses.
    /// </summary>
    public static class WebContentType
    {
        public const ContentType Html = ContentType.HtmlMessage;
    }

    /// <summary>
    /// The program's filter: decides from a message's content and licence whether it is shown.
    /// </summary>
    public interface IShouldDisplayMessage
    {
        bool ShouldDisplayMessage(ContentType content, LicenceType licence);
    }
}
