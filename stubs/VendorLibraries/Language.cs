// Stand-in for the maker's LordaNia library: the language that the user has selected.
using System.Globalization;

namespace LordaNia
{
    public class Language
    {
        public LanguageItem SelectedLanguage { get; set; }
    }

    public class LanguageItem
    {
        public CultureInfo CultureInfo { get; set; }
    }
}
