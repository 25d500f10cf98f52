/*
 * Message content of kind 6 keeps the speaker in the base string field and the text in its own
 * field. The speaker is stored as a plain string and the message through the CRLF reader and
 * writer pair.
 */
using System;
using System.Windows.Forms;

namespace QuariTra.Data
{
    public class MessageContent : BaseContent
    {
        public static readonly string Random = "??Random";
        public static readonly string Select = "??Selected";
        public static readonly string Unselect = "??Unselected";
        public static readonly string Card = "??Card";

        private string message;
        public string Speaker { get { return this.str; } set { this.str = value; } }
        public string Message { get { return this.message; } set { this.message = value; } }

        public MessageContent()
            : base(6)
        {
        }
        
        public override void Read(ShiftJisReader r)
        {
            this.Speaker = r.ReadString();
            // Must match WriteCRLF in Write so the message text round-trips.
            this.Message = r.ReadStringCRLF();
        }
        public override void Write(ShiftJisWriter w)
        {
            w.Write(this.Speaker);
            w.WriteCRLF(this.Message);
        }
    }
}
