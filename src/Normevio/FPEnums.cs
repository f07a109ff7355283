/*
 * Enumerations for change kind, payment kind, text alignment and library result codes. Every
 * result code other than SUCCESS is 256 or higher, and the values skip 264 and 268.
 */
namespace Normevio
{
  public enum FPChangeType
  {
    Cash = 0,
    SameAsPayment = 1,
    ForeignCurrency = 2,
  }

  public enum FPLibError
  {
    SUCCESS = 0,
    UNDEFINED = 256,
    BAD_INPUT_DATA = 257,
    TIMEOUT = 258,
    NACK = 259,
    CRC = 260,
    BAD_RECEIPT = 261,
    BAD_RESPONSE = 262,
    RETRIED = 263,
    NO_PRINTER = 265,
    PRINTER_BUSY = 266,
    NBL_NOT_SAME = 267,
    BUSY_TIMEOUT = 269,
    UNKNOWN_DEVICE = 270,
    PORT_NOT_OPEN = 271,
    PAPER_EMPTY = 272,
  }

  public enum FPPaymentType
  {
    Cash = 0,
    Card = 1,
    Cheque = 2,
    Coupon = 3,
    ForeignCurrency = 4,
  }

  public enum FPTextAlign
  {
    Center = 0,
    Right = 1,
    Left = 2,
  }
}
