/*
 * Adds string extension methods that URL-encode and URL-decode through HttpUtility.
 */
using System.Web;

namespace helloWorld
{
    public static class Extensions
    {
        public static string UrlEncode(this string value)
        {
            return HttpUtility.UrlEncode(value);
        }

        public static string UrlDecode(this string value)
        {
            return HttpUtility.UrlDecode(value);
        }
    }
}
