// Example of the log library: it appends to hrcommon\hr.log in the program folder when that file exists.
using System;
using System.IO;
using UFIDA.U8.HR.COMMON.Log;

class Program
{
    static void Main()
    {
        string file = AppDomain.CurrentDomain.BaseDirectory + "hrcommon\\hr.log";
        // Log only appends to an existing hr.log, so an empty one is created first.
        Directory.CreateDirectory(Path.GetDirectoryName(file));
        if (!File.Exists(file))
            File.WriteAllText(file, "");
        Work();
        Console.Write(File.ReadAllText(file));
    }

    // Each entry names the method that called the one that wrote it
    static void Work()
    {
        Log.WriteLog("示例：一条日志");
        // This entry names Main; the one above names Work.
        Log.WriteLog(new string[] { "第一行", "第二行" });
    }
}
