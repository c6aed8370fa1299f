// Stand-in for UnityEngine.GUIUtility: the clipboard, held by this process.
namespace UnityEngine
{
    public static class GUIUtility
    {
        // The clipboard of this process.
        public static string systemCopyBuffer { get; set; } = "";
    }
}
