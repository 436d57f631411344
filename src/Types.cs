/*
 * Declares the in-app product record (price, id and name), an OS enum with only Android, and the
 * game's language enum, numbered from English at 0.
 */
namespace GameDefine
{
    // 인앱 상품
    public class iProduct
    {
        public float cost;
        public string idnr;
        public string name;
    }

    public enum eTYPE_OS
    {
        ANDROID,
    }

    // 순서대로 비교한다 (read_option)
    public enum eLanguage
    {
        English = 0,
        Korean,
        Japanese,
        Chinese,
        ChineseSimplified,
        French,
        German,
        Portuguese,
    }
}
