// Stand-in for the maker's value helpers (BrariVan.Utility.Common).
namespace BrariVan.Utility.Common
{
    public static class ValueUtility
    {
        public static bool IsEmptyOrNullString(string value)
        {
            return string.IsNullOrEmpty(value);
        }

        public static bool IsNotEmptyOrNullString(string value)
        {
            return !string.IsNullOrEmpty(value);
        }
    }
}
