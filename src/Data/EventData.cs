/*
 * Holds one event: a list of starting content trees and, when the fire flag is set, a list of
 * system hook numbers and a string collection of key codes. The flag is fixed at construction and
 * decides whether Read and Write handle the last two parts, so a record must be read with the same
 * flag it was written with. WidCard builds its events with false, while MenuData uses the default
 * of true.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Collections.Specialized;
using System.Windows.Forms;

namespace QuariTra.Data
{
	/// <summary>
	/// イベントを表します。
	/// </summary>
	public class EventData : FileIO
	{
		/// <summary>
		/// 発火するかどうかを指定するフラグ
		/// </summary>
		private bool fire;

		/// <summary>
		/// イベントの開始要素
		/// </summary>
		private List<ContentData> startList =
			new List<ContentData>();

		/// <summary>
		/// システムフック
		/// </summary>
		private List<int> systemFire =
			new List<int>();

		/// <summary>
		/// キーコードのリスト
		/// </summary>
		private StringCollection keycodeList =
			new StringCollection();

		/// <summary>
		/// EventDataクラスの新しいインスタンスを初期化します。
		/// </summary>
		public EventData() : this(true) { }

		/// <summary>
		/// 発火するかどうかを指定して、EventDataクラスの新しいインスタンスを
		/// 初期化します。
		/// </summary>
		/// <param name="isfire">発火するかどうか</param>
		public EventData(bool isfire)
		{
			fire = isfire;
		}

		/// <summary>
		/// このイベントデータのテキスト表現を返します。
		/// （搭載プログラムに渡す文字列ではありません。）
		/// </summary>
		/// <returns>このイベントデータのテキスト表記</returns>
		public override string ToString()
		{
			StringBuilder resultStr = new StringBuilder();
			
			resultStr.AppendLine(".Event");
			// Only the starting content trees are rendered; hook numbers and key codes do not
			// appear in the text.
			foreach (ContentData cd in Starts)
			{
				resultStr.Append(cd.ToString());
			}
			resultStr.AppendLine("@Event");

			return resultStr.ToString();
		}

		public override void Read(ShiftJisReader r)
		{
			uint startsCount = r.ReadUInt32();
			while (startsCount > 0)
			{
				ContentData cd = new ContentData();
				cd.Read(r);
				Starts.Add(cd);
				startsCount--;
			}

			// Without the fire flag nothing follows the content trees, so the next field of the
			// enclosing record starts right here.
			if (fire)
			{
				uint fireCount = r.ReadUInt32();
				while (fireCount > 0)
				{
					SystemFireNumbers.Add(r.ReadInt32());
					fireCount--;
				}

				// The collection that is read replaces the existing one instead of being appended
				// to it.
				keycodeList = r.ReadStringCollection();
			}
		}

		public override void Write(ShiftJisWriter w)
		{
			w.Write(Starts.Count);
			foreach (ContentData cd in Starts)
			{
				cd.Write(w);
			}

			if (fire)
			{
				w.Write(SystemFireNumbers.Count);
				foreach (int sfn in SystemFireNumbers)
				{
					w.Write(sfn);
				}

				w.Write(KeyCodes);
			}
		}

		/// <summary>
		/// イベントの開始要素を取得します。
		/// </summary>
		public List<ContentData> Starts
		{
			get
			{
				return startList;
			}
		}

		/// <summary>
		/// システムフックを取得します。
		/// </summary>
		public List<int> SystemFireNumbers
		{
			get
			{
				return systemFire;
			}
		}

		/// <summary>
		/// キーコードのリストを取得します。
		/// </summary>
		public StringCollection KeyCodes
		{
			get
			{
				return keycodeList;
			}
		}
	}
}
