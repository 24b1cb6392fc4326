/*
 * Appends timestamped debug entries to an existing log file, recording the calling method before
 * the messages. Static WriteLog takes a shared lock, builds a Log for one write and disposes it;
 * if the file does not exist, nothing is written.
 */
using System;
using System.IO;
using System.Diagnostics;

namespace UFIDA.U8.HR.COMMON.Log
{
    public class Log:IDisposable
    {
        private static readonly object _lock = new object();
        private string _writelogfile;
        private StreamWriter _writer;
   
        public Log()
            : this(AppDomain.CurrentDomain.BaseDirectory + "hrcommon\\hr.log")
        {
        }

        public Log(string path)
        {
            ConfigWriter(path);
        }

        private void ConfigWriter(string path)
        {
            // The file must already exist; otherwise _writer stays null and PrintDebugLog returns
            // early.
            if (File.Exists(path))
                _writelogfile = path;
            else
                _writelogfile = "";
            if (!string.IsNullOrEmpty(_writelogfile))
            {
                _writer = new StreamWriter(_writelogfile, true); //打开文件用于写入
            }
        }
        private void PrintDebugLog(string[] strs)
        {

            if (_writer == null)
                return;
            _writer.WriteLine(DateTime.Now+" "+DateTime.Now.Millisecond.ToString()+"\n");
            // Skipping two frames puts frame 1 at the caller of WriteLog(string); a direct
            // WriteLog(string[]) call records its caller's caller.
            StackTrace trace = new StackTrace(2, true);
            StackFrame frame = trace.GetFrame(1);
            _writer.WriteLine(frame.GetMethod().MethodHandle.Value.ToString()+" "+frame.GetFileName() + " " + frame.GetMethod().ReflectedType.Name + " " + frame.GetMethod().Name+"\n");
            foreach (string str in strs)
                _writer.WriteLine(str+"\n\n");
            // Closing flushes the entry; the following Dispose then acts on a closed writer.
            _writer.Close();
        }

        public static void WriteLog(string[] strs)
        {
            // The static lock serialises in-process appends to the single file.
            lock (_lock)
                using (Log writer = new Log())
                    writer.PrintDebugLog(strs);
        }

        public static void WriteLog(string str)
        {
            WriteLog(new string[] { str });
        }
        

      

        #region IDisposable 成员

        public void Dispose()
        {
            if (_writer != null)
                _writer.Dispose();
        }

        #endregion

    }

}
