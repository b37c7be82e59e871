/*
 * Holds a parameterless void delegate type for use elsewhere.
 */
namespace BLL.Utilities
{
    public class Threading
    {
        public delegate void VoidDelegate();
    }
}
