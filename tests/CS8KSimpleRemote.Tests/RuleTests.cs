/*
 * Tests the text and naming helpers the program relies on: splitting on a separator only outside
 * quotes, quoting with doubled quotes, enum names in declaration order, and numbered file names.
 * Every test but the last calls a static helper directly, and the last drives a FileNamePanel
 * through its properties.
 */
using Common;
using CS8KSimpleRemote;
using Talvolia;
using Xunit;

namespace CS8KSimpleRemote.Tests
{
    public class RuleTests
    {
        /// <summary>
        /// A separator inside quotes stays in its part, and the quotes are kept in the parts; empty
        /// input gives one empty part, not none.
        /// </summary>
        [Theory]
        [InlineData("\"a\",\"b,c\",\"\"", ",", new[] { "\"a\"", "\"b,c\"", "\"\"" })]
        [InlineData("NODE_COMMON.comment=\"x=y\"", "=", new[] { "NODE_COMMON.comment", "\"x=y\"" })]
        [InlineData("1024,\"2024-01-02 03:04:05\"", ",", new[] { "1024", "\"2024-01-02 03:04:05\"" })]
        [InlineData("", ",", new[] { "" })]
        public void SplitQuotedStringSplitsOutsideQuotesOnly(string text, string sep, string[] parts)
        {
            Assert.Equal(parts, Funcs.SplitQuotedString(text, sep));
        }

        [Theory]
        [InlineData("\"Vds\"", "Vds")]
        [InlineData("\"say \"\"hi\"\"\"", "say \"hi\"")]
        [InlineData("\"\"", "")]
        [InlineData("OFF", "OFF")]
        public void QuotedStringsRoundTrip(string quoted, string text)
        {
            string result;
            Funcs.QuotedStr2Str(quoted, out result, "\"");
            Assert.Equal(text, result);
            // Unquoted text such as OFF passes through QuotedStr2Str unchanged, so only quoted
            // input must come back from Str2QuotedStr, where a doubled quote reads back as one.
            if (quoted.StartsWith("\""))
            {
                Assert.Equal(quoted, Funcs.Str2QuotedStr(text, "\""));
            }
        }

        [Fact]
        public void EnumTextsFollowTheDeclarationOrder()
        {
            Assert.Equal(new[] { "NONE", "DISPLAYED", "ALL" }, EnumEntity<CTW_YT>.Names);
            Assert.Equal("STOP", EnumEntity<MEAS_STATUS>.Names[(int)MEAS_STATUS.STOP]);
            Assert.Equal("All (*.*)", EnumEntity<FILE_FILTER>.Names[0]);
            Assert.Equal("IMAGE", EnumEx.GetEnumParameterString(FILE_FILTER.IMAGE));
            // Setting ListIndex moves the value: index 2 is the third declared member, ALL, and
            // Text follows it.
            var yt = new EnumEntity<CTW_YT>(CTW_YT.NONE);
            yt.ListIndex = 2;
            Assert.Equal(CTW_YT.ALL, yt.Value);
            Assert.Equal("ALL", yt.Text);
        }

        /// <summary>
        /// The number is padded to four digits, so 0 gives WAVE0000; stepping past 9999 wraps to 0.
        /// </summary>
        [Theory]
        [InlineData("WAVE", 0, "", ".CTW", "WAVE0000.CTW", 1)]
        [InlineData("IMG", 9999, "_a", ".PNG", "IMG9999_a.PNG", 0)]
        public void FileNamesAreNumberedAndStepped(string header, int number, string suffix, string ext, string name, int next)
        {
            using (var panel = new FileNamePanel())
            {
                panel.FileHeader = header;
                panel.FileNumber = number;
                panel.FileSuffix = suffix;
                panel.strExt = ext;
                panel.updateFilename();
                Assert.Equal(name, panel.Filename);
                panel.IncreaseNumber();
                Assert.Equal(next, panel.FileNumber);
            }
        }
    }
}
