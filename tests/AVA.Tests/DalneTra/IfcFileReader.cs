/*
 * Reads an IFC STEP file into an IfcDataBase and replays it into a RecordingTransfer, so tests can
 * check both the built entities and what the transfer hands on. Read checks the key, parses the
 * header into Header and Schema, chooses the IFC2X3 or IFC4 factories from Schema, and then reads
 * every instance, mapping file ids to database slots. Reader messages are collected in Errors
 * through Errs, and an exception is stored in Failure rather than thrown. Transfer walks the
 * database that Read filled, so it must come after it.
 */
using DalneTra.Core;
using DalneTra.Step;

namespace AVA.Tests.DalneTra
{
    /// <summary>
    /// Reads a file with the library the way the program's IFC model does: key, header, data
    /// section through the factories of the file's schema, then preparation and transfer.
    /// </summary>
    internal sealed class IfcFileReader
    {
        /// <summary>
        /// Every message the reader reports, as "Severity: text".
        /// </summary>
        public readonly List<string> Errors = new List<string>();
        public readonly IfcDataBase Db = new IfcDataBase();
        public readonly Dictionary<string, List<string>> Header = new Dictionary<string, List<string>>();
        /// <summary>
        /// The first FILE_SCHEMA value; anything but "IFC2X3" selects the IFC4 classes.
        /// </summary>
        public string Schema = "";
        /// <summary>
        /// The exception that stopped reading, or null when reading was not cut short.
        /// </summary>
        public Exception Failure;

        private sealed class Errs : ErrorDescriptor
        {
            private readonly List<string> _list;
            public Errs(List<string> list) { _list = list; }
            /// <summary>
            /// Every message is kept; tests match on its severity prefix, e.g. "Fatal: " or "Error:
            /// ".
            /// </summary>
            public override void AddError(Severity sev, string s) { _list.Add(sev + ": " + s); }
        }

        public static IfcFileReader Read(string path)
        {
            var model = new IfcFileReader();
            // Slot 0 holds null, so real entities start at index 1. The loops from 1 rely on this,
            // and GetMapping returning 0 means "no slot yet".
            model.Db.AddEntity(null);
            var reader = new IfcStepReader(new Errs(model.Errors), false);
            try
            {
                // A stream that cannot be opened returns the model as it stands, with whatever the
                // reader reported.
                if (!reader.OpenStream(path))
                    return model;
                reader.ReadKeyISO();
                model.ReadHeader(reader);
                reader.FindDataSection();
                reader.ResetProgressInfo();
                // Any schema other than IFC2X3, an empty one included, is read with the IFC4
                // classes.
                IfcEntityFactory entities = model.Schema == "IFC2X3" ? new global::DalneTra.Ifc2x3.IfcEntityFactory() : new global::DalneTra.Ifc4.IfcEntityFactory();
                IfcTypeFactory types = model.Schema == "IFC2X3" ? new global::DalneTra.Ifc2x3.IfcTypeFactory() : new global::DalneTra.Ifc4.IfcTypeFactory();
                reader.SetIfcSchema(model.Schema);
                var mapping = new IfcIdMapping();
                var rs = new IfcReadStruct(reader, model.Db, mapping, types);
                long fileId = 0;
                string typeName = null;
                // ReadInstanceInfo fills fileId and typeName for each instance; false ends the
                // data section.
                while (reader.ReadInstanceInfo(ref fileId, ref typeName))
                {
                    if (string.IsNullOrEmpty(typeName))
                        continue;
                    // An unknown type name becomes an IfcDummyEntity with the file id, so the
                    // instance still takes a slot and its data is still read.
                    IfcEntity entity = entities.CreateEntity(typeName, fileId) ?? new IfcDummyEntity { FileId = fileId };
                    // A nonzero index means the id already owns a slot. The new entity takes that
                    // slot over, so anything pointing at the slot reaches it.
                    int idx = mapping.GetMapping(fileId);
                    if (idx == 0)
                        mapping.AddMapping(fileId, model.Db.AddEntity(entity));
                    else
                        model.Db.ReplaceEntity(idx, entity);
                    reader.ReadEntityBegin(fileId, typeName);
                    entity.ReadStep(rs);
                    reader.ReadEntityEnd();
                }
            }
            catch (Exception e)
            {
                // Keeping the exception lets tests check its type together with the errors logged
                // before it.
                model.Failure = e;
            }
            finally
            {
                reader.CloseStream();
            }

            // As in the program, a reference that no entity fills ends the preparation quietly.
            try
            {
                // Prepare runs only after every instance is read, so references to later lines can
                // resolve; empty slots are skipped.
                var ps = new IfcPrepareStruct();
                for (int i = 1; i < model.Db.Count(); i++)
                    model.Db.GetEntity(i)?.Prepare(ps);
            }
            catch (NullReferenceException)
            {
            }
            return model;
        }

        /// <summary>
        /// The header entities in the order of their attributes (as the program's header reader
        /// takes them), each value or list item once.
        /// </summary>
        private void ReadHeader(IfcStepReader reader)
        {
            reader.ReadTokenSeparator();
            string keyword = reader.GetKeyword();
            // The header must open with HEADER; any other keyword is raised through the reader as
            // WrongKeyword.
            if (keyword != "HEADER")
                reader.RaiseError(ErrorDescriptor.Severity.Error, RStepErrNr.WrongKeyword, keyword);
            reader.ReadSemicolon();
            while (true)
            {
                reader.ReadTokenSeparator();
                keyword = reader.GetKeyword();
                reader.ReadTokenSeparator();
                if (keyword == "ENDSEC")
                {
                    reader.ReadSemicolon();
                    break;
                }
                // Each header entity gets a new list; a repeated keyword replaces the earlier one.
                var values = Header[keyword] = new List<string>();
                if (keyword == "FILE_DESCRIPTION")
                    ReadEntity(reader, keyword, values, true, false);
                else if (keyword == "FILE_NAME")
                    ReadEntity(reader, keyword, values, false, false, true, true, false, false, false);
                else if (keyword == "FILE_SCHEMA")
                    ReadEntity(reader, keyword, values, true);
                else
                    reader.AddError(ErrorDescriptor.Severity.Warning, RStepErrNr.SkippedEntity, keyword, reader.SkipInstance());
            }
            // Empty when FILE_SCHEMA is missing or its list is empty.
            Schema = Header.TryGetValue("FILE_SCHEMA", out var schema) && schema.Count > 0 ? schema[0] : "";
        }

        /// <summary>Reads the attributes of one header entity; true marks a list attribute.</summary>
        private static void ReadEntity(IfcStepReader reader, string keyword, List<string> values, params bool[] isList)
        {
            reader.ReadEntityBegin(0, keyword);
            for (int i = 0; i < isList.Length; i++)
            {
                // Only the last attribute is read with Last, the others with NoLast, so the reader
                // expects a closing bracket or a comma after each.
                var delim = i == isList.Length - 1 ? RStepDelimiter.Last : RStepDelimiter.NoLast;
                string value;
                if (!isList[i])
                {
                    // A single value that is not read adds nothing; a value that is read is added
                    // as the reader gives it.
                    if (reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out value))
                        values.Add(value);
                    continue;
                }
                // A list that does not begin is skipped without reading any items.
                if (!reader.ReadListBegin(RStepOccurrence.Mandatory, delim))
                    continue;
                bool finish = false;
                // Items are read until the reader sets finish at the list's end, each item being
                // added once.
                while (!finish)
                    if (reader.ReadAttrib(RStepOccurrence.Optional, RStepDelimiter.Last, out value, ref finish))
                        values.Add(value);
                reader.ReadListEnd(delim);
            }
            reader.ReadEntityEnd();
        }

        public RecordingTransfer Transfer()
        {
            var ts = new RecordingTransfer();
            ts.SetIfcSchema(Schema);
            // Entities are transferred in slot order from 1; nesting is reset before each one, so
            // one entity's depth does not carry into the next.
            for (int i = 1; i < Db.Count(); i++)
            {
                ts.nesting = 0;
                Db.GetEntity(i)?.TransferData(ts);
            }
            return ts;
        }
    }

    /// <summary>Records what the transfer hands on, as the program's transfer receives it.</summary>
    internal sealed class RecordingTransfer : IfcTransfer
    {
        public sealed class Item
        {
            public string Type, Name;
            public readonly Dictionary<string, object> Values = new Dictionary<string, object>();
            public readonly List<Item> Children = new List<Item>();
            /// <summary>
            /// Throws unless exactly one child has that name.
            /// </summary>
            public Item Child(string name) => Children.Single(c => c.Name == name);
        }

        public readonly List<Item> Entities = new List<Item>();
        private Item _entity, _definition, _property;
        /// <summary>
        /// A value goes to the innermost open item: the property, else the definition, else the
        /// entity.
        /// </summary>
        private Item Current => _property ?? _definition ?? _entity;

        /// <summary>
        /// Throws unless exactly one entity of that type was transferred.
        /// </summary>
        public Item Entity(string type) => Entities.Single(e => e.Type == type);

        public override bool EntityBegin(string ifcType)
        {
            Entities.Add(_entity = new Item { Type = ifcType });
            return true;
        }

        public override void EntityEnd() => _entity = null;
        /// <summary>
        /// Each value is stored under its attribute name, so a repeated name overwrites; the IFC
        /// type string is dropped.
        /// </summary>
        public override void AddEnum(string name, string wert) => Current.Values[name] = wert;
        public override void AddTypeString(string name, string wert, string ifcTypeString) => Current.Values[name] = wert;
        public override void AddTypeReal(string name, double wert, string ifcTypeString) => Current.Values[name] = wert;
        public override void AddTypeInt(string name, int wert, string ifcTypeString) => Current.Values[name] = wert;
        public override void AddTypeBoolean(string name, bool wert, string ifcTypeString) => Current.Values[name] = wert;
        public override void AddTypeLogical(string name, LogicalEnum wert, string ifcTypeString) => Current.Values[name] = wert;

        public override bool PropertyDefinitionBegin(string ifcType, string name)
        {
            // Definitions hang under the open entity and properties under the open definition,
            // giving the tree that tests walk with Child.
            _entity.Children.Add(_definition = new Item { Type = ifcType, Name = name });
            return true;
        }

        public override void PropertyDefinitionEnd() => _definition = null;

        public override bool PropertyBegin(string ifcType, string name)
        {
            _definition.Children.Add(_property = new Item { Type = ifcType, Name = name });
            return true;
        }

        public override void PropertyEnd() => _property = null;
    }
}
