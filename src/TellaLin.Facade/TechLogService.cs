/*
 * Turns method calls, field values, messages and exceptions into one line each, stamped with the
 * local time to the millisecond, a level word and the full name of the given type, and appends the
 * line to a log file in the folder of the assembly holding this class. Every public method builds
 * its text and hands it to Write, which does the append.
 */
using System;
using System.IO;
using System.Text;
using TellaLin.Interfaces;

namespace TellaLin.Facade
{
  /// <summary>
  /// Writes the technical log as lines to TellaLin.log beside the program.
  /// </summary>
  public class TechLogService : ITechLogService
  {
    public void LogMethodInvocation(Type type, string method, params object[] args) {
      StringBuilder text = new StringBuilder(method).Append("(");
      if (args != null) {
        for (int i = 0; i < args.Length; i++) {
          // A null argument prints as "null" and any other through its ToString, so ("Load", 3,
          // null) gives "Load(3, null)".
          text.Append(i > 0 ? ", " : "").Append(args[i] ?? "null");
        }
      }
      Write("CALL", type, text.Append(")").ToString());
    }

    public void LogFieldContent(Type type, string field, object value) {
      Write("FIELD", type, field + " = " + (value ?? "null"));
    }

    public void LogInformation(Type type, string message) {
      Write("INFO", type, message);
    }

    public void LogWarning(Type type, string message) {
      Write("WARN", type, message);
    }

    public void LogException(Type type, Exception e) {
      Write("ERROR", type, e.ToString());
    }

    /// <summary>
    /// The path of the log file.
    /// </summary>
    public string LogFile {
      get { return Path.Combine(Path.GetDirectoryName(GetType().Assembly.Location), "TellaLin.log"); }
    }

    private void Write(string level, Type type, string message) {
      string line = string.Format("{0:yyyy-MM-dd HH:mm:ss.fff} {1} {2}: {3}{4}", DateTime.Now, level,
                                  type == null ? "-" : type.FullName, message, Environment.NewLine);
      // Appends made through the same instance wait for each other, so their lines don't
      // interleave.
      lock (this) {
        File.AppendAllText(LogFile, line);
      }
    }
  }
}
