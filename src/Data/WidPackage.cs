/*
 * Represents a package file: a version, a name, a number and a counted list of events, read and
 * written in that order. Unlike area and battle files, the version and number are stored as
 * separate uints rather than packed. ToString renders the number, the name and each event's text
 * as a tagged block.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace QuariTra.Data
{
    public class WidPackage : FileIO
    {
        public WidPackage()
        {
        }
        public WidPackage(string fullpath)
            : base(fullpath)
        {
        }

        private uint version;
        private string name;
        private uint number;

        /// <summary>パッケージデータのバージョンを取得または設定します。</summary>
        public uint Version
        {
            get { return version; }
            set { version = value; }
        }
        /// <summary>パッケージ名を取得または設定します。</summary>
        public string PackageName
        {
            get { return name; }
            set { name = value; }
        }
        /// <summary>パッケージの識別番号を取得または設定します。</summary>
        public uint PackageNumber
        {
            get { return number; }
            set { number = value; }
        }
        /// <summary>パッケージイベントデータのリストを取得します。</summary>
        public List<EventData> Events
        {
            get { return eventList; }
        }
        private List<EventData> eventList = new List<EventData>();

        public override string ToString()
        {
            StringBuilder build = new StringBuilder();

            build.Append(".Package ");
            build.AppendLine(this.PackageNumber.ToString());
            build.AppendLine(".PackageName");
            build.AppendLine(this.PackageName);
            build.AppendLine("@PackageName");
            foreach (EventData eve in this.Events)
            {
                build.Append(eve.ToString());
            }
            build.AppendLine("@Package");

            return build.ToString();
        }
        public override void Read(ShiftJisReader r)
        {
            version = r.ReadUInt32();
            name = r.ReadString();
            number = r.ReadUInt32();

            uint eventCount = r.ReadUInt32();
            for (; eventCount > 0; eventCount--)
            {
                // Events are built with EventData(false), unlike WidArea and WidBattle, which use
                // the parameterless constructor. Each event is appended, so Read expects a fresh
                // instance.
                EventData eve = new EventData(false);
                eve.Read(r);
                Events.Add(eve);
            }
        }
        public override void Write(ShiftJisWriter w)
        {
            w.Write(version);
            w.Write(name);
            w.Write(number);

            // The count is written as an int, filling the four bytes that Read takes as a uint.
            w.Write(Events.Count);
            foreach (EventData eve in Events)
            {
                eve.Write(w);
            }
        }
    }
}
