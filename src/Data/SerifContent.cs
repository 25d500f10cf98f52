/*
 * Serif content of kind 40 stores the speaking member in the base byte field, followed by a
 * count-prefixed list of SerifData entries. Each entry reads and writes itself on the same stream.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace QuariTra.Data
{
    public class SerifContent : BaseContent
    {
        private List<SerifData> serifList = new List<SerifData>();

        public 対象メンバ単数 Speaker
        {
            get { return (対象メンバ単数)b; }
            set { b = (byte)value; }
        }
        public List<SerifData> SerifDatas { get { return serifList; } }

        public SerifContent()
            : base(40)
        {
        }
        public override void Read(ShiftJisReader r)
        {
            b = r.ReadByte();

            // The count is read as uint32. Entries are appended to the existing list without
            // clearing it, and a zero count leaves the list unchanged.
            for (uint num = r.ReadUInt32(); num > 0; --num)
            {
                SerifData serifdata = new SerifData();
                serifdata.Read(r);
                SerifDatas.Add(serifdata);
            }
        }
        public override void Write(ShiftJisWriter w)
        {
            w.Write(this.b);
            // The list's int Count is written as the prefix that Read takes back with ReadUInt32.
            w.Write(this.SerifDatas.Count);
            foreach (SerifData serif in this.SerifDatas)
            {
                serif.Write(w);
            }
        }
    }
}
