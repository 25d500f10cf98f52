/*
 * Holds one node of a content tree that is read from and written to a binary record, together with
 * its child nodes and a payload that depends on the node's kind. Read takes a kind byte, a choice
 * string and a combined version-and-child-count value, and then reads each child recursively. It
 * reads an extra build version only for DataVersion5, and finally lets NewContentData pick the
 * payload class from the kind so that the payload can read itself. Write emits the same fields in
 * the same order, so the two methods must change together. ToString renders the tree as nested
 * text sections, each opened with a dot marker and closed with an at marker.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace QuariTra.Data
{
    /// <summary>
    /// コンテントデータ全般を表します。
    /// </summary>
    public class ContentData : FileIO
    {
        #region フィールド

        /// <summary>
        /// コンテント種別
        /// </summary>
        private byte contentKind;

        /// <summary>
        /// 選択肢用文字列
        /// </summary>
        private string choice;

        /// <summary>
        /// データのバージョン
        /// </summary>
        private uint version;

        /// <summary>
        /// データのバージョン＋子供の数
        /// </summary>
        private uint versionAndCount;

        /// <summary>
        /// 子供の数
        /// </summary>
        private uint count;

        /// <summary>
        /// Make時のバージョン
        /// </summary>
        private uint makeVersion;

        /// <summary>
        /// 実際のデータ
        /// </summary>
        private BaseContent contentData;

        /// <summary>
        /// 子供のコンテントリスト
        /// </summary>
        private List<ContentData> childList =
            new List<ContentData>();

        #endregion

        #region プロパティ

        /// <summary>
        /// コンテント種別を取得、または設定します。
        /// </summary>
        public byte Kind
        {
            get
            {
                return contentKind;
            }
            set
            {
                contentKind = value;
            }
        }

        /// <summary>
        /// 選択肢用文字列を取得、または設定します。
        /// </summary>
        public string Choice
        {
            get
            {
                return choice;
            }
            set
            {
                choice = value;
            }
        }

        /// <summary>
        /// コンテントのバージョンを取得、または設定します。
        /// </summary>
        public uint Version
        {
            get
            {
                return version;
            }
            set
            {
                version = value;
            }
        }

        /// <summary>
        /// 子供のコンテントリストを取得します。
        /// </summary>
        public List<ContentData> Children
        {
            get
            {
                return childList;
            }
        }

        /// <summary>
        /// 実際のデータを取得、または設定します。
        /// </summary>
        public BaseContent Data
        {
            get
            {
                return contentData;
            }
            set
            {
                contentData = value;
            }
        }

        #endregion

        /// <summary>
        /// ContentDataクラスの新しいインスタンスを初期化します。
        /// </summary>
        public ContentData()
        {
        }

        /// <summary>
        /// このインスタンスの完全な記述を返します。
        /// </summary>
        /// <returns>入力として使用できる、このインスタンスの完全な記述を含む文字列。</returns>
        public override string ToString()
        {
			StringBuilder resultStr = new StringBuilder();

			// Kinds 6 and 40 cast Data to their own payload class, so Data must be the object
			// NewContentData creates for that kind; a mismatched payload throws
			// InvalidCastException.
			switch (Kind)
			{
				case 6:
					MessageContent message = (MessageContent)Data;
					
					resultStr.AppendLine(".Message");

					resultStr.AppendLine(".Speaker");
					resultStr.AppendLine(message.Speaker);
					resultStr.AppendLine("@Speaker");
					
					resultStr.AppendLine(".Body");
					resultStr.AppendLine(message.Message);
					resultStr.AppendLine("@Body");

					foreach (ContentData child in Children)
					{
						// Appending a child calls its ToString, so the whole subtree is rendered
						// depth-first inside this section before the closing marker.
						resultStr.Append(child);
					}

					resultStr.AppendLine("@Message");
					break;

				case 40:
					SerifContent serif = (SerifContent)Data;
					
					resultStr.AppendLine(".Serif");

					resultStr.AppendLine(".Speaker");
					// The speaker is written as its integer value, not as an enum name.
					resultStr.AppendLine(((int)serif.Speaker).ToString());
					resultStr.AppendLine("@Speaker");
					
					foreach (SerifData sd in serif.SerifDatas)
					{
						resultStr.Append(sd.ToString());
					}

					foreach (ContentData child in Children)
					{
						resultStr.Append(child);
					}

					resultStr.AppendLine("@Serif");
					break;

				default:
					resultStr.AppendLine(".Content");

					foreach (ContentData child in Children)
					{
						resultStr.Append(child);
					}

					resultStr.AppendLine("@Content");
					break;
			}

			return resultStr.ToString();
		}
	
        public override void Read(ShiftJisReader r)
        {
            contentKind = r.ReadByte();
            choice = r.ReadString();

            // The child count and the version share one 32-bit value; for example, a stored 5 ×
            // VersionOffset + 3 gives version 5 and three children.
            versionAndCount = r.ReadUInt32();
            version = versionAndCount / Const.VersionOffset;
            count = versionAndCount % Const.VersionOffset;
            // Children are read recursively here, before this node's payload, so each child's
            // whole subtree comes ahead of that payload in the file.
            while (count > 0)
            {
                ContentData child = new ContentData();
                child.Read(r);
                Children.Add(child);
                count--;
            }

            // The extra build version is present only when the version equals DataVersion5; any
            // other version has no such field.
            if (Version == Const.DataVersion5)
            {
                makeVersion = r.ReadUInt32();
            }

            // The payload class depends on contentKind, so it can only be created after the kind
            // byte has been read.
            contentData = NewContentData();
            contentData.Read(r);
        }

        public override void Write(ShiftJisWriter w)
        {
            w.Write(contentKind);
            w.Write(choice);
            // The count comes from Children.Count rather than the count field, so children added
            // or removed since Read are reflected; two children at version V are written as 2 + V
            // × VersionOffset.
            w.Write((uint)Children.Count + version * Const.VersionOffset);

            foreach (ContentData child in Children)
            {
                child.Write(w);
            }

            if (Version == Const.DataVersion5)
            {
                w.Write(makeVersion);
            }

            contentData.Write(w);
        }

        /// <summary>
        /// コンテント種別にあった、データを作成します。
        /// </summary>
        /// <returns>作成したデータクラス。</returns>
        private BaseContent NewContentData()
        {
            // Kinds without a dedicated class fall back to BaseContent, which receives the kind
            // byte itself.
            switch (contentKind)
            {
                case 13:
                    return new AbilityCheckContent();
                case 8:
                    return new ViewChangeContent();
                case 11:
                    return new EffectContent();
                case 40:
                    return new SerifContent();
                case 6:
                    return new MessageContent();
                default:
                    return new BaseContent(contentKind);
            }
        }
    }
}
