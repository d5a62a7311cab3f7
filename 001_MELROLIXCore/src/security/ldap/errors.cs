/*
 * Static exceptions and message strings, each shared process-wide.
 */
namespace MELROLIX.Core.security.ldap
{
    public struct errors
    {
        public static string exceptions;
        public static string message;
    }
}
