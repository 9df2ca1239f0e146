// Stand-in for the Unity engine (UnityEngine): Debug logging into EngineHost.Log (and the console).
using System;
using System.Diagnostics;
using System.Reflection;

namespace UnityEngine;

public static class Debug
{
    static void Write(string line)
    {
        EngineHost.Log.Add(line);
        if (EngineHost.EchoLog) Console.WriteLine(line);
    }

    public static void Log(object message) => Write(message?.ToString() ?? "Null");
    public static void LogError(object message) => Write("ERROR: " + (message?.ToString() ?? "Null"));
    public static void LogException(Exception exception) => LogException(exception, null);
    /// <summary>
    /// Unity logs the whole stack trace with an exception, but this stub writes a single line that
    /// names only the first frame outside the System and UnityEngine namespaces.
    /// </summary>
    public static void LogException(Exception exception, Object context)
    {
        while (exception is TargetInvocationException && exception.InnerException != null) exception = exception.InnerException;
        string frame = "";
        foreach (var f in new StackTrace(exception, false).GetFrames())
        {
            Type t = f.GetMethod()?.DeclaringType;
            if (t == null || (t.Namespace ?? "").StartsWith("System") || t.Namespace == "UnityEngine") continue;
            string name = f.GetMethod().Name;
            if (t.Name.StartsWith("<") && t.DeclaringType != null) { name = t.Name.Substring(1, Math.Max(0, t.Name.IndexOf('>') - 1)); t = t.DeclaringType; }
            frame = $" (at {t.FullName}.{name})";
            break;
        }
        Write($"EXCEPTION: {exception.GetType().Name}: {exception.Message}{frame}");
    }
}
