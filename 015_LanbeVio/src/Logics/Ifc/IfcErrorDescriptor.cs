/*
 * Adapts ErrorDescriptor reporting to the application: warnings, errors and fatal messages go to
 * Ae.OnErrorFile, tagged with the file path given at construction. Cancellation checks are handed
 * to Ae.Ct.
 */
using LanbeVio.DataTypes.Error;
using DalneTra.Step;

namespace LanbeVio.Logics.Ifc;

public class IfcErrorDescriptor : ErrorDescriptor
{
    private string filePath;
    public AvaError Ae;

    public IfcErrorDescriptor(AvaError ae, string filePath)
    {
        this.filePath = filePath;
        Ae = ae;
    }

    public override void AddError(Severity sev, string s)
    {
        switch (sev)
        {
            case Severity.Warning:
                Ae.OnErrorFile(filePath, ErrorType.Warning, s);
                break;

            case Severity.Error:
                Ae.OnErrorFile(filePath, ErrorType.Error, s);
                break;

            case Severity.Fatal:
                Ae.OnErrorFile(filePath, ErrorType.Fatal, s);
                break;
            case Severity.Info:
            // Info messages, and any severity not listed, are dropped without being reported.
            default:
                break;
        }
    }

    public override void ThrowIfCancellationRequested()
    {
        Ae.Ct.ThrowIfCancellationRequested();
    }
}
