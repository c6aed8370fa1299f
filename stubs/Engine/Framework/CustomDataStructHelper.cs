// Stand-in for xlua-framework's CustomDataStruct.Helper: the start-up hook of its pooled data structures.
namespace CustomDataStruct
{
    public static class Helper
    {
        public static bool IsStarted { get; private set; }

        // The pools here fill on demand, so starting up only marks them ready.
        public static void Startup()
        {
            IsStarted = true;
        }
    }
}
