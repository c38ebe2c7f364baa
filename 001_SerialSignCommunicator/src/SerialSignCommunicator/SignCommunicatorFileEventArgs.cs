/*
 * Event payloads. SignCommunicatorFileEventArgs carries the file path and the zero-based attempt
 * number; the percent-changed args carry the data a progress display needs.
 */
namespace SerialSignCommunicator
{
  
  using System;


  internal class SignCommunicatorFileEventArgs : EventArgs
  {
    public string FilePath;
    public int Attempt;
    public SignCommunicatorFileEventArgs(string filePath, int attempt)
    {
      FilePath = filePath;
      Attempt = attempt;
    }
  }

  internal class SignCommunicatorFileSendPercentChangedEventArgs : EventArgs
  {
    public long TotalSize;
    public long BytesSent;
    /// <summary>
    /// 0.0 during chunked writing; afterwards, the seconds waited for the sign. SignCommunicator
    /// passes 0.0 for TotalAdditionalSeconds in every call.
    /// </summary>
    public double ExtraSecondsPast;
    public double TotalAdditionalSeconds;

    public SignCommunicatorFileSendPercentChangedEventArgs(
          long totalSize,
          long bytesSent,
          double extraSecondsPast,
          double additionalSeconds)
    {
      TotalSize = totalSize;
      BytesSent = bytesSent;
      ExtraSecondsPast = extraSecondsPast;
      TotalAdditionalSeconds = additionalSeconds;
    }
  }
}
