/*
 * Describes a library with a required name and an optional version. It also holds an optional
 * publisher and version date, stored as IfcId references, and an optional set of library reference
 * ids. ReadStep reads these from the record without a base call, so the name is the first value it
 * reads. GetPublisher and GetVersionDate resolve the stored ids through ifcDB on demand; they
 * return null when the id is unset or the found entity is of another type. DoDebug prints the
 * attributes in the order they are read.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
    public class IfcLibraryInformation : IfcEntity // EntityType
    {
        // ----------------------------------------------------------------------------------------
        // Local Attributes
        // ----------------------------------------------------------------------------------------
        #region Private Attribute Values

        private IfcLabel name = null;
        private IfcLabel version = null;
        /// <summary>
        /// Kept as an id rather than the entity; GetPublisher looks the entity up.
        /// </summary>
        private IfcId publisher = null;
        private IfcId versionDate = null;
        /// <summary>
        /// Null unless ReadStep opened the list, which is optional in the record.
        /// </summary>
        private SetOf_IfcLibraryReference_1_n libraryReference = null;

        #endregion

        // ----------------------------------------------------------------------------------------
        // Debug dump
        // ----------------------------------------------------------------------------------------

        #region Override Debug Functions

        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            DebugType(name, ref ds.firstAttrib);
            DebugType(version, ref ds.firstAttrib);
            DebugIfcId(publisher, ref ds.firstAttrib);
            DebugIfcId(versionDate, ref ds.firstAttrib);
            // A separate flag tracks the first item inside the list.
            bool firstItem = true;
            if (DebugListOpen(LibraryReference, ref ds.firstAttrib))
            {
                foreach (IfcId arrayItem in LibraryReference)
                    DebugIfcId(arrayItem, ref firstItem);
                System.Console.Write(")");
            }

            if (ds.nesting == 0)
                System.Console.WriteLine(")");
        }

        public override string TypeString()
        {
            return "IFCLIBRARYINFORMATION";
        }

        #endregion

        // ----------------------------------------------------------------------------------------
        // Local Attribute Accessors
        // ----------------------------------------------------------------------------------------

        #region Attribute Accessors (Generated)

        public IfcLabel Name
        {
            get
            {
                return name;
            }
        }
        public IfcLabel Version
        {
            get
            {
                return version;
            }
        }
        public IfcId Publisher
        {
            get
            {
                return publisher;
            }
        }
        public IfcOrganization GetPublisher()
        {
            // No lookup is made without an id; the as cast turns an entity of another type into
            // null.
            if (publisher != null)
                return ifcDB.GetEntity(publisher.DbId) as IfcOrganization;
            return null;
        }
        public IfcId VersionDate
        {
            get
            {
                return versionDate;
            }
        }
        public IfcCalendarDate GetVersionDate()
        {
            // Same lookup pattern as GetPublisher, cast to IfcCalendarDate.
            if (versionDate != null)
                return ifcDB.GetEntity(versionDate.DbId) as IfcCalendarDate;
            return null;
        }
        public SetOf_IfcLibraryReference_1_n LibraryReference
        {
            get
            {
                return libraryReference;
            }
        }

        #endregion

        // ----------------------------------------------------------------------------------------
        // Step Read
        // ----------------------------------------------------------------------------------------

        #region Step Read and Write

        public override void ReadStep(IfcReadStruct rs)
        {
            RStepDelimiter curDelimiter = RStepDelimiter.Komma;
            String binaryStr;

            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, curDelimiter, out binaryStr))
                name = new IfcLabel(binaryStr);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, curDelimiter, out binaryStr))
                version = new IfcLabel(binaryStr);
            // Both references are optional and are written straight into the fields through ref.
            ReadNextIfcId(rs, RStepOccurrence.Optional, curDelimiter, ref publisher);
            ReadNextIfcId(rs, RStepOccurrence.Optional, curDelimiter, ref versionDate);
            // The library reference list is the last attribute, so it takes KommaParen only at the
            // outermost level.
            if (rs.reader.nesting == 0)
                curDelimiter = RStepDelimiter.KommaParen;
            // The list is read as Optional, so libraryReference stays null when it is not opened.
            if (rs.reader.ReadListBegin(RStepOccurrence.Optional, curDelimiter))
            {
                libraryReference = new SetOf_IfcLibraryReference_1_n();
                bool isLast = false;
                while (!isLast)
                {
                    IfcId itemEntity;
                    // Items are read with KommaParen because any of them may close the list; items
                    // not read are skipped, and isLast stops the loop.
                    if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out itemEntity, ref isLast))
                        libraryReference.Add(itemEntity);
                }
                rs.reader.ReadListEnd(curDelimiter);
            }
        }

    #endregion

}

}
