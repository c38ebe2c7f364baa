/*
 * Drives a sign over a serial port. It opens the port and starts a background read thread that
 * turns incoming bytes into records and puts them on a shared ConcurrentQueue. Each operation
 * (connect, reset, clear memory, send schedule) then runs on its own worker thread. Each worker
 * writes records or file bytes to the port and polls the queue for the sign's reply, giving up
 * after m_ReceiveTimeOut. Results are reported only through the EventHandler properties, which are
 * invoked on those background threads. SendSchedule writes through the port and read thread that
 * Connect leaves open, while ResetTask and ClearMemoryTask close the port when they finish.
 */
namespace SerialSignCommunicator
{
  using System;
  using System.Collections.Concurrent;
  using System.IO;
  using System.IO.Ports;
  using System.Linq;
  using System.Threading;
  using System.Windows;

  internal class SignCommunicator
  {
    /// <summary>
    /// Milliseconds that WaitForSign always waits after a reply has arrived, before SendFile takes
    /// that reply off the queue.
    /// </summary>
    public static readonly int PreventSignSenilityTime = 5000;
    public static readonly int AverageResponseTime = 3000;
    /// <summary>
    /// Upper bound, in seconds, of the extra time reported in progress events after a file's bytes
    /// are written: (3000 + 5000) / 1000 = 8.0.
    /// </summary>
    public static readonly double ExtraSecondsPerFile = (AverageResponseTime + PreventSignSenilityTime) / 1000.0;
    //-----------------------------------------------------------------------------
    private readonly byte[] m_AutoBaudBytes = { 0x0F, 0x0F, 0x0F };
    //-----------------------------------------------------------------------------
    private readonly int m_AutobaudDelay = 3100;
    //-----------------------------------------------------------------------------
    private int m_FileSendAttempts;
    /// <summary>
    /// Created by OpenSerialPort and set to null by Close. Worker threads and the read thread use
    /// it at the same time.
    /// </summary>
    private SerialPort m_SerialPort;
    private int m_BaudRate;
    private string m_PortName;
    /// <summary>
    /// Set only by GetSignSize, from the actual width and height in a SizeNack reply.
    /// </summary>
    private Size m_ActualSignSize;
    private UInt32 m_Version;
    /// <summary>
    /// Optional logs. When non-null, the send writer gets progress lines and exception text, and
    /// the receive writer gets each received byte as hex plus each parsed record's ToString.
    /// </summary>
    private TextWriter m_SendDataTextWriter;
    private TextWriter m_ReceiveTextWriter;
    /// <summary>
    /// Milliseconds WaitForResponse waits for the queue to become non-empty before it throws.
    /// ResetTask and ClearMemoryTask raise it for the length of their run and restore it
    /// afterwards.
    /// </summary>
    private uint m_ReceiveTimeOut;
    private EventHandler m_Connected;
    private EventHandler m_ConnectionFailed;
    private EventHandler m_CommunicationsComplete;
    private EventHandler m_ScheduleSent;
    private EventHandler m_ScheduleSendFailed;
    private EventHandler m_BadCRCReceived;
    private EventHandler m_FileSendFailed;
    private EventHandler m_FileSent;
    private EventHandler m_FileSendingStarted;
    private EventHandler m_FileSendPercentChanged;
    private EventHandler m_ComPortFailure;
    private EventHandler m_SignOutOfMemory;
    private EventHandler m_DuplicateFile;
    private EventHandler m_MessageSizeError;
    private EventHandler m_ResponseTimeout;
    /// <summary>
    /// Filled only by ReadTask and drained by the worker threads. Records stay here until a worker
    /// dequeues them, so leftovers from one exchange can be taken as the reply to the next.
    /// </summary>
    private ConcurrentQueue<EMCRecord> m_ReceiveQueue;
    private Thread m_ReadThread;
    private Thread m_ConnectThread;
    private Thread m_SendScheduleThread;

    /// <summary>
    /// Total number of tries per file, counting the first. With the default of 3, attempts 0, 1 and
    /// 2 are made.
    /// </summary>
    public int FileSendAttempts
    {
      get { return m_FileSendAttempts; }
      set { m_FileSendAttempts = value; }
    }

    /// <summary>
    /// Read only when OpenSerialPort runs, so a new value takes effect at the next ConnectionTask.
    /// </summary>
    public int BaudRate
    {
      get
      {
        return m_BaudRate;
      }
      set
      {
        m_BaudRate = value;
      }
    }
    public string PortName
    {
      get
      {
        return m_PortName;
      }
      set
      {
        m_PortName = value;
      }
    }
    public Size ActualSignSize
    {
      get
      {
        return m_ActualSignSize;
      }
    }

    public UInt32 Version
    {
      get
      {
        return m_Version;
      }
    }

    public TextWriter SendDataTextWriter
    {
      get
      {
        return m_SendDataTextWriter;
      }
      set
      {
        m_SendDataTextWriter = value;
      }
    }
    public TextWriter ReceiveTextWriter
    {
      get
      {
        return m_ReceiveTextWriter;
      }
      set
      {
        m_ReceiveTextWriter = value;
      }
    }
    public uint ReceiveTimeOut
    {
      get
      {
        return m_ReceiveTimeOut;
      }
      set
      {
        m_ReceiveTimeOut = value;
      }
    }
    /// <summary>
    /// Each event property holds a plain delegate, so setting it replaces any earlier handler
    /// instead of adding one. Handlers run on the read or worker thread that raises them.
    /// </summary>
    public EventHandler Connected
    {
      get
      {
        return m_Connected;
      }
      set
      {
        m_Connected = value;
      }
    }
    public EventHandler ConnectionFailed
    {
      get
      {
        return m_ConnectionFailed;
      }
      set
      {
        m_ConnectionFailed = value;
      }
    }

    public EventHandler CommunicationsComplete
    {
      get
      {
        return m_CommunicationsComplete;
      }
      set
      {
        m_CommunicationsComplete = value;
      }
    }

    public EventHandler ScheduleSent
    {
      get
      {
        return m_ScheduleSent;
      }
      set
      {
        m_ScheduleSent = value;
      }
    }
    public EventHandler ScheduleSendFailed
    {
      get
      {
        return m_ScheduleSendFailed;
      }
      set
      {
        m_ScheduleSendFailed = value;
      }
    }
    public EventHandler BadCRCReceived
    {
      get
      {
        return m_BadCRCReceived;
      }
      set
      {
        m_BadCRCReceived = value;
      }
    }

    public EventHandler FileSendFailed
    {
      get
      {
        return m_FileSendFailed;
      }
      set
      {
        m_FileSendFailed = value;
      }
    }
    public EventHandler FileSent
    {
      get
      {
        return m_FileSent;
      }
      set
      {
        m_FileSent = value;
      }
    }

    public EventHandler FileSendingStarted
    {
      get
      {
        return m_FileSendingStarted;
      }
      set
      {
        m_FileSendingStarted = value;
      }
    }
    public EventHandler FileSendPercentChanged
    {
      get
      {
        return m_FileSendPercentChanged;
      }
      set
      {
        m_FileSendPercentChanged = value;
      }
    }

    public EventHandler ComPortFailure
    {
      get
      {
        return m_ComPortFailure;
      }
      set
      {
        m_ComPortFailure = value;
      }
    }

    public EventHandler SignOutOfMemory
    {
      get
      {
        return m_SignOutOfMemory;
      }
      set
      {
        m_SignOutOfMemory = value;
      }
    }

    public EventHandler DuplicateFile
    {
      get
      {
        return m_DuplicateFile;
      }
      set
      {
        m_DuplicateFile = value;
      }
    }

    public EventHandler MessageSizeError
    {
      get
      {
        return m_MessageSizeError;
      }
      set
      {
        m_MessageSizeError = value;
      }
    }

    public EventHandler ResponseTimeout
    {
      get
      {
        return m_ResponseTimeout;
      }
      set
      {
        m_ResponseTimeout = value;
      }
    }
    
    /// <summary>
    /// Defaults are 115200 baud, a 3500 ms receive timeout and 3 file send attempts.
    /// </summary>
    public SignCommunicator()
    {
      m_PortName = "";
      m_BaudRate = 115200;
      m_SendDataTextWriter = null;
      m_ReceiveTextWriter = null;

      m_Connected = null;
      m_ScheduleSent = null;
      m_ReceiveQueue = new ConcurrentQueue<EMCRecord>();
      m_ReceiveTimeOut = 3500;
      m_ReadThread = null;
      m_BadCRCReceived = null;
      m_ScheduleSendFailed = null;
      m_Version = 0;
      m_FileSendingStarted = null;
      m_FileSendAttempts = 3;
      m_ConnectThread = null;
      m_SendScheduleThread = null;
      m_DuplicateFile = null;
      m_ResponseTimeout = null;
      m_CommunicationsComplete = null;
    }
    

    
    private void DebugWriteByte(byte[] bytes, int index)
    {
    }

    private void DebugWrite(byte[] bytes, int count)
    {
    }

    /// <summary>
    /// Writes the byte as two hex digits and starts a new line before every index divisible by 4.
    /// Indexes 0..5 give "\nAABBCCDD\nEEFF". The index is the position in the current buffer, so
    /// grouping restarts for every buffer.
    /// </summary>
    private void WriteByteToTextWriter(TextWriter writer, byte[]bytes, int index)
    {
      if (index%4 == 0)
      {
        writer.Write("\n");
      }
      writer.Write(bytes[index].ToString("X2"));
    }

    /// <summary>
    /// Does nothing when writer is null.
    /// </summary>
    private void WriteToTextWriter(TextWriter writer, byte[] bytes, int count)
    {
      if (writer != null)
      {
        for (int iIndex = 0; iIndex < count; iIndex++)
        {
          WriteByteToTextWriter(writer, bytes, iIndex);
        }
      }
    }
    /// <summary>
    /// Blocks until the whole buffer is filled, checking for available bytes every 50 ms. It has no
    /// timeout of its own, so it returns only when full or when the port or a thread abort throws.
    /// </summary>
    private void ReadBytes(byte[] bytes)
    {
      int iIndex = 0;

      while (iIndex < bytes.Count())
      {
        while(m_SerialPort.BytesToRead == 0)
          Thread.Sleep(50);

        bytes[iIndex] = (byte)m_SerialPort.ReadByte();
        DebugWriteByte(bytes, iIndex);
        if (m_ReceiveTextWriter != null)
        {
          WriteByteToTextWriter(m_ReceiveTextWriter, bytes, iIndex);
        }
        iIndex++;
      }
    }

    /// <summary>
    /// Reads a record in three blocking steps: pre-header, post-header, then data, with each size
    /// taken from what was parsed before it. It checks the name and data lengths against their
    /// maximums and verifies the CRC over all received bytes. Only then does
    /// EMCReceiveRecordFactory build the typed record and parse its data. A length or CRC problem
    /// throws EMCRecordInvalidCRCReceived, which ReadTask turns into a BadCRCReceived event.
    /// </summary>
    private EMCRecord ReadNextRecord()
    {
      EMCRecord record = new HeaderRecord();
      byte[] preHeaderBytes = new byte[record.PreHeaderSize];

      ReadBytes(preHeaderBytes);
      record.ReadPreheader(preHeaderBytes);

      byte[] postHeaderBytes = new byte[record.PostHeaderSize];
      ReadBytes(postHeaderBytes);

      if( record.NameLength <= EMCRecord.MaxNameLength )
      {
        record.ReadPostHeader(postHeaderBytes);
      }
      else
      {
        throw new EMCRecordInvalidCRCReceived("Invalid NameLength");
      }

      byte[] dataBytes;

      // Bounds the data length before allocating, so a corrupt length cannot cause a huge buffer
      // or a read that never finishes.
      if (record.DataLength <= EMCRecord.MaxDataLength)
      {
        dataBytes = new byte[record.DataLength];
        ReadBytes(dataBytes);
      }
      else
      {
        throw new EMCRecordInvalidCRCReceived("Invalid DataLength");
      }


      // The CRC covers pre-header, post-header and data joined in received order, so the three
      // buffers are copied back to back into one array.
      int iSize = preHeaderBytes.Count() + postHeaderBytes.Count() + dataBytes.Count();
      byte[] bytes = new byte[iSize];
 
      preHeaderBytes.CopyTo(bytes, 0);
      postHeaderBytes.CopyTo(bytes, preHeaderBytes.Count());
      dataBytes.CopyTo(bytes, preHeaderBytes.Count() + postHeaderBytes.Count());

      UInt32 iCrc = record.GetCRC(bytes);

      if (record.m_CRC != iCrc)
      {
        record = null;
        throw new EMCRecordInvalidCRCReceived("Received Bad CRC");        
      }
      // The header parsed above is handed to the factory, which picks the record subclass; only
      // that subclass parses the data bytes.
      HeaderRecord headerRecord = record as HeaderRecord;

      record = EMCReceiveRecordFactory.GetRecord(headerRecord);
      record.ReadData(dataBytes);
      return record;
    }

    /// <summary>
    /// For a FileNotFoundException it shows a modal error box on the calling thread and returns
    /// true. For any other exception it shows nothing and returns false.
    /// </summary>
    bool HandleFileNotFoundException(Exception exception)
    {
      bool handled = false;

      if (exception is FileNotFoundException)
      {
        string message = exception.Message;
        handled = true;
        message += "\n\n Please try re-opening the message in SolviTra and exporting it to the scheduler before sending";
        MessageBox.Show(message, "Fatal Error", MessageBoxButton.OK, MessageBoxImage.Error);
      }

      return handled;
    }

    /// <summary>
    /// Loops until the thread is aborted or an unexpected exception escapes. Unknown record types
    /// are logged and dropped. Length or CRC failures raise BadCRCReceived and are dropped. Every
    /// good record is enqueued. After the loop ends, nothing more reaches m_ReceiveQueue until
    /// StartReadThread runs again.
    /// </summary>
    private void ReadTask()
    {
      EMCRecord record = null;

      try
      {
        while (true)
        {
          try
          {
            try
            {
              record = ReadNextRecord();

              if (m_ReceiveTextWriter != null)
              {
                m_ReceiveTextWriter.Write("\n");
                m_ReceiveTextWriter.Write(record.ToString());
                m_ReceiveTextWriter.Write("\n");
              }
            }
            catch (ReceiveRecordInvalidException)
            {
              if (m_ReceiveTextWriter != null)
              {
                m_ReceiveTextWriter.Write("Unknown Record type received\n");
              }
              record = null;
            }
          }
          catch (EMCRecordInvalidCRCReceived)
          {
            if (m_BadCRCReceived != null)
            {
              m_BadCRCReceived(this, new EventArgs());
            }
            record = null;
          }
          if (record != null)
          {
            m_ReceiveQueue.Enqueue(record);
          }
        }
      }
      catch (ThreadAbortException )
      {
        // Cancels the pending abort so the thread ends quietly at the end of this method.
        Thread.ResetAbort();
      }
      catch(Exception exception)
      {
        HandleFileNotFoundException(exception);
      }
    }

    /// <summary>
    /// Overwrites m_ReadThread without stopping an earlier thread. Callers abort the old one first,
    /// either directly in SendFile or through Close in ConnectionTask.
    /// </summary>
    private void StartReadThread()
    {    
      m_ReadThread = new Thread(ReadTask);
      m_ReadThread.SetApartmentState(ApartmentState.STA);
      m_ReadThread.Name = "Read Thread";
      m_ReadThread.Start();
    }

    private void WriteBytes(byte[] bytes, int count)
    {      
      m_SerialPort.Write(bytes, 0, count);
    }

    /// <summary>
    /// Writes the m_AutoBaudBytes sequence, then blocks for 3100 ms before anything else can be
    /// sent.
    /// </summary>
    private void SendAutoBaud()
    {
      WriteBytes(m_AutoBaudBytes, m_AutoBaudBytes.Count());
      Thread.Sleep(m_AutobaudDelay);
    }

    /// <summary>
    /// Write failures are passed to HandleComPortError and rethrown, so the caller's retry or
    /// failure handling still runs.
    /// </summary>
    void SendRecord(EMCRecord record)
    {
      byte[] bytes = record.GetBytes();
      
      try
      {
        WriteBytes(bytes, bytes.Count());
      }
      catch (Exception exception)
      {
        HandleComPortError(exception);
        throw exception;
      }
    }
    /// <summary>
    /// Opens the port at 8 data bits, no parity, one stop bit and no handshake, with a 5 s write
    /// timeout. It uses m_PortName and m_BaudRate as they are at this moment. An Open failure
    /// propagates to the caller.
    /// </summary>
    private void OpenSerialPort()
    {
      m_SerialPort = new SerialPort();
      m_SerialPort.PortName = m_PortName;
      m_SerialPort.BaudRate = m_BaudRate;
      
      m_SerialPort.Parity = System.IO.Ports.Parity.None;
      m_SerialPort.DataBits = 8;
      m_SerialPort.StopBits = System.IO.Ports.StopBits.One;
      m_SerialPort.Handshake = System.IO.Ports.Handshake.None;
      m_SerialPort.WriteTimeout = 5000;
      m_SerialPort.Open();
    } 

    /// <summary>
    /// Sends an empty message and waits for any reply. It then sleeps the full receive timeout and
    /// spins until a record can be dequeued. Only a SizeNack reply is accepted; its actual width
    /// and height become m_ActualSignSize, and any other record type is treated as a timeout.
    /// </summary>
    private void GetSignSize()
    {
      EmptyMessageRecord recordToSend = new EmptyMessageRecord();       
      SendRecord(recordToSend);      
      WaitForResponse(false, 0);

      Thread.Sleep((int)m_ReceiveTimeOut);

      EMCRecord record;

      while (!m_ReceiveQueue.TryDequeue(out record))
      {        
      }
      
      
      
      if (record is SizeNackRecord)
      {
        SizeNackRecord sizeNackRecord = record as SizeNackRecord;
        m_ActualSignSize = new Size(sizeNackRecord.ActualWidth, sizeNackRecord.ActualHeight);
      }
      else
      {
        throw new SignCommunicationTimeOutException();
      }

    }

    /// <summary>
    /// Always runs for the full PreventSignSenilityTime, polling every 10 ms. Progress events
    /// report all bytes sent and 3 + min(elapsed, 5) seconds; after 2.5 s that is 5.5, and it tops
    /// out at 8.0, matching ExtraSecondsPerFile.
    /// </summary>
    private void WaitForSign(long fileSize)
    {
      DateTime start = DateTime.Now;
      TimeSpan pastTime = new TimeSpan();

      double extraSecondsPast = AverageResponseTime / 1000.0;
      double additionSeconds = PreventSignSenilityTime/1000.0;
      
      do
      {
        Thread.Sleep(10);
        pastTime = DateTime.Now - start;
        if (m_FileSendPercentChanged != null)
        {          
          double timePast = Math.Min(pastTime.TotalSeconds, additionSeconds);
          timePast += extraSecondsPast;
          m_FileSendPercentChanged(this, new SignCommunicatorFileSendPercentChangedEventArgs(fileSize, fileSize, timePast, 0.0));
        }
      } while (pastTime.TotalMilliseconds < PreventSignSenilityTime);
    }
    
    /// <summary>
    /// Returns as soon as any record is queued, without dequeuing it. If the queue is already
    /// non-empty it returns at once with no events. Otherwise it throws
    /// SignCommunicationTimeOutException once more than m_ReceiveTimeOut ms have passed, and
    /// reports elapsed seconds clamped to 0..8.
    /// </summary>
    private void WaitForResponse(bool sendEvents, long fileSize)
    {
      DateTime start = DateTime.Now;

      while (m_ReceiveQueue.IsEmpty)
      {
        Thread.Sleep(10);
        TimeSpan pastTime = DateTime.Now - start;
        if (pastTime.TotalMilliseconds > m_ReceiveTimeOut)
        {
          throw new SignCommunicationTimeOutException();
        }
        if ( sendEvents && m_FileSendPercentChanged != null)
        {
          double timePast = Math.Max(0.0, Math.Min(pastTime.TotalSeconds, ExtraSecondsPerFile));
          m_FileSendPercentChanged(this, new SignCommunicatorFileSendPercentChangedEventArgs(fileSize, fileSize, timePast, 0.0));
        }
      }     
    }

    /// <summary>
    /// Returns true for ProcessingFinished or DuplicateFile, which ends SendFile's wait loop.
    /// SizeNack and FlashSpaceNack become exceptions that SendFile maps to MessageSizeError and
    /// SignOutOfMemory. Any other type, such as Acknowledge, returns false so SendFile waits for
    /// another reply.
    /// </summary>
    private bool HandleFileSendResponse(EMCRecord record)
    {
      EMCRecordType recordType = record.GetRecordType();

      bool returnValue = false;

      switch(recordType)
      {
        case EMCRecordType.ProcessingFinished:
        case EMCRecordType.DuplicateFile:
        {
          returnValue = true;
          break;
        }
        case EMCRecordType.SizeNack:
        {
          throw new MessageFileInvalidSizeException();
        }
        case EMCRecordType.FlashSpaceNack:
        {
          throw new FileTooLargeException();          
        }
        default:break;
      }

      return returnValue;
    }

    /// <summary>
    /// Writes the whole file in one call, with no progress events and no early stop.
    /// </summary>
    private void  SendFileAllAtOnce(string filePath)
    {
      byte[] bytes = File.ReadAllBytes(filePath);
      m_SerialPort.Write(bytes, 0, bytes.Count());
    }

    /// <summary>
    /// Writes the file in 1024-byte chunks and raises a progress event after each one. A 2500-byte
    /// file gives writes of 1024, 1024 and 452, then a 0-byte read ends the loop; the reported
    /// totals are 1024, 2048, 2500 and 2500. Between chunks it peeks only at the head of the queue.
    /// </summary>
    private void SendFileInChunks(string filePath)
    {
      FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read);

      try
      {
        long iFileLength = fileStream.Length;
        long iTotalBytesRead = 0;

        byte[] bytes = new byte[1024];
        
        int iRead = 0;

        do
        {
          iRead = fileStream.Read(bytes, 0, 1024);

          if (iRead != 0)
          {            
            m_SerialPort.Write(bytes, 0, iRead);
          }
          iTotalBytesRead += iRead;

          if (m_FileSendPercentChanged != null)
          {
            m_FileSendPercentChanged(this, new SignCommunicatorFileSendPercentChangedEventArgs(iFileLength, iTotalBytesRead, 0.0,0.0));
          }


          EMCRecord record;

          if (m_ReceiveQueue.TryPeek(out record))
          {
            switch (record.RecordType)
            {
              case EMCRecordType.Acknowledge: 
              {
                // Acknowledge records are consumed here so they do not block the check of the next
                // record behind them.
                m_ReceiveQueue.TryDequeue(out record);
                break;
              }
              case EMCRecordType.SizeNack:
              case EMCRecordType.FlashSpaceNack:
              case EMCRecordType.DuplicateFile:
              {
                // Ends the do-while early. The rejecting record stays queued so SendFile's
                // response loop handles it.
                iRead = 0;  //end loop
                break;
              }
              default: break;
            }
         }
        }
        while (iRead != 0);
      }
      catch (Exception exception)
      {
        HandleComPortError(exception);
        throw exception;
      }
      finally
      {
        fileStream.Close();
      }

    }

    /// <summary>
    /// Only InvalidOperationException and TimeoutException raise ComPortFailure. Other exceptions
    /// pass through silently.
    /// </summary>
    private void HandleComPortError(Exception exception)
    {
      if (exception is InvalidOperationException || exception is TimeoutException)
      {
        if (m_ComPortFailure != null)
        {
          m_ComPortFailure(this, new EventArgs());
        }      
      }
    }
    /// <summary>
    /// Sends one file in this order: FileSendingStarted, the header record, the file bytes, then a
    /// wait for a final reply and FileSent. On any exception it raises FileSendFailed and
    /// increments attempt. A timeout with attempts left retries by recursion, resending the header
    /// and the whole file. Every other failure raises the matching specific event, stops the read
    /// thread and throws SignCommunicationFailureException.
    /// </summary>
    private void SendFile(EMCRecord headerRecord, string filePath, int attempt)
    {
      try
      {
        if (m_FileSendingStarted != null)
        {
          m_FileSendingStarted(this, new SignCommunicatorFileEventArgs(filePath, attempt));
        }
        SendRecord(headerRecord);
        
        if (m_SendDataTextWriter != null)
        {
          m_SendDataTextWriter.WriteLine(String.Format("\n Sending File {0}", Path.GetFileName(filePath)));
        }
        SendFileInChunks(filePath);

        if (m_SendDataTextWriter != null)
        {
          m_SendDataTextWriter.WriteLine(String.Format("\n Finished Sending File {0}", Path.GetFileName(filePath)));
        }

        EMCRecord record;
        bool done = false;
        FileInfo info = new FileInfo(filePath);
        long fileSize = info.Length;

        // Each pass waits for a reply, then always waits another 5 s, then takes the reply, so
        // every non-final reply adds that 5 s pause.
        do
        {
          WaitForResponse(true, fileSize);
          WaitForSign(fileSize);
          m_ReceiveQueue.TryDequeue(out record);
          done = HandleFileSendResponse(record);
        }
        while (!done);

        // A duplicate still counts as sent. After the event it pauses 3100 ms and empties the
        // queue, so leftover records are not read as replies to the next file.
        if (record.RecordType == EMCRecordType.DuplicateFile)
        {
          if (m_DuplicateFile != null)
          {
            m_DuplicateFile(this, new SignCommunicatorFileEventArgs(filePath, attempt));
          }

          Thread.Sleep(3100);
          EMCRecord unused;
          while (m_ReceiveQueue.TryDequeue(out unused)) 
          { }
        }
        if (m_FileSent != null)
        {
          m_FileSent(this, new SignCommunicatorFileEventArgs(filePath, attempt));
        }
      }
      catch (Exception exception)
      {
        if (m_SendDataTextWriter != null)
        {
          m_SendDataTextWriter.WriteLine(exception.ToString());
        }
        if (m_FileSendFailed != null)
        {
          m_FileSendFailed(this, new SignCommunicatorFileEventArgs(filePath, attempt));
        }
        
        attempt++;
        
        // With FileSendAttempts 3, a timeout on attempt 2 makes attempt 3, which is not below 3,
        // so it fails instead of retrying.
        if (attempt < m_FileSendAttempts && exception is SignCommunicationTimeOutException)
        {
          // The read thread is aborted and restarted only when a ResponseTimeout handler is set.
          // The retry follows in either case.
          if (m_ResponseTimeout != null)
          {
            m_ResponseTimeout(this, new SignCommunicatorFileEventArgs(filePath, attempt));

            if (m_ReceiveTextWriter != null)
            {
              m_ReceiveTextWriter.WriteLine("\nRead Time Out");
            }

            m_ReadThread.Abort();
            Thread.Sleep(1000);
            StartReadThread();
          }
          SendFile(headerRecord, filePath, attempt);
        }
        else
        {
          if (exception is FileTooLargeException && m_SignOutOfMemory != null)
          {
            m_SignOutOfMemory(this, new SignCommunicatorFileEventArgs(filePath, attempt));
          }

          if (exception is MessageFileInvalidSizeException && m_MessageSizeError != null)
          {
            m_MessageSizeError(this,new SignCommunicatorFileEventArgs(filePath, attempt));
          }

          // The read thread is stopped, so nothing more is queued. SendScheduleTask catches the
          // exception, raises ScheduleSendFailed and closes the port.
          m_ReadThread.Abort();
          m_ReadThread = null;
          if (m_ReceiveTextWriter != null)
          {
            m_ReceiveTextWriter.WriteLine("\nFile Sending Failed");
          }

          throw new SignCommunicationFailureException();
        }
      }
    }


    /// <summary>
    /// Wraps the path in a ScheduleRecord header and starts at attempt 0.
    /// </summary>
    void SendSchedulerFile(string filePath)
    {
      if (m_SendDataTextWriter != null)
      {
        m_SendDataTextWriter.WriteLine(String.Format("\n Sending Scheduler header {0}", Path.GetFileName(filePath)));
      }
      EMCRecord record = new ScheduleRecord(filePath);
      SendFile(record,filePath,0);
    }

    void SendMessageFile(string filePath)
    {
      if (m_SendDataTextWriter != null)
      {
        m_SendDataTextWriter.WriteLine(String.Format("\n Sending Message header {0}", Path.GetFileName(filePath)));
      }
      EMCRecord record = new MessageRecord(filePath);      
      SendFile(record, filePath, 0);
    }

    /// <summary>
    /// Thread.Start passes only one object, so the scheduler path and the message paths travel
    /// together in this class.
    /// </summary>
    private class SendScheduleTaskParameters
    {
      public string SchedulerFilePath;
      public string[] MessageFilePaths;

      public SendScheduleTaskParameters(string schedulerFilePath, string[] messageFilePaths)
      {
        SchedulerFilePath = schedulerFilePath;
        MessageFilePaths = messageFilePaths;
      }
    }
    /// <summary>
    /// Sends the scheduler file first, then each message file in array order. The first failure
    /// stops the remaining files and raises ScheduleSendFailed instead of ScheduleSent. The port is
    /// closed either way, and CommunicationsComplete fires after both outcomes.
    /// </summary>
    private void SendScheduleTask(object parametersObject)
    {
      try
      {
        SendScheduleTaskParameters parameters = (SendScheduleTaskParameters)parametersObject;
        SendSchedulerFile(parameters.SchedulerFilePath);

        foreach (var filename in parameters.MessageFilePaths)
        {
          SendMessageFile(filename);
        }
        if (m_ScheduleSent != null)
        {
          m_ScheduleSent(this, new EventArgs());
        }     
      }
      catch (Exception )
      {
        if (m_ScheduleSendFailed != null)
        {
          m_ScheduleSendFailed(this, new EventArgs());
        }
      }
      finally
      {
        if (m_SerialPort.IsOpen)
        {
          m_SerialPort.Close();
        }
      }

      if (m_CommunicationsComplete != null)
      {
        m_CommunicationsComplete(this, new EventArgs());
      }
    }

    /// <summary>
    /// On success the port and read thread stay open for SendSchedule. On failure the port is
    /// closed, and ConnectionFailed is not raised when the failure is a ThreadAbortException coming
    /// from Close.
    /// </summary>
    private void ConnectTask()
    {
      try
      {
        SendAutoBaud();
        if (m_Connected != null)
        {
          m_Connected(this, new EventArgs());
        }
      }
      catch (Exception exception)
      {
        Thread.BeginCriticalRegion();
        if (m_SerialPort.IsOpen)
        {
          m_SerialPort.Close();
        }
        Thread.EndCriticalRegion();

        if (!(exception is ThreadAbortException))
        {
          if (m_ConnectionFailed != null)
          {
            m_ConnectionFailed(this, new EventArgs());
          }
        }
      }
    }
   

    /// <summary>
    /// Returns immediately while the work runs on a new thread. It does not call Close, so it uses
    /// the port and read thread left by an earlier Connect.
    /// </summary>
    public void SendSchedule(string schedulerFilePath, string[] messageFilePaths)
    {
      SendScheduleTaskParameters parameters = new SendScheduleTaskParameters(schedulerFilePath,messageFilePaths);
      
      m_SendScheduleThread = new Thread(SendScheduleTask);
      m_SendScheduleThread.SetApartmentState(ApartmentState.STA);
      m_SendScheduleThread.Name = "Send Schedule Thread";
      m_SendScheduleThread.Start(parameters);
    }

    /// <summary>
    /// Waits up to 15000 ms per wait for the sign to echo a ResetSignRecord, discarding other
    /// records; each wait restarts its timer. The finally block restores the old timeout and closes
    /// the port whether or not the reset succeeded.
    /// </summary>
    private void ResetTask()
    {
      uint receiveTimeOut = m_ReceiveTimeOut;
      try
      {
        SendAutoBaud();
        EMCRecord recordToSend = new ResetSignRecord();
        SendRecord(recordToSend);
        EMCRecord record;

        m_ReceiveTimeOut = 15000;
        do
        {
          WaitForResponse(false, 0);
          m_ReceiveQueue.TryDequeue(out record);

        } while (!(record is ResetSignRecord));

        if (m_Connected != null)
        {
          m_Connected(this, new EventArgs());
        }
      }
      catch (Exception exception)
      {
        if (!(exception is ThreadAbortException))
        {
          if (m_ConnectionFailed != null)
          {
            m_ConnectionFailed(this, new EventArgs());
          }
        }
      }
      finally
      {
        m_ReceiveTimeOut = receiveTimeOut;
        if (m_SerialPort.IsOpen)
        {
          m_SerialPort.Close();
        }
      }
    }

    private void ClearMemoryTask()
    {
      uint receiveTimeOut = m_ReceiveTimeOut;
      try
      {
        SendAutoBaud();
        EMCRecord recordToSend = new ClearMemoryRecord();
        SendRecord(recordToSend);
        EMCRecord record;

        // 300000 ms is five minutes per wait for the ResetSignRecord that ends the clear.
        m_ReceiveTimeOut = 300000;

        do
        {
          WaitForResponse(false, 0);
          m_ReceiveQueue.TryDequeue(out record);
        }
        while (!(record is ResetSignRecord));
        // After the ResetSignRecord arrives, it waits 5000 ms more before reporting Connected.
        Thread.Sleep(5000);
        if (m_Connected != null)
        {
          m_Connected(this, new EventArgs());
        }
      }
      catch (Exception exception)
      {
        if (!(exception is ThreadAbortException))
        {
          if (m_ConnectionFailed != null)
          {
            m_ConnectionFailed(this, new EventArgs());
          }
        }
      }
      finally
      {
        m_ReceiveTimeOut = receiveTimeOut;
        if (m_SerialPort.IsOpen)
        {
          m_SerialPort.Close();
        }
      }
    }
    
    /// <summary>
    /// Runs in this order: stop any threads and close the port, open the port synchronously, start
    /// the read thread, then start the worker. A failure to open the port throws to the caller
    /// instead of raising ConnectionFailed.
    /// </summary>
    public void ConnectionTask(ThreadStart task)
    {
      Close();
      OpenSerialPort();
      StartReadThread();
      m_ConnectThread = new Thread(task);
      m_ConnectThread.SetApartmentState(ApartmentState.STA);
      m_ConnectThread.Name = "Connect Thread";
      m_ConnectThread.Start();
    }

    public void ClearMemory()
    {
      int originalBaudRate = m_BaudRate;
      // The higher rate is used only while ConnectionTask opens the port synchronously. The port
      // keeps 230400 after BaudRate is restored, and later connections use the restored value.
      m_BaudRate = 230400;
      ConnectionTask(ClearMemoryTask);
      m_BaudRate = originalBaudRate;
    }

    public void ResetSign()
    {
      int originalBaudRate = m_BaudRate;
      m_BaudRate = 230400;
      ConnectionTask(ResetTask);
      m_BaudRate = originalBaudRate;
    }
    public void Connect()
    {
      ConnectionTask(ConnectTask);
    }
    
    /// <summary>
    /// Aborts and joins each live thread in turn (connect, read, send schedule), blocking until
    /// each has exited, then closes the port and sets it to null. Calling it with nothing running
    /// does nothing.
    /// </summary>
    public void Close()
    {
      if (m_ConnectThread != null && m_ConnectThread.IsAlive)
      {
        m_ConnectThread.Abort();
        m_ConnectThread.Join();
        m_ConnectThread = null;
      }
      if (m_ReadThread != null && m_ReadThread.IsAlive )
      {
       m_ReadThread.Abort();
       m_ReadThread.Join();
       m_ReadThread = null;
      }
      if (m_SendScheduleThread != null && m_SendScheduleThread.IsAlive)
      {
        m_SendScheduleThread.Abort();
        m_SendScheduleThread.Join();
        m_SendScheduleThread = null; 
      }
      if (m_SerialPort != null && m_SerialPort.IsOpen)
      {
        m_SerialPort.Close();
        m_SerialPort = null;
      }
    }
  }
}
