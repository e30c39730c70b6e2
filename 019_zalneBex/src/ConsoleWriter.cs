/*
 * Collects text passed to Write and logs it through Logger.Main.Info as one message when WriteLine
 * is called, then empties the buffer for the next line.
 */
using System.IO;
using System.Text;

namespace zalneBex
{
  public class ConsoleWriter : TextWriter
  {
      public override Encoding Encoding
      {
            get
          {
                return Encoding.UTF8;
          }
      }

      public override void Write(string value)
      {
            m_message.Append(value);
      }

      public override void WriteLine(string value)
      {
          m_message.Append(value);

          Logger.Main.Info(m_message.ToString());
          // Clearing after each log keeps the next message from repeating this one.
          m_message.Clear();
      }

      private StringBuilder m_message = new StringBuilder();
  }
}
