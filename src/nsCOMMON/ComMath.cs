/*
 * Holds a single-precision value of pi for shared math code.
 */
namespace nsCommon
{
    internal static class ComMath
    {
        public const float PI = 3.14159274f;
    }
}
