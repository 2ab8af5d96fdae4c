/*
 * Declares the COM enum types used by the timezone interface: the kind of a record field, and the
 * naming scheme of a time zone ID.
 */
using System.Runtime.InteropServices;

namespace LDE
{
    /// <summary>
    /// TypeIdentifier makes this enum equivalent to the same-named type in the type library with
    /// this GUID, so the numeric values must match that library exactly.
    /// </summary>
    [TypeIdentifier("64495462-2BFB-11D4-847A-0050DA346D7F", "LDE.FieldTypeEnum")]
    public enum FieldTypeEnum
    {
        lkFieldTypeUnspecified = 0,
        lkFieldTypePrimaryKey = 1,
        lkFieldTypeText = 2,
        lkFieldTypePhone = 3,
        lkFieldTypeFax = 4,
        lkFieldTypeInteger = 5,
        lkFieldTypeDecimal = 6,
        lkFieldTypeHistory = 7,
        lkFieldTypeCurrency = 8,
        lkFieldTypePercent = 9,
        /// <summary>
        /// TimezoneConverter treats Time as a time of day. It treats Date and the date period kinds
        /// (31 to 36) as date only, and DateTime, TimeStamp and DateTimeSeconds as full timestamps.
        /// </summary>
        lkFieldTypeTime = 10,
        lkFieldTypeDate = 11,
        lkFieldTypeDateTime = 12,
        lkFieldTypeEMail = 13,
        lkFieldTypeURL = 14,
        lkFieldTypeYesNo = 15,
        lkFieldTypeLink = 16,
        lkFieldTypeUser = 17,
        lkFieldTypeSet = 18,
        lkFieldTypeOption = 19,
        lkFieldTypeColor = 20,
        lkFieldTypeMultiLink = 21,
        lkFieldTypeMemo = 22,
        lkFieldTypeGrade = 23,
        lkFieldTypeDescription = 24,
        lkFieldTypeTimeStamp = 25,
        lkFieldTypeSMS = 26,
        lkFieldTypeDocument = 27,
        lkFieldTypeTextOption = 28,
        lkFieldTypeSQL = 29,
        lkFieldTypeAutomatic = 30,
        lkFieldTypeDateQuarter = 31,
        lkFieldTypeDateYear = 32,
        lkFieldTypeDateWeek = 33,
        lkFieldTypeDateMonth = 34,
        lkFieldTypeDateFourMonths = 35,
        lkFieldTypeDateSixMonths = 36,
        lkFieldTypeLimeURL = 37,
        lkFieldTypeDateTimeSeconds = 38,
        lkFieldTypeXMLNode = 39,
        lkFieldTypeXMLNodeList = 40,
        lkFieldTypeHTML = 41,
        lkFieldTypeGeography = 42,
        lkFieldTypeSmiley = 43,
        lkFieldTypeCoordinates = 44
    };

    [TypeIdentifier("64495462-2BFB-11D4-847A-0050DA346D7F", "LDE.TimezoneFormatEnum")]
    public enum TimezoneFormatEnum
    {
        /// <summary>
        /// These get the implicit values 0 for IANA and 1 for Windows; IANA is the default in the
        /// interface's setters.
        /// </summary>
        lkTimezoneFormatIANA, lkTimezoneFormatWindows
    }
}
