using System.Text;
using System.Collections.Specialized;

namespace QuariTra.Data
{
    /// <summary>
    /// CardWirthで使用されるバイナリテキストの読み込み処理をサポートします。
    /// </summary>
    public class ShiftJisReader : System.IO.BinaryReader
    {
        /// <summary>
        /// ShiftJisWriterと同じエンコーディングです。
        /// </summary>
        private static Encoding sjisEnc = Encoding.GetEncoding("shift-jis");
        public ShiftJisReader(System.IO.Stream input)
            : base(input, sjisEnc)
        {
        }
        /// <summary>
        /// 終端の0を含むInt32の長さと、そのバイト列を読み込み、終端を除いた文字列を返します。
        /// </summary>
        public override string ReadString()
        {
            int length = this.ReadInt32();
            byte[] sjisStr = this.ReadBytes(length);
            return sjisEnc.GetString(sjisStr, 0, (length > 0) ? length - 1 : 0);
        }
        /// <summary>
        /// 終端のないInt32の長さと、そのバイト列を読み込みます。改行はそのまま残ります。
        /// </summary>
        public string ReadStringCRLF()
        {
            int length = this.ReadInt32();
            return sjisEnc.GetString(this.ReadBytes(length));
        }
        /// <summary>
        /// Int32のバイト数と、CR LFで終わる行の並びを読み込みます。
        /// </summary>
        public StringCollection ReadStringCollection()
        {
            StringCollection value = new StringCollection();
            int length = this.ReadInt32();
            string[] lines = sjisEnc.GetString(this.ReadBytes(length)).Split(new string[] { "\r\n" }, System.StringSplitOptions.None);
            // 最後の行のCR LFの後ろに残る空文字列は行ではありません。
            for (int i = 0; i < lines.Length - 1; i++)
            {
                value.Add(lines[i]);
            }
            return value;
        }
        /// <summary>
        /// ストリームの終端に達しているかどうかを返します。
        /// </summary>
        public bool IsEOF()
        {
            return this.BaseStream.Position >= this.BaseStream.Length;
        }
    }
}
