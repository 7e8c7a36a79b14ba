/*
 * Builds a key from a letter and a one-based number: Create(2, 0) gives "C1", since 65 + 2 is
 * ASCII "C".
 */
using System.Text;

namespace Spirit.Core.Control
{
    public static class PageKey
    {
        public static string Create(int key, int index)
        {
            return new ASCIIEncoding().GetString(new[] { (byte)(65 + key) }) + (index + 1);
        }
    }
}
