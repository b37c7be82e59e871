/*
 * An empty class with no members; it holds nothing to run.
 */
namespace EvvaBex
{
    internal class Program
    {
    }
}
