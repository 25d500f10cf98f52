/*
 * Holds one line of dialogue with the coupon names tied to it. It is stored as a CRLF-joined
 * coupon block followed by a length-prefixed message, and rendered as a .Body … @Body text block.
 */
using System.Text;
using System.Collections.Specialized;

namespace QuariTra.Data
{
    /// <summary>
    /// 台詞データを表すクラス。
    /// </summary>
    public class SerifData : FileIO
    {
        private string message;

        /// <summary>台詞に関連付けられたクーポンのリストを取得します。</summary>
        public StringCollection Coupons
        {
            get { return coupon; }
        }
        private StringCollection coupon = new StringCollection();
        /// <summary>台詞テキストを取得または設定します。</summary>
        public string Message
        {
            get { return message; }
            set { message = value; }
        }

        public override string ToString()
        {
            StringBuilder build = new StringBuilder();
            build.Append(".Body");
            // Coupons go on the opening line separated by spaces; with none, the line is just
            // ".Body".
            foreach (string couponStr in this.Coupons) {
                build.Append(" ");
                build.Append(couponStr);
            }
            build.AppendLine();
            build.AppendLine(this.Message);
            build.AppendLine("@Body");
            return build.ToString();
        }
        public override void Read(ShiftJisReader r)
        {
            // Replaces the coupon list, so the Coupons getter returns the new collection
            // afterwards.
            coupon = r.ReadStringCollection();
            message = r.ReadStringCRLF();
        }
        public override void Write(ShiftJisWriter w)
        {
            w.Write(this.Coupons);
            w.WriteCRLF(this.Message);
        }
    }
}
