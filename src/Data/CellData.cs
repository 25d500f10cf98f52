/*
 * Holds one cell (an image file placed at a left/top/width/height rectangle, with mask, flag and
 * visibility settings) and moves it between memory, the binary stream and a one-line tagged text
 * form. Read and Write handle the eight fields in the same fixed order, so the two must change
 * together. Width and Version share one stored uint, split by Const.VersionOffset.
 */
using System;
using System.Text;

namespace QuariTra.Data
{
    public class CellData : FileIO
    {
        public CellData()
        {
        }

        private int left;
        private int top;
        /// <summary>
        /// Packs width and version as width + version × 10000. For example, width 640 with version
        /// 5 is stored as 50640. Width must stay below 10000, or the excess reads back as version.
        /// </summary>
        private uint widthANDversion;
        private uint height;
        private string file;
        /// <summary>
        /// Stored as one byte each because the stream holds one byte per flag. The property setters
        /// write 0 or 1, and any nonzero byte read from a file reads as true.
        /// </summary>
        private byte mask;
        private string flag;
        private byte visible;

        /// <summary>セルの左上角のX座標を取得または設定します。</summary>
        public int Left
        {
            get { return left; }
            set { left = value; }
        }
        /// <summary>セルの左上角のY座標を取得または設定します。</summary>
        public int Top
        {
            get { return top; }
            set { top = value; }
        }
        /// <summary>セルの横幅を取得または設定します。</summary>
        public int Width
        {
            // The remainder gives the width: 50640 % 10000 = 640.
            get { return (int)(widthANDversion % Const.VersionOffset); }
            // Rebuilds the packed value from the current Version, so setting the width keeps the
            // version intact.
            set { widthANDversion = (uint)value + this.Version * Const.VersionOffset; }
        }
        /// <summary>セルデータのバージョンを取得または設定します。</summary>
        public uint Version
        {
            // Integer division gives the version: 50640 / 10000 = 5.
            get { return widthANDversion / Const.VersionOffset; }
            set { widthANDversion = (uint)(this.Width) + value * Const.VersionOffset; }
        }
        /// <summary> セルの縦幅を取得または設定します。</summary>
        public int Height
        {
            get { return (int)height; }
            set { height = (uint)value; }
        }
        /// <summary>セル画像のパスを取得または設定します。</summary>
        public string FileName
        {
            get { return file; }
            set { file = value; }
        }
        /// <summary>マスクして重ね合わせ画像処理を処理するかどうかを取得または設定します。</summary>
        public bool MaskOn
        {
            get { return mask != 0; }
            set { mask = (byte)(value ? 1 : 0); }
        }
        /// <summary>セルの表示条件となるフラグの名称を取得または設定します。</summary>
        public string FlagName
        {
            get { return flag; }
            set { flag = value; }
        }
        /// <summary>セルの現在の表示状態を取得または設定します。</summary>
        public bool Visible
        {
            get { return visible != 0; }
            set { visible = (byte)(value ? 1 : 0); }
        }

        /// <summary>
        /// Builds ".Cell file left top width height mask visible [flag]" with the booleans as
        /// True/False. The flag name is added only when non-empty, and the line ends with a
        /// newline.
        /// </summary>
        public override string ToString()
        {
            StringBuilder build = new StringBuilder();
            build.Append(".Cell ");
            build.Append(this.FileName);
            build.Append(" ");
            build.Append(this.Left);
            build.Append(" ");
            build.Append(this.Top);
            build.Append(" ");
            build.Append(this.Width);
            build.Append(" ");
            build.Append(this.Height);
            build.Append(" ");
            build.Append(this.MaskOn.ToString());
            build.Append(" ");
            build.Append(this.Visible.ToString());
            if (!string.IsNullOrEmpty(this.FlagName))
            {
                build.Append(" ");
                build.Append(this.FlagName);
            }
            build.AppendLine();
            return build.ToString();
        }
        public override void Read(ShiftJisReader r)
        {
            left = r.ReadInt32();
            top = r.ReadInt32();
            // Read raw, so whatever version is packed in the file is kept for Write to echo.
            widthANDversion = r.ReadUInt32();
            height = r.ReadUInt32();
            file = r.ReadString();
            mask = r.ReadByte();
            flag = r.ReadString();
            visible = r.ReadByte();
        }
        public override void Write(ShiftJisWriter w)
        {
            w.Write(left);
            w.Write(top);
            w.Write(widthANDversion);
            w.Write(height);
            w.Write(file);
            w.Write(mask);
            w.Write(flag);
            w.Write(visible);
        }
    }
}
