// Stand-in for the xlua-framework BuildUtils: app version comparison.
using System;
using System.Linq;
using System.Text.RegularExpressions;

public static class BuildUtils
{
    // Versions compare number by number ("1.10.0" > "1.9.3"); true when the new one is higher.
    public static bool CheckIsNewVersion(string sourceVersion, string targetVersion)
    {
        long[] a = Numbers(sourceVersion), b = Numbers(targetVersion);
        for (int i = 0; i < Math.Max(a.Length, b.Length); i++)
        {
            long x = i < a.Length ? a[i] : 0, y = i < b.Length ? b[i] : 0;
            if (x != y)
            {
                return y > x;
            }
        }
        return false;
    }

    static long[] Numbers(string version)
    {
        return Regex.Matches(version ?? "", @"\d+").Select(m => long.Parse(m.Value)).ToArray();
    }
}
