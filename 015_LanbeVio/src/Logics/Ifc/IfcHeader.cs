/*
 * Reads the HEADER section of an IFC STEP file and stores its values on an IfcFile. ReadStep uses
 * the same file object as the description, name and schema target. It checks for the HEADER
 * keyword and then reads keywords until ENDSEC. FILE_DESCRIPTION, FILE_NAME and FILE_SCHEMA each
 * go to their own reader method, and any other header entity is skipped with a warning. SchemaName
 * is meaningful only after ReadStep has run, and callers use it to choose schema-specific
 * handling.
 */
using System.Collections.Generic;
using LanbeVio.DataTypes.Ifc;
using DalneTra.Step;

namespace LanbeVio.Logics.Ifc
{
    public class IfcHeader
    {
        public interface IIfcFileDescription { string FileDescription { get; set; } string ImplementationLevel { get; set; } }
        public interface IIfcFileName { string Name { get; set; } string TimeStamp { get; set; } string Author { get; set; } string Organization { get; set; } string PreproccessorVersion { get; set; } string OriginatingSystem { get; set; } string Authorization { get; set; } }
        public interface IIfcFileSchema { List<string> SchemaIdentifiers { get; set; } string SchemaName { get; } }

        private IIfcFileDescription _fileDescription = null;
        private IIfcFileName _fileName = null;
        private IIfcFileSchema _fileSchema = null;

        /// <summary>
        /// Gives an empty string when ReadStep has not yet set _fileSchema, or when the schema
        /// object returns null.
        /// </summary>
        public string SchemaName => _fileSchema?.SchemaName ?? "";

        public void ReadStep(IfcStepReader reader, IfcFile file)
        {
            // The one IfcFile instance receives all header values, so each reader method below
            // writes into the caller's file object.
            _fileDescription = file;
            _fileName = file;
            _fileSchema = file;

            string keyWord;

            reader.ReadTokenSeparator();
            keyWord = reader.GetKeyword();
            // A header that does not start with HEADER is reported with the keyword actually
            // found.
            if (keyWord != "HEADER")
                reader.RaiseError(ErrorDescriptor.Severity.Error, RStepErrNr.WrongKeyword, keyWord);
            reader.ReadSemicolon();

            while (true)
            {
                reader.ReadTokenSeparator();
                keyWord = reader.GetKeyword();
                // The separator after the keyword is consumed before branching, so ENDSEC is
                // followed directly by its semicolon.
                reader.ReadTokenSeparator();
                if (keyWord == "ENDSEC")
                {
                    reader.ReadSemicolon();
                    break;
                }
                else if (keyWord == "FILE_DESCRIPTION")
                    ReadFILE_DESCRIPTION(reader);
                else if (keyWord == "FILE_NAME")
                    ReadFILE_NAME(reader);
                else if (keyWord == "FILE_SCHEMA")
                    ReadFILE_SCHEMA(reader);
                else
                {
                    // An unrecognised header entity is skipped as a whole and logged as a warning
                    // with its keyword and skipped text, and the loop goes on to the next keyword.
                    string skipped = reader.SkipInstance();
                    reader.AddError(ErrorDescriptor.Severity.Warning, RStepErrNr.SkippedEntity, keyWord, skipped);
                }
            }
        }

        private void ReadFILE_DESCRIPTION(IfcStepReader reader)
        {
            reader.ReadEntityBegin(0, "FILE_DESCRIPTION");
            string attribVal = default;
            // The description list is optional. Each element read overwrites FileDescription, so
            // for ('a','b') only 'b' is kept. The loop ends when ReadAttrib sets finish.
            if (reader.ReadListBegin(RStepOccurrence.Optional, RStepDelimiter.NoLast))
            {
                bool finish = false;
                while (!finish)
                {
                    if (reader.ReadAttrib(RStepOccurrence.Mandatory, RStepDelimiter.Last, out attribVal, ref finish))
                        _fileDescription.FileDescription = attribVal;
                }
                reader.ReadListEnd(RStepDelimiter.NoLast);
            }
            // ImplementationLevel is the entity's last attribute, hence the Last delimiter.
            if (reader.ReadNextAttrib(RStepOccurrence.Mandatory, RStepDelimiter.Last, out attribVal))
                _fileDescription.ImplementationLevel = attribVal;
            reader.ReadEntityEnd();
        }

        private void ReadFILE_NAME(IfcStepReader reader)
        {
            reader.ReadEntityBegin(0, "FILE_NAME");
            string attribVal;
            if (reader.ReadNextAttrib(RStepOccurrence.Mandatory, RStepDelimiter.NoLast, out attribVal))
                _fileName.Name = attribVal;
            if (reader.ReadNextAttrib(RStepOccurrence.Mandatory, RStepDelimiter.NoLast, out attribVal))
                _fileName.TimeStamp = attribVal;
            // Author and organization lists are mandatory, but their entries are optional. As with
            // the description, each entry overwrites the previous one, so only the last one
            // remains.
            if (reader.ReadListBegin(RStepOccurrence.Mandatory, RStepDelimiter.NoLast))
            {
                bool finish = false;
                while (!finish)
                {
                    if (reader.ReadAttrib(RStepOccurrence.Optional, RStepDelimiter.Last, out attribVal, ref finish))
                        _fileName.Author = attribVal;
                }
                reader.ReadListEnd(RStepDelimiter.NoLast);
            }
            if (reader.ReadListBegin(RStepOccurrence.Mandatory, RStepDelimiter.NoLast))
            {
                bool finish = false;
                while (!finish)
                {
                    if (reader.ReadAttrib(RStepOccurrence.Optional, RStepDelimiter.Last, out attribVal, ref finish))
                        _fileName.Organization = attribVal;
                }
                reader.ReadListEnd(RStepDelimiter.NoLast);
            }
            // The three trailing attributes are optional. Only the final one, Authorization, is
            // read with the Last delimiter.
            if (reader.ReadNextAttrib(RStepOccurrence.Optional, RStepDelimiter.NoLast, out attribVal))
                _fileName.PreproccessorVersion = attribVal;
            if (reader.ReadNextAttrib(RStepOccurrence.Optional, RStepDelimiter.NoLast, out attribVal))
                _fileName.OriginatingSystem = attribVal;
            if (reader.ReadNextAttrib(RStepOccurrence.Optional, RStepDelimiter.Last, out attribVal))
                _fileName.Authorization = attribVal;
            reader.ReadEntityEnd();
        }

        private void ReadFILE_SCHEMA(IfcStepReader reader)
        {
            reader.ReadEntityBegin(0, "FILE_SCHEMA");
            string attribVal = default;
            // Unlike the other lists, every schema identifier is appended, so SchemaIdentifiers
            // must already be a non-null list. The list is the entity's only attribute and closes
            // it with Last.
            if (reader.ReadListBegin(RStepOccurrence.Mandatory, RStepDelimiter.Last))
            {
                bool finish = false;
                while (!finish)
                {
                    if (reader.ReadAttrib(RStepOccurrence.Optional, RStepDelimiter.Last, out attribVal, ref finish))
                        _fileSchema.SchemaIdentifiers.Add(attribVal);
                }
                reader.ReadListEnd(RStepDelimiter.Last);
            }
            reader.ReadEntityEnd();
        }
    }
}
