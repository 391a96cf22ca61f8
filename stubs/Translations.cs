// Stand-in for the code's table of translated user-interface words (SeismicLog.Localization).
// Like the hidden-string stand-ins it holds no text: each entry returns its own key, as text.

namespace SeismicLog.Localization
{
    public static class Translations
    {
        public static string Ok { get { return nameof(Ok); } }
        public static string Cancel { get { return nameof(Cancel); } }
        public static string DialogTitleSuffix { get { return nameof(DialogTitleSuffix); } }
    }
}
