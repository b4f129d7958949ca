/*
 * Sensor kinds, with 24 named sensors in alphabetical order: COSENSOR is 1, GASSENSOR 8,
 * TEMPERATURESENSOR 23 and WINDSENSOR 24.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcSensorTypeEnum
    {
        not_set = 0, //descriptive only
        COSENSOR,
        CO2SENSOR,
        CONDUCTANCESENSOR,
        CONTACTSENSOR,
        FIRESENSOR,
        FLOWSENSOR,
        FROSTSENSOR,
        GASSENSOR,
        HEATSENSOR,
        HUMIDITYSENSOR,
        IDENTIFIERSENSOR,
        IONCONCENTRATIONSENSOR,
        LEVELSENSOR,
        LIGHTSENSOR,
        MOISTURESENSOR,
        MOVEMENTSENSOR,
        PHSENSOR,
        PRESSURESENSOR,
        RADIATIONSENSOR,
        RADIOACTIVITYSENSOR,
        SMOKESENSOR,
        SOUNDSENSOR,
        TEMPERATURESENSOR,
        WINDSENSOR,
        /// <summary>
        /// USERDEFINED is 25 and NOTDEFINED 26. A new sensor inserted alphabetically above would
        /// shift both, and every sensor after it.
        /// </summary>
        USERDEFINED,
        NOTDEFINED
    }
}
