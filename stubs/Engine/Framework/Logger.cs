// Stand-in for xlua-framework's Logger as the project extended it: log lines by kind to the console.
using System;

public class Logger
{
    public enum LogType
    {
        NetError,
        OtherError,
    }

    public static void LogIOS(string s)
    {
        Console.WriteLine(s);
    }

    public static void LogError(LogType type, bool report, string s)
    {
        Console.WriteLine("Error: [" + type + "] " + s);
    }
}
