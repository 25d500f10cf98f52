/*
 * Represents an area file, read and written in this exact order: an ID byte, an image, the name,
 * the packed number and version, events, the custom-position byte, menus and cells. Version and
 * FileNumber share one uint, split by Const.VersionOffset. ToString renders a tagged text block
 * with the number, name, events and menus, delegating to each item's ToString.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace QuariTra.Data
{
    public class WidArea : FileIO
    {
        public WidArea()
        {
        }
        public WidArea(string fullpath)
            : base(fullpath)
        {
        }

        /// <summary>
        /// Only Read sets this field; WidID exposes it read-only and Write echoes it.
        /// </summary>
        private byte widid;
        private string name;
        /// <summary>
        /// Packs file number + version × 10000: area 12 with version 5 is stored as 50012.
        /// </summary>
        private uint numberANDversion;
        private byte custom;

        /// <summary>エリアの種類を判別するIDを取得します。</summary>
        public WidIDtype WidID
        {
            get { return (WidIDtype)widid; }
        }
        /// <summary>エリアの画像データを取得します。</summary>
        public ImageData Image
        {
            get { return nullImage; }
        }
        /// <summary>エリア名を取得または設定します。</summary>
        public string AreaName
        {
            get { return name; }
            set { name = value; }
        }
        /// <summary>エリアデータのバージョンを取得または設定します。</summary>
        public uint Version
        {
            get { return numberANDversion / Const.VersionOffset; }
            // Keeps FileNumber while changing the version. FileNumber must stay below 10000.
            set { numberANDversion = this.FileNumber + value * Const.VersionOffset; }
        }
        /// <summary>エリアデータの識別番号を取得または設定します。</summary>
        public uint FileNumber
        {
            get { return numberANDversion % Const.VersionOffset; }
            set { numberANDversion = value + this.Version * Const.VersionOffset; }
        }
        /// <summary>エリアイベントデータのリストを取得します</summary>
        public List<EventData> Events
        {
            get { return eventList; }
        }
        /// <summary>カードを未配置位置に配置するかどうかを取得または設定します。</summary>
        public bool CustomCardPosition
        {
            get { return custom != 0; }
            set { custom = (byte)(value ? 1 : 0); }
        }
        /// <summary>エリアメニューデータのリストを取得します。</summary>
        public List<MenuData> Menus
        {
            get { return menuList; }
        }
        /// <summary>セルデータのリストを取得します。</summary>
        public List<CellData> Cells
        {
            get { return cellList; }
        }

        public override string ToString()
        {
            StringBuilder build = new StringBuilder();

            // The ".Area" tag and the number share the first line; cells are not part of this
            // text.
            build.Append(".Area ");
            build.AppendLine(this.FileNumber.ToString());
            build.AppendLine(".AreaName");
            build.AppendLine(this.AreaName);
            build.AppendLine("@AreaName");
            foreach (EventData eve in this.Events)
            {
                build.Append(eve.ToString());
            }
            foreach (MenuData menu in this.Menus)
            {
                build.Append(menu.ToString());
            }
            build.AppendLine("@Area");

            return build.ToString();
        }
        public override void Read(ShiftJisReader r)
        {
            widid = r.ReadByte();

            // The image sits between the ID byte and the name, so it must be read here for the
            // offsets after it to line up.
            nullImage.Read(r);

            name = r.ReadString();
            numberANDversion = r.ReadUInt32();

            uint eventsCount = r.ReadUInt32();
            // Events, menus and cells are appended to the current lists, so Read expects a fresh
            // instance.
            for (; eventsCount > 0; eventsCount--)
            {
                EventData eve = new EventData();
                eve.Read(r);
                Events.Add(eve);
            }

            // The custom byte sits between the events and the menus in the stream.
            custom = r.ReadByte();

            uint menusCount = r.ReadUInt32();
            for (; menusCount > 0; menusCount--)
            {
                MenuData menu = new MenuData();
                menu.Read(r);
                Menus.Add(menu);
            }

            uint cellCount = r.ReadUInt32();
            for (; cellCount > 0; cellCount--)
            {
                CellData cell = new CellData();
                cell.Read(r);
                Cells.Add(cell);
            }
        }
        public override void Write(ShiftJisWriter w)
        {
            w.Write(widid);

            nullImage.Write(w);

            w.Write(name);
            w.Write(numberANDversion);

            // Counts are written as int, which occupies the same four bytes that Read takes as
            // uint.
            w.Write(Events.Count);
            foreach (EventData eve in Events)
            {
                eve.Write(w);
            }

            w.Write(custom);

            w.Write(Menus.Count);
            foreach (MenuData menu in Menus)
            {
                menu.Write(w);
            }

            w.Write(Cells.Count);
            foreach (CellData cell in Cells)
            {
                cell.Write(w);
            }
        }
        private ImageData nullImage = new ImageData();
        private List<EventData> eventList = new List<EventData>();
        private List<MenuData> menuList = new List<MenuData>();
        private List<CellData> cellList = new List<CellData>();
    }
}
