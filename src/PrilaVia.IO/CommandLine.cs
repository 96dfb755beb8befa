using System.Collections.Generic;

namespace PrilaVia.IO
{
  /// <summary>
  /// The parameters a program was started with: "/name value", "-name value" or "/name" alone.
  /// </summary>
  public class CommandLine
  {
    private readonly Dictionary<string, string> parameters = new Dictionary<string, string>();

    public IDictionary<string, string> Parameters {
      get { return parameters; }
    }

    public void ParseParameters(string[] args) {
      parameters.Clear();
      for (int i = 0; i < args.Length; i++) {
        if (args[i].StartsWith("/") || args[i].StartsWith("-")) {
          // An argument starting with / or - is never taken as a value, so "-5" becomes a
          // parameter named "5".
          bool hasValue = i + 1 < args.Length && !args[i + 1].StartsWith("/") && !args[i + 1].StartsWith("-");
          // The prefix is dropped, so /x and -x share one key, and a repeated name keeps its last
          // value.
          parameters[args[i].Substring(1)] = hasValue ? args[++i] : "";
        }
      }
    }
  }
}
