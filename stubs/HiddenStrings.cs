// Stand-in for the code's hidden-string runtime (the string tables that the original build
// decoded at run time). It decodes nothing and holds no text: every accessor returns the id it
// is given, as text, so that Get(1322) returns "1322".

namespace EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP
{
    public static class FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA
    {
        public static string HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG(int id) { return id.ToString(System.Globalization.CultureInfo.InvariantCulture); }
    }
}

namespace SeismicLog
{
    /// <summary>Hidden-string stand-in: returns the id as text.</summary>
    public sealed class StringPool
    {
        public static readonly StringPool Instance = new StringPool();
        public string Get(int id) { return EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG(id); }
    }

    /// <summary>Hidden-string stand-in: returns the id as text.</summary>
    public static class StringTable
    {
        public static readonly StringPool Default = StringPool.Instance;
        public static string Get(int id) { return StringPool.Instance.Get(id); }
    }

    /// <summary>Hidden-string stand-in: returns the id as text.</summary>
    public static class EncodedStrings
    {
        public static readonly StringPool Store = StringPool.Instance;
        public static readonly StringPool Default = StringPool.Instance;
        public static string Get(int id) { return StringPool.Instance.Get(id); }
    }

    /// <summary>Hidden-string stand-in: returns the id as text.</summary>
    public static class EncryptedStrings
    {
        public static readonly StringPool Default = StringPool.Instance;
    }

    /// <summary>Hidden-string stand-in: returns the id as text.</summary>
    public static class StringStore
    {
        public static readonly StringPool Strings = StringPool.Instance;
    }
}

namespace SeismicLog.Runtime
{
    /// <summary>Hidden-string stand-in: returns the id as text.</summary>
    public static class Strings
    {
        public static string Get(int id) { return SeismicLog.StringPool.Instance.Get(id); }
    }
}

namespace SeismicLog.Protection
{
    /// <summary>Hidden-string stand-in: returns the id as text.</summary>
    public static class StringTable
    {
        public static string Get(int id) { return SeismicLog.StringPool.Instance.Get(id); }
    }
}

namespace Fennoro
{
    /// <summary>Hidden-string stand-in: returns the id as text.</summary>
    public static class StringTable
    {
        public static string Get(int id) { return SeismicLog.StringPool.Instance.Get(id); }
    }

    /// <summary>Hidden-string stand-in: returns the id as text.</summary>
    public static class EncodedStrings
    {
        public static string Get(int id) { return SeismicLog.StringPool.Instance.Get(id); }
    }
}

namespace SeismicData
{
    /// <summary>Hidden-string stand-in: returns the id as text.</summary>
    public static class EncodedStrings
    {
        public static readonly SeismicLog.StringPool Store = SeismicLog.StringPool.Instance;
    }
}

namespace SeismicLog.Resources
{
    /// <summary>Hidden-string stand-in: returns the id as text.</summary>
    public static class StringTable
    {
        public static string Get(int id) { return SeismicLog.StringPool.Instance.Get(id); }
    }
}
