using System;

namespace Normevio
{
  /// <summary>
  /// An error of the library; its message is in Bulgarian, or in English where lang is "en".
  /// </summary>
  public class FPException : Exception
  {
    public static string lang = "bg";

    public FPException(FPLibError error)
      : base(Text(error))
    {
    }

    static string Text(FPLibError error)
    {
      bool en = lang == "en";
      switch (error)
      {
        case FPLibError.TIMEOUT:
          return en ? "The printer did not answer in time" : "Принтерът не отговори навреме";
        case FPLibError.NO_PRINTER:
          return en ? "No printer answers on the port" : "Няма отговор от принтер на порта";
        case FPLibError.BUSY_TIMEOUT:
          return en ? "The printer stayed busy too long" : "Принтерът остана зает твърде дълго";
        case FPLibError.PORT_NOT_OPEN:
          return en ? "The port can't be opened" : "Портът не може да бъде отворен";
      }
      return error.ToString();
    }
  }
}
