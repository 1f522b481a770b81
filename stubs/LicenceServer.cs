// Stands in for the publisher's licence server, which cannot be reached from here.
// It always refuses: no e-mail and password are ever accepted.
namespace VelsaLin
{
    public static class LicenceServer
    {
        public static bool Check(string email, string password)
        {
            return false;
        }
    }
}
