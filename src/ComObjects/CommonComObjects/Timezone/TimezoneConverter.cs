/*
 * Converts OLE Automation date values between a client time zone and a server time zone. Both
 * zones are held in static fields, so every COM instance in the process shares them. Callers set
 * the zones first with SetServerTimezone and SetClientTimezone, which accept IANA or Windows IDs
 * and resolve them through TZConvert and NodaTime's TZDB provider. The Ex methods choose a
 * conversion from the field type: timestamps are shifted, times of day are shifted against today's
 * date, date-only kinds are cut to whole days, and other kinds pass through unchanged.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using NodaTime;
using NodaTime.TimeZones;
using TimeZoneConverter;

namespace Lime.Net.Timezone
{
    [ComVisible(true)]
    [Guid("E310BABF-17C5-442D-AD10-F52818B4ED9A")]
    [ClassInterface(ClassInterfaceType.None)]
    public class TimezoneConverter : LDE.ITimezoneConverter
    {
        /// <summary>
        /// These are null until set and become null again after a failed set; both setters and all
        /// conversions read and write these static fields.
        /// </summary>
        private static DateTimeZone _sServerTimezone;
        private static DateTimeZone _sClientTimezone;

        private static DateTime Translate(DateTime timeStamp, DateTimeZone fromZone, DateTimeZone toZone)
        {
            // This check runs before the null check, so if neither zone is set (both null) the
            // value comes back unchanged and no exception is thrown.
            if (fromZone == toZone)
                return timeStamp;

            if (fromZone == null || toZone == null)
                throw new ArgumentException("Timezones must be specified for conversion.");

            // FromDateTime ignores DateTimeKind. A lenient mapping shifts a time in a
            // spring-forward gap forward by the gap, and maps a fall-back time that occurs twice
            // to its earlier offset.
            var naiveDateTime = LocalDateTime.FromDateTime(timeStamp);
            var zoned = naiveDateTime.InZoneLeniently(fromZone);
            zoned = zoned.WithZone(toZone);
            return zoned.LocalDateTime.ToDateTimeUnspecified();
        }

        /// <summary>
        /// The double is an OLE Automation date: the whole part counts days from 1899-12-30 and the
        /// fraction is the time of day, so 0.5 is noon.
        /// </summary>
        private static double Translate(double timeStamp, DateTimeZone fromZone, DateTimeZone toZone)
        {
            if (fromZone == toZone)
                return timeStamp;

            return Translate(DateTime.FromOADate(timeStamp), fromZone, toZone).ToOADate();
        }

        private static double DecimalPart(double v) => v - Math.Truncate(v);

        /// <summary>
        /// The time-of-day fraction is placed on today's local date, so the offset used is the one
        /// in effect today. The day part of the result is then dropped, so a value that crosses
        /// midnight wraps around: 23:00 shifted by +2h returns about 0.0417 (01:00).
        /// </summary>
        private static double TranslateTime(double timeStamp, DateTimeZone fromZone, DateTimeZone toZone)
        {
            if (fromZone == toZone)
                return DecimalPart(timeStamp);

            var oleAutomationDate = Math.Truncate(DateTime.Now.ToOADate());
            return DecimalPart(Translate(oleAutomationDate + DecimalPart(timeStamp), fromZone, toZone));
        }

        /// <summary>
        /// The DateTimeSeconds type makes this a full timestamp conversion.
        /// </summary>
        public double ClientTimeToServerTime(double timeStamp) => ClientTimeToServerTimeEx(timeStamp, LDE.FieldTypeEnum.lkFieldTypeDateTimeSeconds);

        public double ServerTimeToClientTime(double timeStamp) => ServerTimeToClientTimeEx(timeStamp, LDE.FieldTypeEnum.lkFieldTypeDateTimeSeconds);

        private enum AdjustmentType
        {
            None,
            TimeOfDay,
            Timestamp,
            DateOnly
        }

        /// <summary>
        /// Any type not listed here, such as text or integer fields, maps to None and is returned
        /// untouched.
        /// </summary>
        private static AdjustmentType AdjustmentFromType(LDE.FieldTypeEnum type)
        {
            switch (type)
            {
                case LDE.FieldTypeEnum.lkFieldTypeDateTime:
                case LDE.FieldTypeEnum.lkFieldTypeTimeStamp:
                case LDE.FieldTypeEnum.lkFieldTypeDateTimeSeconds:
                    return AdjustmentType.Timestamp;

                case LDE.FieldTypeEnum.lkFieldTypeTime:
                    return AdjustmentType.TimeOfDay;

                case LDE.FieldTypeEnum.lkFieldTypeDate:
                case LDE.FieldTypeEnum.lkFieldTypeDateQuarter:
                case LDE.FieldTypeEnum.lkFieldTypeDateYear:
                case LDE.FieldTypeEnum.lkFieldTypeDateWeek:
                case LDE.FieldTypeEnum.lkFieldTypeDateMonth:
                case LDE.FieldTypeEnum.lkFieldTypeDateFourMonths:
                case LDE.FieldTypeEnum.lkFieldTypeDateSixMonths:
                    return AdjustmentType.DateOnly;

                default:
                    return AdjustmentType.None;
            }
        }

        private static double Translate(LDE.FieldTypeEnum type, double timeStamp, DateTimeZone fromZone, DateTimeZone toZone)
        {
            switch (AdjustmentFromType(type))
            {
                case AdjustmentType.Timestamp:
                    return Translate(timeStamp, fromZone, toZone);

                case AdjustmentType.TimeOfDay:
                    return TranslateTime(timeStamp, fromZone, toZone);

                case AdjustmentType.DateOnly:
                    // This applies even when the two zones are equal: the time part is discarded
                    // and the date is not shifted, so 45000.75 becomes 45000.
                    return Math.Truncate(timeStamp);

                default:
                    return timeStamp;
            }
        }

        public double ClientTimeToServerTimeEx(double timeStamp, LDE.FieldTypeEnum type) => Translate(type, timeStamp, _sClientTimezone, _sServerTimezone);

        public double ServerTimeToClientTimeEx(double timeStamp, LDE.FieldTypeEnum type) => Translate(type, timeStamp, _sServerTimezone, _sClientTimezone);

        /// <summary>
        /// Windows IDs are mapped to IANA first. Only the two exception types caught here are
        /// traced before being rethrown; any other exception passes through without being logged.
        /// </summary>
        private static DateTimeZone ParseTimeZone(string timezone, LDE.TimezoneFormatEnum format)
        {
            try
            {
                if (format == LDE.TimezoneFormatEnum.lkTimezoneFormatWindows)
                {
                    timezone = TZConvert.WindowsToIana(timezone);
                }
                return DateTimeZoneProviders.Tzdb[timezone];
            }
            catch (InvalidTimeZoneException)
            {
                Trace.WriteLine("Timezone \"" + timezone + "\" does not have an IANA equivalent");
                throw;
            }
            catch (DateTimeZoneNotFoundException)
            {
                Trace.WriteLine("Timezone not found: \"" + timezone + "\"");
                throw;
            }
        }

        public void SetServerTimezone(string timezone, LDE.TimezoneFormatEnum format)
        {
            try
            {
                _sServerTimezone = ParseTimeZone(timezone, format);
                Trace.WriteLine("Server Timezone set as \"" + _sServerTimezone.Id + "\"");
            }
            catch (Exception)
            {
                // Clearing the field ensures a failed set does not leave the previous zone in use;
                // the exception is then rethrown to the caller.
                _sServerTimezone = null;
                throw;
            }
        }

        public void SetClientTimezone(string timezone, LDE.TimezoneFormatEnum format)
        {
            try
            {
                _sClientTimezone = ParseTimeZone(timezone, format);
                Trace.WriteLine("Client Timezone set as \"" + _sClientTimezone.Id + "\"");
            }
            catch (Exception)
            {
                _sClientTimezone = null;
                throw;
            }
        }

        /// <summary>
        /// This throws when the zone was never set or the last attempt to set it failed.
        /// </summary>
        public string GetServerTimezone()
        {
            if (_sServerTimezone == null)
            {
                throw new TimezoneNotInitializedException();
            }
            return _sServerTimezone.Id;
        }

        public string GetClientTimezone()
        {
            if (_sClientTimezone == null)
            {
                throw new TimezoneNotInitializedException();
            }
            return _sClientTimezone.Id;
        }
    }

    public class TimezoneNotInitializedException : Exception
    {
    }
}
