using System;
using System.Windows.Forms;

namespace QuariTra.Data
{
	/// <summary>
	/// ワールドアイテム情報を表します。
	/// </summary>
	public class WidInfo : FileIO
	{
		#region フィールド

		/// <summary>
		/// ワールドアイテムの種類
		/// </summary>
		private byte widid;

		/// <summary>
		/// ワールドアイテムの名称
		/// </summary>
		private string name;

		/// <summary>
		/// ワールドアイテムの管理番号＋バージョン
		/// </summary>
		private uint numberANDversion;

		/// <summary>
		/// ワールドアイテムの説明
		/// </summary>
		private string expression;

		/// <summary>
		/// 画像データ
		/// </summary>
		private ImageData image =
			new ImageData();

		#endregion

		#region プロパティ

		/// <summary>
		/// ワールドアイテムの種類を取得します。
		/// </summary>
		public WidIDtype WidID
		{
			get
			{
				return (WidIDtype)widid;
			}
		}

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
		/// ワールドアイテム名を取得、または設定します。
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
		/// ワールドアイテムのバージョンを取得、または設定します。
		/// </summary>
		public uint Version
		{
			get
			{
				// Same packing as in WidCard: the quotient by VersionOffset is the version, and
				// the remainder is the file number.
				return numberANDversion / Const.VersionOffset;
			}
			set
			{
				numberANDversion = FileNumber + value * Const.VersionOffset;
			}
		}

		/// <summary>
		/// 管理番号を取得、または設定します。
		/// </summary>
		public uint FileNumber
		{
			get
			{
				return numberANDversion % Const.VersionOffset;
			}
			set
			{
				numberANDversion = value + Version * Const.VersionOffset;
			}
		}

		/// <summary>
		/// ワールドアイテムの説明を取得、または設定します。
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

		#endregion
		
		/// <summary>
		/// WidInfoクラスの新しいインスタンスを初期化します。
		/// </summary>
		public WidInfo()
		{
		}

		/// <summary>
		/// ファイルから読み込んで、WidInfoクラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="fullpath">完全パス</param>
		public WidInfo(string fullpath) : base(fullpath)
		{
		}

		public override void Read(ShiftJisReader r)
		{
			// Reads only the header that WidCard.Write puts first: kind, image, name, packed
			// number and version, and description. The rest of a card file is left unread.
			widid = r.ReadByte();
			image.Read(r);
			name = r.ReadString();
			numberANDversion = r.ReadUInt32();
			expression = r.ReadString();
		}

		public override void Write(ShiftJisWriter w)
		{
			// Writes only the header, so saving a WidInfo gives a record without the card body.
			w.Write(widid);
		    image.Write(w);
			w.Write(name);
			w.Write(numberANDversion);
			w.Write(expression);
		}
	}
}
