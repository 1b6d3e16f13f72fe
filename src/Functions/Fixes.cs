/*
 * Two plugin methods, each reading its input text from args[0] and writing the result to args[1].
 * HTMLFix repairs one kind of broken font markup, trying three rules in turn. TranslateDates finds
 * the first Japanese year, season and day header in the text and rewrites it in English with an
 * ordinal day. Both clear args[1] first, so an empty output means the input was left unchanged.
 */
using System.IO;
using System.Text.RegularExpressions;

using MinorShift.Emuera.Runtime.Utils.PluginSystem;

namespace EmueraPluginExample.Functions
{
    public static partial class Fixes
    {
        public partial class HTMLFix : IPluginMethod
        {
            /// <summary>
            /// The lookbehind needs one character before "/font&gt;" that is neither '&lt;' nor a
            /// space, and keeps it out of the match; so "red/font&gt;" becomes "red&lt;/font&gt;".
            /// </summary>
            [GeneratedRegex(@"(?<=[^< ])/font>")]
            private static partial Regex FixRegex();

            public string Name { get => "FixHTML"; }
            public string Description { get => "Rudimentary ERB command execution from Sharp. This is to use only when direct API call at "
                    + "PluginManager is not implemented"; }

            public void Execute(PluginMethodParameter[] args)
            {
                PluginManager pluginManager = PluginManager.GetInstance();


                // Cleared before any early return, so the caller never reads a value left over
                // from an earlier call.
                args[1].strValue = "";
                string toFix = args[0].strValue;
                if (string.IsNullOrEmpty(toFix))
                    return;
                string unclosedFontTag = "<font color='#FFCCE7'[";
                // The rules are tried in order and only the first that fits is applied, so text
                // holding both the unclosed tag and "500>" gets only the tag fix.
                if (toFix.Contains(unclosedFontTag))
                    args[1].strValue = toFix.Replace(unclosedFontTag, "<font color='#FFCCE7'>[");
                else if (toFix.Contains("500>"))
                {
                    // Every "500>" in the text is replaced, e.g. "size 500>" becomes "size
                    // 500</font>".
                    args[1].strValue = toFix.Replace("500>", "500</font>");
                }
                else if (FixRegex().Match(toFix).Success)
                {
                    using StreamWriter w = new("a.txt", true);
                    // Appends a marker line and then the repaired text to a.txt in the working
                    // directory; the using declaration disposes the writer when the block ends.
                    w.WriteLine("fixed");
                    args[1].strValue = FixRegex().Replace(toFix, "</font>");
                    w.WriteLine(args[1].strValue);
                }
            }
        }
        public partial class TranslateDates : IPluginMethod
        {
            /// <summary>
            /// Zero and negative numbers come back without a suffix. Otherwise the last digit picks
            /// the suffix, but 11, 12 and 13 (checked with num % 100) fall through to "th": 21
            /// gives "21st", 112 gives "112th".
            /// </summary>
            public static string AddOrdinal(int num)
            {
                if (num <= 0)
                    return num.ToString();
                switch (num % 10)
                {
                    case 1:
                        if (num % 100 != 11)
                            return num + "st";
                        break;
                    case 2:
                        if (num % 100 != 12)
                            return num + "nd";
                        break;
                    case 3:
                        if (num % 100 != 13)
                            return num + "rd";
                        break;
                }
                return num + "th";
            }

            const string formatdate = "Year {0}, {1} {2}: ";

            /// <summary>
            /// Group 1 is the whole header, group 2 the year digits, group 3 the month word and
            /// group 4 a one- or two-digit day. For example "3年目 春の月 5日：" becomes "Year 3, Spring
            /// 5th: ".
            /// </summary>
            [GeneratedRegex(@"((\d+)年目 (\w+) ([0-9]{1,2})日：)")]
            private static partial Regex EntryDate();

            public string Name { get => "TranslateDate"; }
            public string Description { get => "Rudimentary ERB command execution from Sharp. This is to use only when direct API call at "
                    + "PluginManager is not implemented"; }

            public void Execute(PluginMethodParameter[] args)
            {
                args[1].strValue = "";
                string toFix = args[0].strValue!;
                if (string.IsNullOrEmpty(toFix))
                    return;
                var match = EntryDate().Match(toFix);
                // With no header in the text, args[1] stays empty.
                if (match is not { Success: true })
                    return;
                var month = match.Groups[3].Value;
                // Cannot fail, since group 4 holds one or two ASCII digits, which int.Parse reads.
                var day = int.Parse(match.Groups[4].Value);
                var year = match.Groups[2].Value;
                // Any month word other than the four seasons is kept as it is.
                month = month switch
                {
                    "春の月" => "Spring",
                    "夏の月" => "Summer",
                    "秋の月" => "Autumn",
                    "冬の月" => "Winter",
                    _ => month
                };
                var result = string.Format(formatdate, year, month, AddOrdinal(day));
                // string.Replace swaps every copy of the matched header text, not only the one the
                // regex found.
                args[1].strValue = toFix.Replace(match.Groups[1].Value, result);
            }
        }
    }
}
