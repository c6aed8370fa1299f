// Stand-in for the xlua-framework GameUtility: file helpers that report failure instead of throwing.
using System;
using System.IO;
using UnityEngine;

public static class GameUtility
{
    public static string SafeReadAllText(string inFile)
    {
        try
        {
            return File.Exists(inFile) ? File.ReadAllText(inFile) : null;
        }
        catch (Exception e)
        {
            Debug.LogError("SafeReadAllText failed! path = " + inFile + " with err = " + e.Message);
            return null;
        }
    }

    public static bool SafeWriteAllText(string outFile, string text)
    {
        try
        {
            Directory.CreateDirectory(Path.GetDirectoryName(outFile));
            File.WriteAllText(outFile, text);
            return true;
        }
        catch (Exception e)
        {
            Debug.LogError("SafeWriteAllText failed! path = " + outFile + " with err = " + e.Message);
            return false;
        }
    }

    public static bool SafeWriteAllBytes(string outFile, byte[] outBytes)
    {
        try
        {
            Directory.CreateDirectory(Path.GetDirectoryName(outFile));
            File.WriteAllBytes(outFile, outBytes);
            return true;
        }
        catch (Exception e)
        {
            Debug.LogError("SafeWriteAllBytes failed! path = " + outFile + " with err = " + e.Message);
            return false;
        }
    }

    public static bool SafeDeleteDir(string folderPath)
    {
        try
        {
            if (Directory.Exists(folderPath))
            {
                Directory.Delete(folderPath, true);
            }
            return true;
        }
        catch (Exception e)
        {
            Debug.LogError("SafeDeleteDir failed! path = " + folderPath + " with err = " + e.Message);
            return false;
        }
    }
}
