/*
 * Holds the data that a position print needs and moves it through an XML file: Save writes this
 * object's public fields, and Load reads them back into a new instance. The file name has no
 * directory, so it resolves against the process's current working directory. Any failure is
 * reported to the given AvaError as Fatal; Load then returns null.
 */
using System;
using System.IO;
using System.Xml.Serialization;

using static LanbeVio.Config.Datatypes.PrintEnums;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Localization;
using LanbeVio.Reporting.DataTypes;
using LanbeVio.Reporting.Layout;
using LanbeVio.Config;

namespace LanbeVio.Reporting.Logics;

/// <summary>
/// Summary description for PosDataExchanger.
/// </summary>
[Serializable]
public class PosDataExchanger
{
    public const string FilePath =  "MLPb1.tat";


    public PositionDataCollection PositionsPrint;
    public LayoutParamsPositionLv Layout;
    public AvaResource Resource;
    public PrintOutputType Ptt;
    public HeaderFooterInfo HeaderFooter;
    public string RightHeaderInfo;
    public bool HasHauptgruppen;
    public bool HasObergruppen;

    /// <summary>
    /// XmlSerializer needs this public parameterless constructor to create the instance on Load.
    /// </summary>
    public PosDataExchanger()
    {
    }


    public void Save(AvaError ae)
    {
        try
        {
            XmlSerializer xmlSerializer = new(typeof(PosDataExchanger));
            // FileMode.Create replaces any file left by an earlier Save.
            FileStream archivo = new(FilePath, FileMode.Create);
            xmlSerializer.Serialize(archivo, this);
            archivo.Close();
        }
        catch (Exception e)
        {
            ae.OnError(FilePath, ErrorType.Fatal, e.Message);
        }
    }


    public static PosDataExchanger Load(AvaError ae)
    {
        try
        {
            XmlSerializer deserializer = new(typeof(PosDataExchanger));
            FileStream archivo = new(FilePath, FileMode.Open, FileAccess.Read);
            PosDataExchanger pdo = (PosDataExchanger)deserializer.Deserialize(archivo);
            archivo.Close();
            return pdo;
        }
        catch (Exception e)
        {
            ae.OnError(FilePath, ErrorType.Fatal, e.Message);
        }

        // Reached only after an exception has been reported, so callers must check for null.
        return null;
    }
}
