/*
 * Matches whole strings against a wildcard pattern that is compiled once into an anchored regular
 * expression. In it '?' stands for one character, '*' for any run, and other characters match
 * literally.
 */
using System;
using System.Text.RegularExpressions;

namespace valviRel.Utilities
{
    public class WildcardPattern
    {
        private readonly string _expression;
        private readonly Regex _regex;

        public WildcardPattern(string pattern)
        {
            if (string.IsNullOrEmpty(pattern))
            {
                throw new ArgumentNullException("pattern");
            }
            // After Regex.Escape, a backslash before ? or * keeps that character literal, so the
            // pattern a\* matches only "a*" while a* matches "a" followed by anything.
            _expression =
                "^" +
                Regex.Escape(pattern)
                .Replace(@"\\\?", "??") // temp replace "\\?" with "??"
                .Replace(@"\?", ".")    // "\?" becomes "."
                .Replace("??", @"\?")   // "??" becomes "\?"
                .Replace(@"\\\*", "**") // temp replace "\\*" with "**"
                .Replace(@"\*", ".*")   // "\*" becomes ".*"
                .Replace("**", @"\*")   // "**" becomes "\*"
                + "$";
            _regex =
                new Regex(_expression, RegexOptions.Compiled);
        }

        public bool IsMatch(string value)
        {
            return _regex.IsMatch(value);
        }
    }


}
