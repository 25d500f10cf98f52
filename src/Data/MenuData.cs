/*
 * Holds a menu card record: a kind byte, an image, a name, a version, an expression string, a list
 * of events, a flag name, a scale, a position and an image file name. Read and Write process these
 * in exactly that order, with the event list stored as a 32-bit count followed by each EventData.
 * Events are built with the default constructor, so each one also carries its system hook numbers
 * and key codes. ToString renders only the expression and the events.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace QuariTra.Data
{
	/// <summary>
	/// メニューのデータを表します。
	/// </summary>
	public class MenuData : FileIO
	{
		#region フィールド

		/// <summary>
		/// 種別
		/// </summary>
		private byte kindp;

		/// <summary>
		/// 名称
		/// </summary>
		private string name;

		/// <summary>
		/// バージョン
		/// </summary>
		private uint version;

		/// <summary>
		/// EXPRESSION
		/// </summary>
		private string expression;

		/// <summary>
		/// フラグ
		/// </summary>
		private string flag;

		/// <summary>
		/// 拡大率
		/// </summary>
		private uint scale;

		/// <summary>
		/// 左端位置
		/// </summary>
		private int left;

		/// <summary>
		/// 上端位置
		/// </summary>
		private int top;

		/// <summary>
		/// 画像ファイル名
		/// </summary>
		private string imageFile;

		/// <summary>
		/// 画像データ
		/// </summary>
		private ImageData image =
			new ImageData();

		/// <summary>
		/// イベントリスト
		/// </summary>
		private List<EventData> eventList =
			new List<EventData>();

		#endregion

		#region プロパティ

		/// <summary>
		/// 画像情報を取得します。
		/// </summary>
		public ImageData Image
		{
			get
			{
				return image;
			}
		}

		/// <summary>
		/// メニューカードの名前を取得、または設定します。
		/// </summary>
		public string CardName
		{
			get
			{
				return name;
			}
			set
			{
				name = value;
			}
		}

		/// <summary>
		/// このメニューカードのバージョンを取得、または設定します。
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
		/// EXPRESSIONを取得、または設定します。
		/// </summary>
		public string Expression
		{
			get
			{
				return expression;
			}
			set
			{
				expression = value;
			}
		}

		/// <summary>
		/// イベントリストを取得します。
		/// </summary>
		public List<EventData> Events
		{
			get
			{
				return eventList;
			}
		}

		/// <summary>
		/// 関連するフラグ名を取得、または設定します。
		/// </summary>
		public string FlagName
		{
			get
			{
				return flag;
			}
			set
			{
				flag = value;
			}
		}

		/// <summary>
		/// カードの拡大率を取得、または設定します。
		/// </summary>
		public uint Scale
		{
			get
			{
				return scale;
			}
			set
			{
				// Values are clamped to the range CardScaleMin to CardScaleMax; Read assigns the
				// field directly, so a scale read from a file is kept as stored.
				if (value < Const.CardScaleMin)
				{
					scale = Const.CardScaleMin;
					return;
				}
				else if (value > Const.CardScaleMax)
				{
					scale = Const.CardScaleMax;
					return;
				}

				scale = value;
			}
		}

		/// <summary>
		/// 表示する左端の画面座標を取得、または設定します。
		/// </summary>
		public int Left
		{
			get
			{
				return left;
			}
			set
			{
				left = value;
			}
		}

		/// <summary>
		/// 表示する上端の画面座標を取得、または設定します。
		/// </summary>
		public int Top
		{
			get
			{
				return top;
			}
			set
			{
				top = value;
			}
		}

		/// <summary>
		/// 読み込む画像ファイル名を取得、または設定します。
		/// </summary>
		public string ImageFileName
		{
			get
			{
				return imageFile;
			}
			set
			{
				imageFile = value;
			}
		}

		#endregion

		/// <summary>
		/// MenuCardクラスの新しいインスタンスを初期化します。
		/// </summary>
		public MenuData() { }

		/// <summary>
		/// システム効果情報を表す文字列を返します。
		/// （搭載プログラムに渡す文字列ではありません。）
		/// </summary>
		/// <returns>システム効果情報を表す文字列</returns>
		public override string ToString()
		{
			StringBuilder resultStr = new StringBuilder();

			resultStr.AppendLine(".Menu");

			resultStr.AppendLine(".Expression");
			// A null or empty expression still produces the opening and closing markers, with
			// nothing between them.
			if (!String.IsNullOrEmpty(Expression))
			{
				resultStr.AppendLine(Expression);
			}
			resultStr.AppendLine("@Expression");

			foreach (EventData ed in Events)
			{
				resultStr.Append(ed.ToString());
			}

			resultStr.AppendLine("@Menu");

			return resultStr.ToString();
		}
		
		public override void Read(ShiftJisReader r)
		{
			// The kind byte is kept only so that Write can emit it back unchanged; no property
			// exposes it.
			kindp = r.ReadByte();
			// The image sits right after the kind byte; ImageData.Read consumes its size field
			// and, if that size is nonzero, the image bytes.
			image.Read(r);
			name = r.ReadString();
			version = r.ReadUInt32();
			expression = r.ReadString();

			#region イベントリスト

			// A count of zero adds no events and moves straight on to the flag name.
			uint eventCount = r.ReadUInt32();
			while (eventCount > 0)
			{
				EventData ev = new EventData();
				ev.Read(r);
				Events.Add(ev);
				eventCount--;
			}

			#endregion

			flag = r.ReadString();
			scale = r.ReadUInt32();
			left = r.ReadInt32();
			top = r.ReadInt32();
			imageFile = r.ReadString();
		}

		public override void Write(ShiftJisWriter w)
		{
			w.Write(kindp);
			// ImageData.Write re-encodes the bitmap as BMP, so the image bytes written can differ
			// from the bytes that were read.
			image.Write(w);
			w.Write(name);
			w.Write(version);
			w.Write(expression);

			#region イベントリスト

			w.Write(Events.Count);
			foreach (EventData ev in Events)
			{
				ev.Write(w);
			}

			#endregion

			w.Write(flag);
			w.Write(scale);
			w.Write(left);
			w.Write(top);
			w.Write(imageFile);
		}
	}
}
