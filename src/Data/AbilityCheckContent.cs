/*
 * Holds one ability-check content of kind 13, reusing the base fields i for Level and ui for
 * BodyFactor, and adding a packed byte and a mind factor. Read and Write handle the four values in
 * the same fixed order.
 */
namespace QuariTra.Data
{
    public class AbilityCheckContent : BaseContent
    {
        /// <summary>
        /// Packs two values: Target plus 0 when SleeperFailer is true, or plus 3 when it is false.
        /// For example, target 2 with false stores 5, which reads back as 5 % 3 = 2 and 5 / 3 = 1,
        /// meaning false.
        /// </summary>
        private byte rangeANDsleep;/*判定対象*/
        private int mind;

        public int Level
        {
            get { return this.i; }
            set { if (value < Const.ContentMinLevel) { this.i = Const.ContentMinLevel; } else if (value > Const.ContentMaxLevel) { this.i = Const.ContentMaxLevel; } else { this.i = value; } }
        }
        public bool SleeperFailer
        {
            get { return this.rangeANDsleep / 3 == 0; }
            set { this.rangeANDsleep = (byte)((byte)this.Target + (value ? 0 : 3)); }
        }
        public 判定対象 Target
        {
            get { return (判定対象)(this.rangeANDsleep % 3); }
            set { this.rangeANDsleep = (byte)((byte)value + (this.SleeperFailer ? 0 : 3)); }
        }
        public 身体的要素 BodyFactor
        {
            get { return (身体的要素)this.ui; }
            set { this.ui = (uint)value; }
        }
        public 精神的要素 MindFactor
        {
            get { return (精神的要素)this.mind; }
            set { this.mind = (int)value; }
        }

        public AbilityCheckContent()
            : base(13)
        {
        }

        public override void Read(ShiftJisReader r)
        {
            // Goes through the Level setter, so a stored level outside the content min/max is
            // clamped on load.
            this.Level = r.ReadInt32();
            this.rangeANDsleep = r.ReadByte();
            this.ui = r.ReadUInt32();
            this.mind = r.ReadInt32();
        }
        public override void Write(ShiftJisWriter w)
        {
            w.Write(this.Level);
            w.Write(this.rangeANDsleep);
            w.Write(this.ui);
            w.Write(this.mind);
        }
    }
}
