using System;
using System.Text;

namespace de.prilavia.low.crypt.AraCrypt
{
  /// <summary>
  /// Symmetric encryption of short texts: the same transformation encrypts and decrypts.
  /// </summary>
  public class Crypt
  {
    /// <summary>
    /// Combines every character of <paramref name="data"/> with the key stream of <paramref name="key"/>.
    /// </summary>
    public string BinaryTransform(string key, string data) {
      if (string.IsNullOrEmpty(data)) {
        return string.Empty;
      }
      StringBuilder result = new StringBuilder(data.Length);
      // The key stream never depends on the data, so a second pass with the same key restores the
      // text. An empty key throws DivideByZeroException at i % key.Length.
      int state = key.Length;
      for (int i = 0; i < data.Length; i++) {
        // The state stays within 16 bits. Example: key "A" (65) gives a first state of (1 * 31 +
        // 65) & 0xFFFF = 96.
        state = (state * 31 + key[i % key.Length]) & 0xFFFF;
        result.Append((char)(data[i] ^ state));
      }
      return result.ToString();
    }

    /// <summary>
    /// The characters written as four hex digits each by <see cref="BinToHex"/>.
    /// </summary>
    public string HexToBin(string hex) {
      StringBuilder result = new StringBuilder();
      // Digits left over beyond a multiple of four are ignored. A non-hex group throws
      // FormatException.
      for (int i = 0; i + 4 <= hex.Length; i += 4) {
        result.Append((char)Convert.ToInt32(hex.Substring(i, 4), 16));
      }
      return result.ToString();
    }

    public string BinToHex(string bin) {
      StringBuilder result = new StringBuilder(bin.Length * 4);
      foreach (char c in bin) {
        // Every char fits in four uppercase digits, so 'A' becomes "0041".
        result.Append(((int)c).ToString("X4"));
      }
      return result.ToString();
    }
  }
}
