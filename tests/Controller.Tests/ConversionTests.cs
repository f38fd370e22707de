/*
 * Tests the Controller's number and text conversions with fixed values, each calling one static
 * helper directly. They cover SI-prefixed text to decimal and back, exponent form as a channel
 * property's attribute asks, hidden members shown again by an override, enum words in any case,
 * and the decimal text exchanged with the instrument.
 */
using System;
using Xunit;

namespace Controller.Tests
{
    public class ConversionTests
    {
        /// <summary>
        /// A trailing m, u, n, k or T scales the number, so 12.5m is 12.5 × 0.001 = 0.0125; a
        /// leading plus sign is allowed.
        /// </summary>
        [Theory]
        [InlineData("12.5m", "0.0125")]
        [InlineData("-3u", "-0.000003")]
        [InlineData("2k", "2000")]
        [InlineData("+1.5", "1.5")]
        [InlineData("500n", "0.0000005")]
        [InlineData("7T", "7000000000000")]
        public void NumbersWithAnSIPrefixAreRead(string text, string value)
        {
            Assert.Equal(decimal.Parse(value, System.Globalization.CultureInfo.InvariantCulture), Convert.ToDecimal(text));
        }

        /// <summary>
        /// A unit after the prefix, E notation and empty text all throw FormatException.
        /// </summary>
        [Theory]
        [InlineData("12.5mV")]
        [InlineData("1E-3")]
        [InlineData("")]
        public void OtherTextIsNoNumber(string text)
        {
            Assert.Throws<FormatException>(() => Convert.ToDecimal(text));
        }

        /// <summary>
        /// digits is the count of significant digits, so 123.456 at 4 shows 123.5; magnification
        /// multiplies first, so 0.000002 × 1000 = 0.002 shows as 2m.
        /// </summary>
        [Theory]
        [InlineData(0.0125, 3, 1, false, 0, "12.5m")]
        [InlineData(1500, 3, 1, false, 0, "1.5k")]
        [InlineData(0.000002, 3, 1000, false, 0, "2m")]
        [InlineData(123.456, 4, 1, false, 0, "123.5")]
        [InlineData(-2.5, 3, 1, true, 2, "-2.5")]
        [InlineData(0, 3, 1, false, 0, "0")]
        public void ValuesAreShownWithAPrefixOrWithPlaces(double value, int digits, int magnification, bool noPrefix, int places, string text)
        {
            Assert.Equal(text, Convert.ToString((decimal)value, digits, magnification, noPrefix, places));
        }

        /// <summary>Rescale a of a DS-56xx channel is shown in exponent form, as its attribute says.</summary>
        [Theory]
        [InlineData(2, "2.00e+0")]
        [InlineData(0.05, "5.000e-2")]
        [InlineData(0.005, "5.000e-3")]
        [InlineData(0.0000001, "0")]
        public void ExponentValuesFollowTheirAttribute(double value, string text)
        {
            // The attribute on Rescale_a supplies the exponent flag and the layout values passed
            // on below; a value as small as 1e-7 prints as 0.
            AttributeUtil.GetValueInfo(typeof(DS5600.ChannelSetup).GetProperty("Rescale_a"), out _, out _, out var magnification, out _, out _, out _,
                out var exponent, out var minSize, out var minGroups, out var lengthGroups);
            Assert.True(exponent);
            Assert.Equal(text, Convert.ToStringE((decimal)value, magnification, minSize, minGroups, lengthGroups));
        }

        [Fact]
        public void AnOverrideCanShowAMemberItsBaseHides()
        {
            // I2CTrigger hides If, and the EEPROM subclass's override shows it again.
            Assert.True(HiddenAttribute.IsHidden(typeof(DS5600.I2CTrigger).GetProperty("If")));
            Assert.False(HiddenAttribute.IsHidden(typeof(DS5600.I2CEEPROMTrigger).GetProperty("If")));
        }

        [Theory]
        [InlineData("PEAKDETECT", DS5100A.ACQTYPE.PeakDetect)]
        [InlineData("Peak Detect", DS5100A.ACQTYPE.PeakDetect)]
        [InlineData("average", DS5100A.ACQTYPE.Average)]
        [InlineData("other", DS5100A.ACQTYPE.Normal)]
        public void InstrumentWordsAreReadInAnyCase(string text, DS5100A.ACQTYPE type)
        {
            // Case and the space in Peak Detect are ignored, and an unknown word falls back to
            // Normal.
            Assert.Equal(type, DS5100A.DS5100A.ACQTYPE_Info.FromString(text));
        }

        [Theory]
        [InlineData("1.000e-07", 0.0000001, "1E-7")]
        [InlineData("-25", -25, "-2.5E+1")]
        [InlineData("****", 0, null)]
        public void DecimalsGoToTheInstrumentInExponentForm(string text, double value, string sent)
        {
            // Unreadable text reads as decimal.MaxValue rather than throwing; readable values go
            // out in exponent form, so -25 is sent as -2.5E+1.
            if (sent == null)
            {
                Assert.Equal(decimal.MaxValue, DecimalInfo.FromString(text));
                return;
            }
            Assert.Equal((decimal)value, DecimalInfo.FromString(text));
            Assert.Equal(sent, DecimalInfo.ToString((decimal)value));
        }
    }
}
