using System;
using System.IO.Ports;
using System.Text;
using System.Threading;

namespace Normevio
{
  /// <summary>
  /// A fiscal printer on a serial port. GS commands are GS (0x1D), a letter and its data; KP
  /// models speak their own protocol through _KPCmd.
  /// </summary>
  public class FP : IDisposable
  {
    const int normal_timeout = 1000;
    const int fast_timeout = 200; // check 1: Search tries many ports and speeds

    public SerialPort port;
    public string Country;

    public void OpenPort(string name, int speed)
    {
      OpenPort(name, speed, 1, normal_timeout);
    }

    /// <summary>
    /// check 0 opens only; check 1 then asks the printer for its status with a short timeout.
    /// </summary>
    public void OpenPort(string name, int speed, int check)
    {
      OpenPort(name, speed, check, check == 1 ? fast_timeout : normal_timeout);
    }

    void OpenPort(string name, int speed, int check, int timeout)
    {
      try
      {
        port = new SerialPort(name, speed, Parity.None, 8, StopBits.One);
        port.ReadTimeout = timeout;
        port.Open();
      }
      catch (Exception)
      {
        throw new FPException(FPLibError.PORT_NOT_OPEN);
      }
      if (check == 0)
        return;
      try
      {
        GSSendCommand("S", 1);
      }
      catch (FPException)
      {
        throw new FPException(FPLibError.NO_PRINTER);
      }
    }

    public byte[] GSSendCommand(string cmd, int len)
    {
      byte[] buf = Encoding.ASCII.GetBytes("\x1d" + cmd);
      return _KPCmd(buf, len);
    }

    /// <summary>
    /// Writes cmd as it is and reads exactly len answer bytes.
    /// </summary>
    public byte[] _KPCmd(byte[] cmd, int len)
    {
      port.Write(cmd, 0, cmd.Length);
      byte[] answer = new byte[len];
      try
      {
        for (int n = 0; n < len; )
          n += port.Read(answer, n, len - n);
      }
      catch (TimeoutException)
      {
        throw new FPException(FPLibError.TIMEOUT);
      }
      return answer;
    }

    public string GetFactoryNumber()
    {
      return Encoding.ASCII.GetString(GSSendCommand("N", 8));
    }

    /// <summary>
    /// Asks the status (bit 0: busy) until the printer is free or ms have passed.
    /// </summary>
    public void WaitIfBusy(int ms, bool raise)
    {
      DateTime end = DateTime.Now.AddMilliseconds(ms);
      while ((GSSendCommand("S", 1)[0] & 1) != 0)
      {
        if (DateTime.Now >= end)
        {
          if (raise)
            throw new FPException(FPLibError.BUSY_TIMEOUT);
          return;
        }
        Thread.Sleep(50);
      }
    }

    public void Dispose()
    {
      if (port != null)
        port.Close();
    }
  }
}
