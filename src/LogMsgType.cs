/*
 * Five kinds of log message, implicitly numbered 0 to 4 in declaration order.
 */
namespace NaviViewer {
   public enum LogMsgType {
      Incoming,
      Outgoing,
      Normal,
      Warning,
      Error
   }
}
