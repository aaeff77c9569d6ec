/*
 * Returns an empty string for null; otherwise trims the text and HTML-encodes it, so " <b>"
 * becomes "&lt;b&gt;".
 */
using System.Web;

namespace ProjectManageApp.Utility
{
    public static class RequestHelper
    {
        public static string GetInputString(string text)
        {
            return text == null ? string.Empty : HttpUtility.HtmlEncode(text.Trim());
        }
    }
}
