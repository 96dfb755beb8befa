/*
 * Lists the names of normal user accounts through the Windows network management API. It first
 * asks for the domain controller of the given domain, then enumerates the accounts on that server,
 * or on this computer when no controller is found.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace PrilaVia.Utils
{
  /// <summary>
  /// The user accounts of Windows networks.
  /// </summary>
  public static class NetworkApi
  {
    /// <summary>
    /// A user account.
    /// </summary>
    public class UserInfo
    {
      public UserInfo(string username) {
        this.username = username;
      }

      public string Username {
        get { return username; }
      }

      private readonly string username;
    }

    private const int FILTER_NORMAL_ACCOUNT = 2;
    private const int MAX_PREFERRED_LENGTH = -1;

    [DllImport("netapi32.dll", CharSet = CharSet.Unicode)]
    private static extern int NetUserEnum(string serverName, int level, int filter, out IntPtr buffer, int preferredMaximumLength,
                                          out int entriesRead, out int totalEntries, ref int resumeHandle);

    [DllImport("netapi32.dll")]
    private static extern int NetApiBufferFree(IntPtr buffer);

    [DllImport("netapi32.dll", CharSet = CharSet.Unicode)]
    private static extern int NetGetDCName(string serverName, string domainName, out IntPtr buffer);

    /// <summary>
    /// The logon accounts of the domain, from its domain controller, or of this computer when it
    /// belongs to no domain (level 0 of NetUserEnum: the account names).
    /// </summary>
    public static IEnumerable<UserInfo> EnumerateWindowsLogons(string domainName) {
      IntPtr buffer;
      int read, total, resume = 0;
      string serverName = null;
      // Zero means success. The controller name is copied out before its buffer is freed, and any
      // failure leaves serverName null, which makes NetUserEnum query this computer.
      if (NetGetDCName(null, domainName, out buffer) == 0) {
        serverName = Marshal.PtrToStringUni(buffer);
        NetApiBufferFree(buffer);
      }
      // A preferred length of -1 asks for all entries in one buffer, so the resume handle is not
      // used again.
      int status = NetUserEnum(serverName, 0, FILTER_NORMAL_ACCOUNT, out buffer, MAX_PREFERRED_LENGTH, out read, out total, ref resume);
      if (status != 0) {
        throw new InvalidOperationException("The user accounts of " + domainName + " cannot be listed (error " + status + ").");
      }
      List<UserInfo> users = new List<UserInfo>();
      try {
        for (int i = 0; i < read; i++) {
          // At level 0 the buffer is an array of one-pointer entries, so entry i sits i pointers
          // in; for example, i = 2 is at byte 16 on 64-bit.
          users.Add(new UserInfo(Marshal.PtrToStringUni(Marshal.ReadIntPtr(buffer, i * IntPtr.Size))));
        }
      } finally {
        NetApiBufferFree(buffer);
      }
      return users;
    }
  }
}
