using System;
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    /// <summary>
    /// A shading device is a component that is entirely or partially installed to a building for controlling the 
    /// incoming solar light and energetic flow. A shading device is used to reduce and steer sunlight from the inferior solar 
    /// azimuth. There are many types of shading device, but basic types are external, internal or built in shading devices.
    /// 
    /// HISTORY New entities added in IFC2x2 Addendum 1
    /// </summary>
    public class IfcShadingDevice : IfcBuiltElement
    {
        /// <summary>
        /// NOTDEFINED is kept when the enum is missing or its value is not known to the enum.
        /// </summary>
        IfcShadingDeviceTypeEnum predefinedType = IfcShadingDeviceTypeEnum.NOTDEFINED;

        public override void DoDebug(ref DebugStruct ds)
        {
            // Nested call so the base prints only its attributes and leaves the line open.
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);

            // Close the debug line once, at the outermost level.
            if (ds.nesting == 0)
            {
                Console.WriteLine(")");
            }

        }
          public override string TypeString()
        { return "IFCSHADINGDEVICE"; }

        /// <summary>
        /// Predefined generic types for a shading device that are specified in an enumeration. There may be a property set given 
        /// specifically for this predefined type. (The enum items shall be interpreted as such:
        ///  HORIZONTAL - The shading device used as fixed or movable device to control the light having large inferior 
        /// solar azimuth.
        ///  LOUVER - A shading device consisting of a bank of horizontal or vertical slats, pivoted to admit both access 
        /// and ventilation, but baffling rain, snow or direct sunlight
        ///  VERTICAL - The shading device used as fixed or movable device to control the light having small or no 
        /// inferior solar azimuth.)
        ///  OVERHANG - An overhang is an architectural element that projects horizontally. Often it is a roof overhang, but it also refers to any horizontal projecting element above the afternoon sun's angle to block direct solar heastring that would cause overheastring. 
        ///  LIGHTSHELF - A horizontal addition to a window that reduces glare from direct sunlight and reduces light. SOLIDSCREEN - A solid shading device, shall have form that is perforated by openings in order to be considered a solid shading device. The solid shading device is composed of small perforations 
        /// USERDEFINED - if no type provided
        /// NOTDEFINED = no type provided
        /// )
        /// </summary>
        public IfcShadingDeviceTypeEnum PredefinedType => predefinedType;

        public override void ReadStep(IfcReadStruct rs)
        {
            // The base reads first because the file lists inherited attributes before this class's
            // own.
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter end = RStepDelimiter.Komma;
            // PredefinedType is this entity's last attribute, so at nesting zero it ends with the
            // closing parenthesis.
            if (rs.reader.nesting == 0)
            {
                end = RStepDelimiter.KommaParen;
            }
            // Optional on the occurrence; an unset value keeps the default.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, end, out string stepEnum))
            {
                // An unknown enum name silently yields the zero value instead of failing the read.
                Enum.TryParse(stepEnum, out predefinedType);
            }
        }

        public override void TransferData(IfcTransfer ts)
        {
            // Only the outermost call opens the entity, and a refused entity writes nothing.
            if ((ts.nesting == 0) && (!ts.EntityBegin(TypeString())))
            {
                return;
            }
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;
            // The zero enum value is treated as unset and may be omitted.
            if ((!ts.IgnoreEnumsNotSet()) || (predefinedType != 0))
            {
                ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
            }
            if (ts.nesting == 0)
            {
                // Attached data follows all attributes and is written once, before the entity is
                // closed.
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }
}
