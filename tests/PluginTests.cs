/*
 * Runs the plugin the way the host does: each test builds a new PluginManifest, finds a method by
 * name, executes it on a two-slot parameter array and reads the second slot. The tests pin the
 * registration order, FixHTML and TranslateDate output for matching and non-matching input, and
 * the ordinal suffixes of AddOrdinal, which is called directly.
 */
using System.Linq;
using EmueraPluginExample;
using EmueraPluginExample.Functions;
using MinorShift.Emuera.Runtime.Utils.PluginSystem;
using Xunit;

namespace EmueraPluginExample.Tests
{
    public class PluginTests
    {
        /// <summary>
        /// Calls the method registered under the name as "CALLSHARP Name(IN, OUT)" does; OUT
        /// starts non-empty, so a test sees it reset.
        /// </summary>
        private static string Call(string name, string input)
        {
            // Single throws if the name is missing or registered twice, so either case fails the
            // test.
            var method = new PluginManifest().GetPluginMethods().Single(m => m.Name == name);
            var args = new[] { new PluginMethodParameter(input), new PluginMethodParameter("stale") };
            method.Execute(args);
            return args[1].strValue;
        }

        [Fact]
        public void ManifestRegistersFixHTMLThenTranslateDate()
        {
            var names = new PluginManifest().GetPluginMethods().Select(m => m.Name);
            // The sequences are compared element by element, so the registration order matters as
            // well as the names.
            Assert.Equal(new[] { "FixHTML", "TranslateDate" }, names);
        }

        /// <summary>
        /// Rows that expect an empty string cover input that no rule fits, such as text whose font
        /// tags are already closed.
        /// </summary>
        [Theory]
        [InlineData("<font color='#FFCCE7'[Rin] hi", "<font color='#FFCCE7'>[Rin] hi")]
        [InlineData("<font weight=500>bold", "<font weight=500</font>bold")]
        [InlineData("<font color='red'>a/font> <font color='blue'>b</font>", "<font color='red'>a</font> <font color='blue'>b</font>")]
        [InlineData("<font color='red'>a</font> b", "")]
        [InlineData("", "")]
        public void FixHTMLAppliesTheFirstRuleThatFits(string input, string expected)
        {
            Assert.Equal(expected, Call("FixHTML", input));
        }

        /// <summary>
        /// The third row differs from a matching date only by a full-width digit, and it gives an
        /// empty result.
        /// </summary>
        [Theory]
        [InlineData("3年目 春の月 2日：a 3年目 春の月 2日：", "Year 3, Spring 2nd: a Year 3, Spring 2nd: ")]
        [InlineData("1年目 祭の月 21日：b", "Year 1, 祭の月 21st: b")]
        [InlineData("3年目 春の月 ２日：朝", "")]
        [InlineData("no date here", "")]
        [InlineData("", "")]
        public void TranslateDateRewritesTheDate(string input, string expected)
        {
            Assert.Equal(expected, Call("TranslateDate", input));
        }

        /// <summary>
        /// The row for 0 expects no suffix, and 11 to 13 take "th" even though they end in 1, 2 and
        /// 3.
        /// </summary>
        [Theory]
        [InlineData(0, "0")]
        [InlineData(1, "1st")]
        [InlineData(2, "2nd")]
        [InlineData(3, "3rd")]
        [InlineData(4, "4th")]
        [InlineData(11, "11th")]
        [InlineData(12, "12th")]
        [InlineData(13, "13th")]
        public void AddOrdinalGivesTheSuffix(int num, string expected)
        {
            Assert.Equal(expected, Fixes.TranslateDates.AddOrdinal(num));
        }
    }
}
