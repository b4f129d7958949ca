namespace AVALibrary.ExchangeUi.DataRecording.Gaeb;

/// <summary>
/// Data of a GAEB XML 3.2 offer (X84): the same general LV data as the request for offers (X83)
/// — LV code, name, date, additional text — with the project data (client, bidder) reached
/// through the project-data button.
/// </summary>
public class X84GaebXml32 : X83GaebXml32
{
}
