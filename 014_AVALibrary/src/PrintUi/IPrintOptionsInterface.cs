/*
 * Contract for print-option forms: load and save DruckParams, reporting errors into an AvaError.
 */
using LanbeVio;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Error;

namespace AVALibrary.PrintUi;

public interface IPrintOptionsInterface
{
    void SetForm(DataControl dc, DruckParams dp, AvaError ae);
    void SaveForm(DruckParams dp, AvaError ae);

    bool FormIsLoading { get; set; }
}
