/*
 * Represents a battle file laid out like an area file, with enemies in place of menus and cells
 * and a BGM path at the end. The order is: ID byte, image, name, packed number and version,
 * events, custom-position byte, enemies, BGM. Read and Write keep that order. ToString renders the
 * number, name, events and enemies as a tagged text block.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace QuariTra.Data
{
    public class WidBattle : FileIO
    {
        public WidBattle()
        {
        }
        public WidBattle(string fullpath)
            : base(fullpath)
        {
        }

        private byte widid;
        private string name;
        /// <summary>
        /// Packs file number + version × 10000: battle 3 with version 5 is stored as 50003, so
        /// FileNumber must stay below 10000.
        /// </summary>
        private uint numberANDversion;
        private byte custom;
        private string bgmFilename;

        /// <summary>バトルの種類を判別するIDを取得します。</summary>
        public WidIDtype WidID
        {
            get { return (WidIDtype)widid; }
        }
        /// <summary>使われていないバトルの画像データを取得します。</summary>
        public ImageData Image
        {
            get { return nullImage; }
        }
        /// <summary>バトル名を取得または設定します。</summary>
        public string BattleName
        {
            get { return name; }
            set { name = value; }
        }
        /// <summary>バトルデータのバージョンを取得または設定します。</summary>
        public uint Version
        {
            get { return numberANDversion / Const.VersionOffset; }
            // Rebuilds the packed value from the current FileNumber, so changing the version keeps
            // the number.
            set { numberANDversion = this.FileNumber + value * Const.VersionOffset; }
        }
        /// <summary>バトルデータの識別番号を取得または設定します。</summary>
        public uint FileNumber
        {
            get { return numberANDversion % Const.VersionOffset; }
            set { numberANDversion = value + this.Version * Const.VersionOffset; }
        }
        /// <summary>バトルイベントデータのリストを取得します</summary>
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
        /// <summary>エネミーカードデータのリストを取得します。</summary>
        public List<EnemyData> Enemies
        {
            get { return enemyList; }
        }
        /// <summary>戦闘中に再生するサウンドファイルのパスを取得または設定します。</summary>
        public string BGMFile
        {
            get { return bgmFilename; }
            set { bgmFilename = value; }
        }
        private ImageData nullImage = new ImageData();
        private List<EventData> eventList = new List<EventData>();
        private List<EnemyData> enemyList = new List<EnemyData>();

        public override string ToString()
        {
            StringBuilder build = new StringBuilder();

            // The tag and the number share the first line; the BGM path is not part of this text.
            build.Append(".Battle ");
            build.AppendLine(this.FileNumber.ToString());
            build.AppendLine(".BattleName");
            build.AppendLine(this.BattleName);
            build.AppendLine("@BattleName");
            foreach (EventData eve in this.Events)
            {
                build.Append(eve.ToString());
            }
            foreach (EnemyData enemy in this.Enemies)
            {
                build.Append(enemy.ToString());
            }
            build.AppendLine("@Battle");

            return build.ToString();
        }
        public override void Read(ShiftJisReader r)
        {
            widid = r.ReadByte();

            // Sits between the ID byte and the name; it must be read and written here to keep the
            // later fields aligned.
            nullImage.Read(r);

            name = r.ReadString();
            numberANDversion = r.ReadUInt32();

            // Events and enemies are appended to the current lists, so Read expects a fresh
            // instance.
            uint eventsCount = r.ReadUInt32();
            for (; eventsCount > 0; eventsCount--)
            {
                EventData eve = new EventData();
                eve.Read(r);
                Events.Add(eve);
            }

            custom = r.ReadByte();

            uint enemiesCount = r.ReadUInt32();
            for (; enemiesCount > 0; enemiesCount--)
            {
                EnemyData enemy = new EnemyData();
                enemy.Read(r);
                Enemies.Add(enemy);
            }

            // The BGM path is the last field in the stream, so Write must emit it after the
            // enemies.
            bgmFilename = r.ReadString();
        }
        public override void Write(ShiftJisWriter w)
        {
            w.Write(widid);

            nullImage.Write(w);

            w.Write(name);
            w.Write(numberANDversion);

            w.Write(Events.Count);
            foreach (EventData eve in Events)
            {
                eve.Write(w);
            }

            w.Write(custom);

            w.Write(Enemies.Count);
            foreach (EnemyData enemy in Enemies)
            {
                enemy.Write(w);
            }

            w.Write(bgmFilename);

        }
    }
}
