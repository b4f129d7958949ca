/*
 * Holds one IFC model as entities in an IfcDataBase and runs it through three phases. ReadFile
 * parses a STEP file, PrepareDataBase lets every entity prepare itself and moves the project
 * entity to the front, and TransferDataBase hands each entity to an IfcTransfer. ReadFile must
 * come first, because the header's schema name picks the entity and type factories and is later
 * passed to the transfer. Index 0 holds a null entry, so a mapping result of 0 can mean "not yet
 * stored". In every phase, cancellation is rethrown, while other exceptions are recorded as errors
 * through the ErrorDescriptor.
 */
using System;
using System.Collections.Generic;
using System.IO;
using LanbeVio.DataTypes.Ifc;
using DalneTra.Core;
using DalneTra.Step;

namespace LanbeVio.Logics.Ifc
{
    public class IfcModel
    {
        private readonly ErrorDescriptor _errDesc;

        private readonly bool _debugOutput = false;

        /// <summary>
        /// Filled by ReadFile. Its SchemaName decides which factories are used and is passed to the
        /// transfer.
        /// </summary>
        public readonly IfcHeader IfcHeader = new IfcHeader();

        private readonly IfcDataBase _ifcDb = new IfcDataBase();

        public IfcModel(ErrorDescriptor errDesc)
        {
            // add a null entity at index 0 to prvent an entity have index 0 which is interpreted as invalid
            _ifcDb.AddEntity(null);
            _errDesc = errDesc;
        }

        public void ReadFile(IfcFile file)
        {
            IfcStepReader reader = new IfcStepReader(_errDesc, false);
            try
            {
                if (reader.OpenStream(file.FileInfo.FilePath))
                {
                    // Maps STEP instance ids such as #12 to indices in _ifcDb, and is shared with
                    // the entities through the IfcReadStruct.
                    IfcIdMapping fileIdToDbMapping = new IfcIdMapping();
                    // The stream is read in order: ISO keyword, then header, then the start of the
                    // data section. The schema must be known before any entity is created.
                    reader.ReadKeyISO();
                    IfcHeader.ReadStep(reader, file);
                    reader.FindDataSection();
                    reader.ResetProgressInfo();
                    DalneTra.Core.IfcEntityFactory entityFactory;
                    DalneTra.Core.IfcTypeFactory typeFactory;
                    // IFC4X3_ADD2 files are built with the IFC4 factories. Any other schema name
                    // is reported as an error and reading stops, with the finally block still
                    // closing the stream.
                    if (IfcHeader.SchemaName == "IFC2X3")
                    {
                        entityFactory = new DalneTra.Ifc2x3.IfcEntityFactory();
                        typeFactory = new DalneTra.Ifc2x3.IfcTypeFactory();
                    }
                    else if (IfcHeader.SchemaName == "IFC4")
                    {
                        entityFactory = new DalneTra.Ifc4.IfcEntityFactory();
                        typeFactory = new DalneTra.Ifc4.IfcTypeFactory();
                    }
                    else if (IfcHeader.SchemaName == "IFC4X3_ADD2")
                    {
                        entityFactory = new DalneTra.Ifc4.IfcEntityFactory();
                        typeFactory = new DalneTra.Ifc4.IfcTypeFactory();
                    }
                    else
                    {
                        reader.RaiseError(ErrorDescriptor.Severity.Error, RStepErrNr.UnknownIfcSchema, IfcHeader.SchemaName);
                        return;
                    }

                    reader.SetIfcSchema(IfcHeader.SchemaName);

                    IfcReadStruct rs = new IfcReadStruct(reader, _ifcDb, fileIdToDbMapping, typeFactory);


                    int unknownEntityCount = 0;
                    long fileId = 0;
                    string typeName = null;
                    while (reader.ReadInstanceInfo(ref fileId, ref typeName))
                    {
                        _errDesc.ThrowIfCancellationRequested();
                        // Instances with no type name are counted and skipped, so they get no
                        // database slot.
                        if (typeName == null || typeName == string.Empty)
                        {
                            ++unknownEntityCount;
                            continue;
                        }
                        IfcEntity entity = entityFactory.CreateEntity(typeName, fileId);
                        // Unsupported types are logged as info and replaced by a dummy that keeps
                        // the file id, so the id still gets a slot in the database.
                        if (entity == null)
                        {
                            reader.AddError(ErrorDescriptor.Severity.Info, RStepErrNr.NotSupportedEntityType, fileId, typeName);
                            ++unknownEntityCount;
                            entity = new IfcDummyEntity { FileId = fileId };
                        }
                        // A result of 0 means the id has no slot yet. For example, the first time
                        // #12 is seen it is added, say at index 5, and 12 maps to 5. A nonzero
                        // result means the id already has a slot, and that slot is overwritten
                        // with the new entity.
                        int idx = fileIdToDbMapping.GetMapping(fileId);
                        if (idx == 0)
                        {
                            idx = _ifcDb.AddEntity(entity);
                            fileIdToDbMapping.AddMapping(fileId, idx);
                        }
                        else
                        {
                            _ifcDb.ReplaceEntity(idx, entity);
                        }
                        // Begin and end are called around entity.ReadStep, which reads only the
                        // entity's attributes.
                        reader.ReadEntityBegin(fileId, typeName);
                        try
                        {
                            entity.ReadStep(rs);
                        }
                        catch (Exception)
                        {
                            throw;
                        }
                        reader.ReadEntityEnd();
                    }
                }
            }
            catch (OperationCanceledException)
            {
                throw;
            }
            catch (Exception e)
            {
                reader.AddError(ErrorDescriptor.Severity.Error, RStepErrNr.Exception, e);
            }
            finally
            {
                reader.CloseStream();
            }
        }

        /// <summary>
        /// Builds assembly information from the already-read database, keyed by Guid.
        /// </summary>
        internal Dictionary<Guid, IfcAssemblyInfo> ReadAssemblyData()
        {
            IfcAssemblyReader reader = new IfcAssemblyReader(_ifcDb, _errDesc);
            return reader.Read();
        }

        public void PrepareDataBase()
        {
            try
            {
                IfcPrepareStruct ps = new IfcPrepareStruct();
                uint projectIndex = 0;
                int count = _ifcDb.Count();
                // Starts at 1 to skip the reserved null slot. Slots that are still null are
                // skipped as well.
                for (int i = 1; i < count; ++i)
                {
                    _errDesc.ThrowIfCancellationRequested();
                    IfcEntity entity = _ifcDb.GetEntity(i);
                    if (entity != null)
                    {
                        // Nesting is reset before each top-level entity, so depth from one Prepare
                        // call never carries into the next.
                        ps.nesting = 0;
                        entity.Prepare(ps);
                        // If several IFCPROJECT entities exist, the one with the highest index is
                        // moved. A projectIndex of 0 means none was found, because slot 0 is never
                        // an entity.
                        if (entity.TypeString() == "IFCPROJECT")
                        {
                            projectIndex = (uint)i;
                        }
                    }
                }
                if (projectIndex > 0)
                {
                    _ifcDb.MoveToFront((int)projectIndex);
                }
            }
            catch (OperationCanceledException)
            {
                throw;
            }
            catch (Exception e)
            {
                // No reader is open here, so a fresh IfcStepReader serves only to record the error
                // through the same ErrorDescriptor.
                new IfcStepReader(_errDesc, false).AddError(ErrorDescriptor.Severity.Error, RStepErrNr.Exception, e);
            }
        }

        public void TransferDataBase(IfcTransfer ts)
        {
            // The schema is set once, before any entity transfers its data.
            ts.SetIfcSchema(IfcHeader.SchemaName);
            try
            {
                int count = _ifcDb.Count();
                for (int i = 1; i < count; ++i)
                {
                    _errDesc.ThrowIfCancellationRequested();
                    IfcEntity entity = _ifcDb.GetEntity(i);
                    if (entity != null)
                    {
                        ts.nesting = 0;
                        entity.TransferData(ts);
                    }
                }
            }
            catch (OperationCanceledException)
            {
                throw;
            }
            catch (Exception e)
            {
                new IfcStepReader(_errDesc, false).AddError(ErrorDescriptor.Severity.Error, RStepErrNr.Exception, e);
            }
        }

    }
}
