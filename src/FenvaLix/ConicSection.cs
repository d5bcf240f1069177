/*
 * Declares an empty public class with no fields, methods or behavior.
 */
namespace FenvaLix
{
    public class ConicSection
    {
    }
}
