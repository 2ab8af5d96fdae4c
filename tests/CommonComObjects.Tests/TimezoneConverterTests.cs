/*
 * Tests the converter through its LDE interface: zone names are read back as IANA ids, timestamps
 * shift by both zones' offsets, field type picks the conversion, and a failed set clears the zone.
 */
using System;
using Lime.Net.Timezone;
using NodaTime.TimeZones;
using Xunit;

namespace CommonComObjects.Tests
{
    // The zones are static fields shared by every instance: all tests that set them stay in this class.
    public class TimezoneConverterTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, but the zones are kept between tests, so each
        /// test sets both zones before it converts anything.
        /// </summary>
        private readonly LDE.ITimezoneConverter _converter = new TimezoneConverter();

        [Fact]
        public void ZonesAreSetByIanaOrWindowsNameAndUnknownNamesLeaveThemUnset()
        {
            _converter.SetServerTimezone("Europe/Stockholm");
            _converter.SetClientTimezone("W. Europe Standard Time", LDE.TimezoneFormatEnum.lkTimezoneFormatWindows);
            Assert.Equal("Europe/Stockholm", _converter.GetServerTimezone());
            Assert.Equal("Europe/Berlin", _converter.GetClientTimezone());

            Assert.Throws<DateTimeZoneNotFoundException>(() => _converter.SetClientTimezone("Nowhere/Nothing"));
            // The failed set cleared the Europe/Berlin zone set above, so reading the client zone
            // now throws.
            Assert.Throws<TimezoneNotInitializedException>(() => _converter.GetClientTimezone());
        }

        [Fact]
        public void TimestampsShiftByBothZonesOffsetsOnThatDate()
        {
            _converter.SetServerTimezone("Europe/Stockholm");
            _converter.SetClientTimezone("Asia/Tokyo");
            var tokyo = new DateTime(2024, 7, 1, 12, 0, 0).ToOADate();
            var stockholm = new DateTime(2024, 7, 1, 5, 0, 0).ToOADate();

            // In July Tokyo is UTC+9 and Stockholm is UTC+2, so 12:00 in Tokyo is 05:00 in
            // Stockholm, compared to 9 decimals of a day.
            Assert.Equal(stockholm, _converter.ClientTimeToServerTime(tokyo), 9);
            Assert.Equal(tokyo, _converter.ServerTimeToClientTime(stockholm), 9);
        }

        [Fact]
        public void FieldTypeDecidesHowAValueIsConverted()
        {
            _converter.SetServerTimezone("Asia/Tokyo");
            _converter.SetClientTimezone("Asia/Kolkata");
            var value = new DateTime(2024, 1, 10, 12, 0, 0).ToOADate();

            // Tokyo is UTC+9 and Kolkata is UTC+5:30, so a client time of 12:00 becomes 15:30, and
            // only that fraction of a day, about 0.6458, comes back.
            Assert.Equal(new TimeSpan(15, 30, 0).TotalDays, _converter.ClientTimeToServerTimeEx(value, LDE.FieldTypeEnum.lkFieldTypeTime), 9);
            // A date field returns midnight of the same day.
            Assert.Equal(new DateTime(2024, 1, 10).ToOADate(), _converter.ServerTimeToClientTimeEx(value, LDE.FieldTypeEnum.lkFieldTypeDate));
            Assert.Equal(value, _converter.ClientTimeToServerTimeEx(value, LDE.FieldTypeEnum.lkFieldTypeText));

            Assert.Throws<DateTimeZoneNotFoundException>(() => _converter.SetServerTimezone("Nowhere/Nothing"));
            // With the server zone cleared by the failed set, this call is expected to throw
            // ArgumentException.
            Assert.Throws<ArgumentException>(() => _converter.ClientTimeToServerTimeEx(value, LDE.FieldTypeEnum.lkFieldTypeDateTime));
        }
    }
}
