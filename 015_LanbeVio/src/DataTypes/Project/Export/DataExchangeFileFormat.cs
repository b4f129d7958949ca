#nullable disable
namespace LanbeVio.DataTypes.Project.Export;

/// <summary>
/// Values are grouped in decades per format family.
/// </summary>
public enum DataExchangeFileFormat
{
    None = 0,
    B2063 = 1,
    A2063 = 2,
    AbisInternal = 10,
    AbisExcel = 11,
    Excel = 20,
    BozenExcel = 21,
    GaebXml = 30,
    Gaeb2000 = 31,
    Gaeb90 = 32,
    RecordIt = 80,

    // The program's own formats under the product's name, as the exchange code names them.
    SydanixInternal = AbisInternal,
    SydanixExcel = AbisExcel,

    // Names the billing module (010) uses.
    A2114Xml = 81,
    CpaIdentNr = 82,
    A2063Dt = A2063,
}
