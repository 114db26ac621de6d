/*
 * Carries a display name in one public, mutable field.
 */
namespace TC.Poco
{
    public class Directory {
        public string DisplayName;
    }
}
