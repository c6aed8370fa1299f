// Stand-in for UnityEngine.Assertions.
namespace UnityEngine.Assertions
{
    public static class Assert
    {
        /// <summary>
        /// Throws System.Exception, not Unity's AssertionException.
        /// </summary>
        public static void IsTrue(bool condition, string message = null) { if (!condition) throw new System.Exception(message ?? "Assertion failed"); }
    }
}
