/*
 * Loads one text file of Positionstext entries into LbTexte. It checks the file version, skips
 * entries found in the wrong file and reports duplicates. Problems go to the AvaError given at
 * construction. A failed load is retried once after a short pause, and _retryCount tracks this
 * across the recursive call.
 */
using System.Xml.Linq;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Localization;
using LanbeVio.DataTypes.Pos;

namespace LanbeVio.FileOperations.Internal.Texts;

public class TextLoader : XmlLoader
{
  public readonly PositionstextCollection LbTexte;

  /// <summary>
  /// Counts retries within one load. The recursive retry passes resetRetry false so the count
  /// survives into the second attempt.
  /// </summary>
  private int _retryCount;

  public TextLoader(AvaError ae) : base("", ae)
  {
    Ae = ae;
    LbTexte = new PositionstextCollection();
  }

  public bool ReadSingleTextFile(string filePath, CurrentlyLoadedFiles loadedFiles, LanguageCollection languages, bool resetRetry = true, bool loadBackup = false)
  {
    if (resetRetry)
    {
      _retryCount = 0;
    }

    FilePath = filePath;

    if (string.IsNullOrEmpty(filePath) || !File.Exists(filePath))
    {
      return false;
    }

    string fileName = Path.GetFileNameWithoutExtension(filePath);

    try
    {
      Doc = XDocument.Load(filePath);
      if (Doc.Root == null)
      {
        return false;
      }

      VersionOkOrException();

      foreach (XElement el in Doc.Root.Elements())
      {
        if (el.Name == "Positionstext")
        {
          Positionstext pt = PositionstextLoader.ReadPositionstext(el, languages, null, filePath, Ae);
          // An entry belongs in the file named after its Leistungsgruppe: an entry with
          // Leistungsgruppe 02 found in 03.xml is skipped with a warning. The check is bypassed
          // for backups and when LbDictionary holds at most one entry.
          if (!loadBackup && fileName != pt.Leistungsgruppe && Globals.LbDictionary.Count > 1)
          {
            SendWarning("Position {0} in falscher Datei", pt.PrintPosNumber(false, "Z"));
            continue;
          }
          // Duplicates keep the entry read first; later ones are only reported as errors.
          if (!LbTexte.Contains(pt))
          {
            LbTexte.Add(pt);
          }
          else
          {
            SendError("Position {0} mehrfach vorhanden!", pt.PrintPosNumber(false, "Z"));
          }
        }
        else
        {
          AddUnknownNodeError(el); // write to ae
        }
      }
      // The file is registered as loaded only after all its elements have been read without an
      // exception.
      loadedFiles.Add(filePath, Ae);
    }
    catch (Exception e)
    {
      // Any exception, including a version failure, triggers exactly one retry after 300 ms. A
      // second failure reports the message and returns false.
      if (_retryCount < 1)
      {
        Thread.Sleep(300);
        _retryCount++;
        return ReadSingleTextFile(filePath, loadedFiles, languages, false, loadBackup);
      }
      SendError(e.Message);
      return false;
    }
    return true;
  }



  protected override decimal GetVersion()
  {
    // The decimal made from 10 with scale 1 is 1.0, the same value TextSaver writes as the file
    // Version.
    return new decimal(10, 0, 0, false, 1);
  }
}
