/*
 * Converts AdhocResourceType values to and from the names "text" and "binary". ToStr and Parse use
 * the same two strings, so a value written by one reads back through the other.
 */
namespace Dorlalix.P5.Adhoc.Kernel.Impl
{
    public static class P5AdhocResourceType
    {
        public static string ToStr(AdhocResourceType resourceType)
        {
            switch (resourceType)
            {
                case AdhocResourceType.astText:
                    return "text";
                case AdhocResourceType.astBinary:
                    return "binary";
                default:
                    AdhocError.Throw("Incorrect resource type:", resourceType);
                    return null;
            }
        }

        public static AdhocResourceType Parse(string str)
        {
            // Matching is exact and case-sensitive, so "Text" falls through to the error.
            switch (str)
            {
                case "text":
                    return AdhocResourceType.astText;
                case "binary":
                    return AdhocResourceType.astBinary;
            }

            AdhocError.Throw("Incorrect resource type:", str);
            return AdhocResourceType.astBinary;
        }
    }
}
