/*
 * Holds an app's name, an index starting at one, and full path.
 */
namespace VelsaLin
{
    public class AutoConfigApp
    {
        public string name = "";
        public int index = 1;
        public string fullPath = "";
    }
}
