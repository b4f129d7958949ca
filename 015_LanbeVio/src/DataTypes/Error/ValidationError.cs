/*
 * Accumulates validation text for an error or warning, joining lines with CRLF. AppendErrorMessage
 * turns a warning into an error. Merge adds another error's text, or takes over all of its fields
 * when this one is empty.
 */
namespace LanbeVio.DataTypes.Error;

public class ValidationError : ErrorData
{
    public ValidationError() : base("", ErrorType.Error, "") { }

    public ValidationError(string message, string prefix, ErrorType type = ErrorType.Error, bool? isAutocorrectable = null) : base(prefix, type, message)
    {
        Prefix = prefix;
        if (isAutocorrectable.HasValue)
        {
            IsAutoCorrectable = isAutocorrectable.Value;
        }
    }

    public void AppendErrorMessage(string newItem)
    {
        // An error that already has text keeps only its first text. A warning that gets an error
        // message becomes an error, so a Warning "a" plus "b" gives the Error "a\r\nb", and a
        // later "c" is dropped.
        if (Type == ErrorType.Error && !string.IsNullOrEmpty(Message))
        {
            return;
        }
        if (Type == ErrorType.Warning)
        {
            Type = ErrorType.Error;
        }
        AppendMessage(newItem);
    }

    public void AppendMessage(string newItem)
    {
        // Null or empty text is ignored, and existing text is separated from new text by CRLF.
        if (string.IsNullOrEmpty(newItem))
        {
            return;
        }
        if (!string.IsNullOrEmpty(Message))
        {
            Message += "\r\n";
        }
        Message += newItem;
    }

    public void Merge(ValidationError veMerge)
    {
        // A non-empty error keeps its own type and prefix and only gains the other message, while
        // an empty one copies type, prefix, auto-correct and XML flags as well.
        if (!IsEmpty())
        {
            AppendMessage(veMerge.Message);
        }
        else
        {
            Message = veMerge.Message;
            Type = veMerge.Type;
            Prefix = veMerge.Prefix;
            IsAutoCorrectable = veMerge.IsAutoCorrectable;
            IsXml = veMerge.IsXml;
        }
    }
}
