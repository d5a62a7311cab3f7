/*
 * host is static and shared; enableSSL, username and password are private to each instance.
 */
namespace MELROLIX.Core.mail
{
    public struct emailproperty
    {
        private static string host;
        private bool enableSSL;
        private string username;
        private string password;
    }
}
