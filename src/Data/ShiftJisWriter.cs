/*
 * Writes Shift_JIS strings in three length-prefixed layouts on top of BinaryWriter, which supplies
 * the int and byte writes. The layouts are a zero-terminated string, a CRLF-style string without
 * terminator, and a string collection joined by CR LF.
 */
using System.Text;
using System.Collections.Specialized;

namespace QuariTra.Data
{
    /// <summary>
    /// CardWirthで使用されるバイナリテキストの書き込み処理をサポートします。
    /// </summary>
    public class ShiftJisWriter : System.IO.BinaryWriter
    {
        private static Encoding sjisEnc = Encoding.GetEncoding("shift-jis");
        public ShiftJisWriter(System.IO.Stream output)
            : base(output, sjisEnc)
        {
        }
        public override void Write(string value)
        {
            if (value == null)
            {
                // Writes length 1 plus a single zero byte, the same bytes an empty string
                // produces.
                this.Write(1);
                this.Write((byte)0);
                return;
            }
            byte[] sjisStr = sjisEnc.GetBytes(value);
            // The prefix counts the encoded bytes plus the trailing zero: "ab" writes 3, 'a', 'b',
            // 0.
            this.Write(sjisStr.Length + 1);
            this.Write(sjisStr);
            this.Write((byte)0);
        }
        public void WriteCRLF(string value)
        {
            if (value == null)
            {
                // This layout has no terminator, so null is written as length 0, the same as an
                // empty string.
                this.Write(0);
                return;
            }
            byte[] sjisStr = sjisEnc.GetBytes(value);
            this.Write(sjisStr.Length);
            this.Write(sjisStr);
        }
        public void Write(StringCollection value)
        {
            if ((value == null) || (value.Count == 0))
            {
                this.Write(0);
                return;
            }
            int length = 0;
            foreach (string str in value)
            {
                // Each entry contributes its bytes plus CR and LF: {"ab", "c"} gives (2+2)+(1+2) =
                // 7, followed by "ab\r\nc\r\n".
                length += sjisEnc.GetByteCount(str) + 2;
            }
            this.Write(length);
            foreach (string str in value)
            {
                byte[] sjisStr = sjisEnc.GetBytes(str);
                this.Write(sjisStr);
                this.Write((byte)13);
                this.Write((byte)10);
            }
        }
    }
}
