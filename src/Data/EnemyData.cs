using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace QuariTra.Data
{
	/// <summary>
	/// バトルに配置するエネミーカードのデータを表します。
	/// </summary>
	public class EnemyData : FileIO
	{
		#region フィールド

		/// <summary>
		/// キャストカードの識別番号
		/// </summary>
		private uint castId;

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
		/// 逃走フラグ
		/// </summary>
		private byte escape;

		/// <summary>
		/// イベントリスト
		/// </summary>
		private List<EventData> eventList =
			new List<EventData>();

		#endregion

		#region プロパティ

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

		#endregion

		/// <summary>
		/// EnemyDataクラスの新しいインスタンスを初期化します。
		/// </summary>
		public EnemyData() { }

		/// <summary>
		/// エネミーカード情報を表す文字列を返します。
		/// （搭載プログラムに渡す文字列ではありません。）
		/// </summary>
		/// <returns>エネミーカード情報を表す文字列</returns>
		public override string ToString()
		{
			StringBuilder resultStr = new StringBuilder();

			resultStr.Append(".Enemy ");
			resultStr.AppendLine(castId.ToString());

			foreach (EventData ed in Events)
			{
				resultStr.Append(ed.ToString());
			}

			resultStr.AppendLine("@Enemy");

			return resultStr.ToString();
		}

		public override void Read(ShiftJisReader r)
		{
			castId = r.ReadUInt32();

			#region イベントリスト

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
			escape = r.ReadByte();
		}

		public override void Write(ShiftJisWriter w)
		{
			w.Write(castId);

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
			w.Write(escape);
		}
	}
}
