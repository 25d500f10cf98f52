/*
 * Holds one world item card of a given kind, read from and written to a binary record whose layout
 * depends on both the kind and the version. The record starts with a kind byte, the image, the
 * name, a combined file number and version, and the effect fields and list. These are followed by
 * the modifiers, sounds, five key codes and a combined rarity and fix byte. Scenario name, author,
 * events and a hold flag follow only when the version is above 2, with a build version added for
 * DataVersion5. The tail then differs: beast cards end after the level plus an extra byte in
 * DataVersion5, skill cards end after a second count, and other kinds carry a price and three
 * possession modifiers.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace QuariTra.Data
{
	/// <summary>
	/// ワールドアイテムのカードを表します。
	/// </summary>
	public class WidCard : FileIO
	{
		#region フィールド

		/// <summary>
		/// ワールドアイテム種別
		/// </summary>
		private byte widid;

		/// <summary>
		/// ワールドアイテムの名前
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
		/// 身体的要素
		/// </summary>
		private uint proper_body;

		/// <summary>
		/// 精神的要素
		/// </summary>
		private int proper_mind;

		/// <summary>
		/// 詠唱するかどうか
		/// </summary>
		private byte voice;

		/// <summary>
		/// 効果の範囲
		/// </summary>
		private byte range;

		/// <summary>
		/// 効果の目標
		/// </summary>
		private byte target;

		/// <summary>
		/// 効果属性
		/// </summary>
		private byte attribute;

		/// <summary>
		/// 抵抗属性
		/// </summary>
		private byte resist;

		/// <summary>
		/// 効果の成功確率
		/// </summary>
		private int success;

		/// <summary>
		/// 視覚効果の種類
		/// </summary>
		private byte visual;

		/// <summary>
		/// 効果の配列
		/// </summary>
		private List<EffectData> effectList =
			new List<EffectData>();

		/// <summary>
		/// 素早さ
		/// </summary>
		private int add_avoid;

		/// <summary>
		/// 抵抗力
		/// </summary>
		private int add_resist;

		/// <summary>
		/// 防御力
		/// </summary>
		private int add_armor;

		/// <summary>
		/// 音
		/// </summary>
		private string wav1;

		/// <summary>
		/// 音2
		/// </summary>
		private string wav2;

		/// <summary>
		/// 配布キーコードのリスト
		/// </summary>
		private string[] keyCode =
			new string[5];

		/// <summary>
		/// 希少度
		/// </summary>
		private byte rarityANDfix;

		/// <summary>
		/// シナリオ名
		/// </summary>
		private string scenarioName;

		/// <summary>
		/// 著者名
		/// </summary>
		private string author;

		/// <summary>
		/// イベントリスト
		/// </summary>
		private List<EventData> eventList =
			new List<EventData>();

		/// <summary>
		/// 持ち越せるかどうか
		/// </summary>
		private byte hold;

		/// <summary>
		/// ソフトウェアのバージョン
		/// </summary>
		private uint makeVersion;

		/// <summary>
		/// レベル＆アイテムの残り使用可能回数
		/// </summary>
		private uint levelORcount;

		/// <summary>
		/// アイテムの初期使用可能回数＆スキルの残り使用可能回数
		/// </summary>
		private uint skilluseORinitcount;

		/// <summary>
		/// 不退対象でないか
		/// </summary>
		private byte hutai;

		/// <summary>
		/// アイテムの買値
		/// </summary>
		private uint price;

		/// <summary>
		/// 所持中の修正値：素早さ
		/// </summary>
		private int possess_avoid;

		/// <summary>
		/// 所持中の修正値：抵抗力
		/// </summary>
		private int possess_resist;

		/// <summary>
		/// 所持中の修正値：防御力
		/// </summary>
		private int possess_armor;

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
				// The kind is set only by a constructor, because Read discards the kind byte from
				// the file.
				return (WidIDtype)widid;
			}
		}

		/// <summary>
		/// 画像データを取得、または設定します。
		/// </summary>
		public ImageData Image
		{
			get
			{
				return image;
			}
			set
			{
				image = value;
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
				// The version is the quotient of the combined value by VersionOffset; for example,
				// 4 × VersionOffset + 12 gives version 4.
				return numberANDversion / Const.VersionOffset;
			}
			set
			{
				// The current file number is read back first, so setting the version keeps it; a
				// value of 3 with file number 12 stores 12 + 3 × VersionOffset.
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
				// The file number is the remainder by VersionOffset, so it is always below
				// VersionOffset.
				return numberANDversion % Const.VersionOffset;
			}
			set
			{
				// The version part is preserved; a file number of VersionOffset or more carries
				// into the version, so VersionOffset + 1 raises the version by one and leaves file
				// number 1.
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

		/// <summary>
		/// 身体的要素を取得、または設定します。
		/// </summary>
		public 身体的要素 BodyFactor
		{
			get
			{
				return (身体的要素)proper_body;
			}
			set
			{
				proper_body = (uint)value;
			}
		}

		/// <summary>
		/// 精神的要素を取得、または設定します。
		/// </summary>
		public 精神的要素 MindFactor
		{
			get
			{
				return (精神的要素)proper_mind;
			}
			set
			{
				proper_mind = (int)value;
			}
		}

		/// <summary>
		/// 詠唱をするかを取得、または設定します。
		/// </summary>
		public bool NeedCast
		{
			get
			{
				// Any nonzero byte counts as true; the setter only ever stores 0 or 1.
				return voice != 0;
			}
			set
			{
				voice = (byte)(value ? 1 : 0);
			}
		}

		/// <summary>
		/// 効果の範囲を取得、または設定します。
		/// </summary>
		public 効果範囲 Range
		{
			get
			{
				return (効果範囲)range;
			}
			set
			{
				range = (byte)value;
			}
		}

		/// <summary>
		/// 効果の目標を取得、または設定します。
		/// </summary>
		public 効果目標 Target
		{
			get
			{
				return (効果目標)target;
			}
			set
			{
				target = (byte)value;
			}
		}

		/// <summary>
		/// 効果属性を取得、または設定します。
		/// </summary>
		public 効果属性 EffectAttribute
		{
			get
			{
				return (効果属性)attribute;
			}
			set
			{
				attribute = (byte)value;
			}
		}

		/// <summary>
		/// 効果に対する抵抗属性を取得、または設定します。
		/// </summary>
		public 抵抗属性 ResistAttribute
		{
			get
			{
				return (抵抗属性)resist;
			}
			set
			{
				resist = (byte)value;
			}
		}

		/// <summary>
		/// 効果の成功確率を取得、または設定します。
		/// </summary>
		public int SuccessRate
		{
			get
			{
				return success;
			}
			set
			{
				// The value is clamped to the range MinSuccessRate to MaxSuccessRate; Read assigns
				// the field directly, so a rate read from a file is not clamped.
				if (value < Const.MinSuccessRate)
				{
					success = Const.MinSuccessRate;
					return;
				}
				else if (value > Const.MaxSuccessRate)
				{
					success = Const.MaxSuccessRate;
					return;
				}

				success = value;
			}
		}

		/// <summary>
		/// 視覚効果の種類を取得、または設定します。
		/// </summary>
		public 視覚効果 VisualEffect
		{
			get
			{
				return (視覚効果)visual;
			}
			set
			{
				visual = (byte)value;
			}
		}

		/// <summary>
		/// 効果のリストを取得します。
		/// </summary>
		public List<EffectData> Effects
		{
			get
			{
				return effectList;
			}
		}

		/// <summary>
		/// 使用時に修正される値「素早さ」を取得、または設定します。
		/// </summary>
		public int AvoidModifyUsing
		{
			get
			{
				return add_avoid;
			}
			set
			{
				// The same MinModifyMount to MaxModifyMount clamp applies to all six modifier
				// properties, but Read stores all six fields without clamping.
				if (value < Const.MinModifyMount)
				{
					add_avoid = Const.MinModifyMount;
					return;
				}
				else if (value > Const.MaxModifyMount)
				{
					add_avoid = Const.MaxModifyMount;
					return;
				}

				add_avoid = value;
			}
		}

		/// <summary>
		/// 使用時に修正される値「抵抗力」を取得、または設定します。
		/// </summary>
		public int ResistModifyUsing
		{
			get
			{
				return add_resist;
			}
			set
			{
				if (value < Const.MinModifyMount)
				{
					add_resist = Const.MinModifyMount;
					return;
				}
				else if (value > Const.MaxModifyMount)
				{
					add_resist = Const.MaxModifyMount;
					return;
				}

				add_resist = value;
			}
		}

		/// <summary>
		/// 使用時に修正される値「防御力」を取得、または設定します。
		/// </summary>
		public int ArmorModifyUsing
		{
			get
			{
				return add_armor;
			}
			set
			{
				if (value < Const.MinModifyMount)
				{
					add_armor = Const.MinModifyMount;
					return;
				}
				else if (value > Const.MaxModifyMount)
				{
					add_armor = Const.MaxModifyMount;
					return;
				}

				add_armor = value;
			}
		}

		/// <summary>
		/// 使用時に再生される音ファイル名を取得、または設定します。
		/// </summary>
		public string SoundOnUsing
		{
			get
			{
				return wav1;
			}
			set
			{
				wav1 = value;
			}
		}

		/// <summary>
		/// 効果発生時に再生される音ファイル名を取得、または設定します。
		/// </summary>
		public string SoundOnEffect
		{
			get
			{
				return wav2;
			}
			set
			{
				wav2 = value;
			}
		}

		/// <summary>
		/// キーコードのリストを取得します。
		/// </summary>
		public string[] KeyCode
		{
			get
			{
				return keyCode;
			}
		}

		/// <summary>
		/// 希少度を取得、または設定します。
		/// </summary>
		public 希少度 Rarity
		{
			get
			{
				// The rarity is the remainder of the combined byte by CardFixMarkOffset, and the
				// fix mark is the quotient.
				return (希少度)(rarityANDfix % Const.CardFixMarkOffset);
			}
			set
			{
				// The fix state is read before the rarity changes, so it is kept; rarity 2 on a
				// card that is not fixed stores 2 + CardFixMarkOffset.
				rarityANDfix = (byte)((byte)value + (FixPossession
					? 0 : Const.CardFixMarkOffset));
			}
		}

		/// <summary>
		/// 固定化の所持カードであるかどうかを取得、または設定します。
		/// </summary>
		public bool FixPossession
		{
			get
			{
				// A quotient of 0 means fixed, so a fixed card stores the bare rarity and an
				// unfixed card adds CardFixMarkOffset.
				return rarityANDfix / Const.CardFixMarkOffset == 0;
			}
			set
			{
				// The rarity is taken from the current byte first, so changing the fix state
				// leaves the rarity as it was.
				rarityANDfix = (byte)((byte)Rarity + (value ?
					0 : Const.CardFixMarkOffset));
			}
		}

		/// <summary>
		/// シナリオ名を取得、または設定します。
		/// </summary>
		public string ScenarioName
		{
			get
			{
				return scenarioName;
			}
			set
			{
				scenarioName = value;
			}
		}

		/// <summary>
		/// 著者名を取得、または設定します。
		/// </summary>
		public string AuthorName
		{
			get
			{
				return author;
			}
			set
			{
				author = value;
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
		/// 持ち込み確保を取得、または設定します。
		/// </summary>
		public bool HoldCard
		{
			get
			{
				return hold != 0;
			}
			set
			{
				hold = (byte)(value ? 1 : 0);
			}
		}

		/// <summary>
		/// レベルを取得、または設定します。
		/// </summary>
		public uint Level
		{
			get
			{
				// Level and ItemRemainUseCount read and write this same field, so setting one
				// changes the other.
				return levelORcount;
			}
			set
			{
				levelORcount = value;
			}
		}

		/// <summary>
		/// アイテムの残り使用可能回数を取得、または設定します。
		/// </summary>
		public uint ItemRemainUseCount
		{
			get
			{
				return levelORcount;
			}
			set
			{
				levelORcount = value;
			}
		}

		/// <summary>
		/// 不退対象かどうかを取得、または設定します。
		/// </summary>
		public bool HutaiBeast
		{
			get
			{
				// The stored byte is inverted: 0 means true, and the setter writes 1 for false.
				return hutai == 0;
			}
			set
			{
				hutai = (byte)(value ? 0 : 1);
			}
		}

		/// <summary>
		/// スキルの残り使用可能回数を取得、または設定します。
		/// </summary>
		public uint SkillRemainUseCount
		{
			get
			{
				// SkillRemainUseCount and ItemInitialUseCount share this field, so setting one
				// changes the other.
				return skilluseORinitcount;
			}
			set
			{
				skilluseORinitcount = value;
			}
		}

		/// <summary>
		/// アイテムの初期使用可能回数を取得、または設定します。
		/// </summary>
		public uint ItemInitialUseCount
		{
			get
			{
				return skilluseORinitcount;
			}
			set
			{
				skilluseORinitcount = value;
			}
		}

		/// <summary>
		/// アイテムの買値を取得、または設定します。
		/// </summary>
		public uint ItemPrice
		{
			get
			{
				return price;
			}
			set
			{
				// Only an upper bound applies here; values above ItemPriceMax become ItemPriceMax,
				// and Read stores the price without this check.
				if (value > Const.ItemPriceMax)
				{
					price = Const.ItemPriceMax;
					return;
				}

				price = value;
			}
		}

		/// <summary>
		/// 所持中に付加される値「素早さ」を取得、または設定します。
		/// </summary>
		public int PossessModifyAvoid
		{
			get
			{
				return possess_avoid;
			}
			set
			{
				if (value < Const.MinModifyMount)
				{
					possess_avoid = Const.MinModifyMount;
					return;
				}
				else if (value > Const.MaxModifyMount)
				{
					possess_avoid = Const.MaxModifyMount;
					return;
				}

				possess_avoid = value;
			}
		}

		/// <summary>
		/// 所持中に付加される値「抵抗力」を取得、または設定します。
		/// </summary>
		public int PossessModifyResist
		{
			get
			{
				return possess_resist;
			}
			set
			{
				if (value < Const.MinModifyMount)
				{
					possess_resist = Const.MinModifyMount;
					return;
				}
				else if (value > Const.MaxModifyMount)
				{
					possess_resist = Const.MaxModifyMount;
					return;
				}

				possess_resist = value;
			}
		}

		/// <summary>
		/// 所持中に付加される値「防御力」を取得、または設定します。
		/// </summary>
		public int PossessModifyArmor
		{
			get
			{
				return possess_armor;
			}
			set
			{
				if (value < Const.MinModifyMount)
				{
					possess_armor = Const.MinModifyMount;
					return;
				}
				else if (value > Const.MaxModifyMount)
				{
					possess_armor = Const.MaxModifyMount;
					return;
				}

				possess_armor = value;
			}
		}

		/// <summary>
		/// リサイクル配布かどうかを返します。
		/// </summary>
		public bool IsRecycle
		{
			get
			{
				// The five key codes are checked in order and the property returns true as soon as
				// one equals the literal; null entries simply do not match.
				for (int i = 0; i < 5; i++)
				{
					if (KeyCode[i] == "リサイクル")
					{
						return true;
					}
				}

				return false;
			}
		}

		#endregion

		/// <summary>
		/// WidCardクラスの新しいインスタンスを初期化します。
		/// </summary>
		public WidCard()
		{
		}

		/// <summary>
		/// ワールドアイテム種別を指定して、WidCardクラスの新しいインスタンスを
		/// 初期化します。
		/// </summary>
		/// <param name="id">ワールドアイテム種別</param>
		public WidCard(WidIDtype id)
		{
			// Only the kind is set; every other field keeps its default until it is assigned or
			// read.
			widid = (byte)id;
		}

		/// <summary>
		/// ワールドアイテム種別を指定して、かつファイルから読み込んで、WidCardクラスの新しい
		/// インスタンスを初期化します。
		/// </summary>
		/// <param name="id">ワールドアイテム種別</param>
		/// <param name="fullpath">完全パス</param>
		public WidCard(WidIDtype id, string fullpath)
		{
			// The kind is assigned before reading because Read skips the kind byte in the file and
			// the tail of the record depends on this value.
			widid = (byte)id;
			Read(fullpath);
		}

		/// <summary>
		/// 他のWidCardからコピーして、新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="src">コピー元</param>
		public WidCard(WidCard src)
		{
			widid = src.widid;
			// The assignment goes through baseBitmap, so the new ImageData shares the source's
			// Bitmap object but builds its own transparent copy and size.
			image.baseBitmap = src.image.baseBitmap;
			name = src.name;
			numberANDversion = src.numberANDversion;
			expression = src.expression;
			proper_body = src.proper_body;
			proper_mind = src.proper_mind;
			voice = src.voice;
			range = src.range;
			target = src.target;
			attribute = src.attribute;
			resist = src.resist;
			success = src.success;
			visual = src.visual;
			// The new lists and the key-code array are separate containers, but they hold the same
			// EffectData and EventData objects as the source.
			effectList = new List<EffectData>(src.effectList);
			add_avoid = src.add_avoid;
			add_resist = src.add_resist;
			add_armor = src.add_armor;
			wav1 = src.wav1;
			wav2 = src.wav2;
			keyCode = (string[])src.keyCode.Clone();
			rarityANDfix = src.rarityANDfix;
			scenarioName = src.scenarioName;
			author = src.author;
			eventList = new List<EventData>(src.eventList);
			hold = src.hold;
			makeVersion = src.makeVersion;
			levelORcount = src.levelORcount;
			skilluseORinitcount = src.skilluseORinitcount;
			hutai = src.hutai;
			price = src.price;
			possess_avoid = src.possess_avoid;
			possess_resist = src.possess_resist;
			possess_armor = src.possess_armor;
		}

		public override void Read(ShiftJisReader r)
		{
			// The kind byte is read and discarded; widid keeps the value set by the constructor,
			// and Write emits that value in its place.
			r.ReadByte();	// kindの読み出し
			image.Read(r);
			name = r.ReadString();
			// This single value carries both the file number and the version that the later checks
			// in this method depend on.
			numberANDversion = r.ReadUInt32();
			expression = r.ReadString();
			proper_body = r.ReadUInt32();
			proper_mind = r.ReadInt32();
			voice = r.ReadByte();
			range = r.ReadByte();
			target = r.ReadByte();
			attribute = r.ReadByte();
			resist = r.ReadByte();
			success = r.ReadInt32();
			visual = r.ReadByte();

			// A zero count reads no entries and moves straight on to the three usage modifiers.
			uint effectCount = r.ReadUInt32();
			while(effectCount > 0)
			{
				EffectData ed = new EffectData();
				ed.Read(r);
				Effects.Add(ed);
				effectCount--;
			}

			add_avoid = r.ReadInt32();
			add_resist = r.ReadInt32();
			add_armor = r.ReadInt32();
			wav1 = r.ReadString();
			wav2 = r.ReadString();
			keyCode[0] = r.ReadString();
			keyCode[1] = r.ReadString();
			keyCode[2] = r.ReadString();
			keyCode[3] = r.ReadString();
			keyCode[4] = r.ReadString();
			rarityANDfix = r.ReadByte();
			// Version is derived from numberANDversion, so this check has to come after that field
			// is read; versions 2 and below have none of the fields that follow.
			if (Version > 2)
			{
				scenarioName = r.ReadString();
				author = r.ReadString();

				uint eventCount = r.ReadUInt32();
				while (eventCount > 0)
				{
					// Events in this record are built without the fire flag, so each one holds
					// only its content trees.
					EventData evd = new EventData(false);
					evd.Read(r);
					Events.Add(evd);
					eventCount--;
				}

				hold = r.ReadByte();

				if (Version == Const.DataVersion5)
				{
					makeVersion = r.ReadUInt32();
				}
			}

			// Every kind and version stores the level or the remaining count at this point.
			levelORcount = r.ReadUInt32();

			// Beast cards end after the level, adding the byte behind HutaiBeast only in
			// DataVersion5, and never reach the second count, the price or the modifiers.
			if (widid == (byte)WidIDtype.CT_No0_Beast)
			{
				if (Version == Const.DataVersion5)
				{
					hutai = r.ReadByte();
				}
				return;
			}
			else
			{
				skilluseORinitcount = r.ReadUInt32();
			}

			// Skill cards end after the second count; every other kind continues with the price
			// and the possession modifiers.
			if (widid == (byte)WidIDtype.CT_No3_Skill)
			{
				return;
			}

			price = r.ReadUInt32();
			possess_avoid = r.ReadInt32();
			possess_resist = r.ReadInt32();
			possess_armor = r.ReadInt32();
		}

		public override void Write(ShiftJisWriter w)
		{
			// Read discards this byte, but Write emits the kind held in widid.
			w.Write(widid);
			image.Write(w);
			w.Write(name);
			w.Write(numberANDversion);
			w.Write(expression);
			w.Write(proper_body);
			w.Write(proper_mind);
			w.Write(voice);
			w.Write(range);
			w.Write(target);
			w.Write(attribute);
			w.Write(resist);
			w.Write(success);
			w.Write(visual);

			#region 効果のリスト

			// The count is written before the entries so that Read can loop over exactly that many
			// EffectData records.
			w.Write(Effects.Count);
			foreach (EffectData ed in Effects)
			{
				ed.Write(w);
			}

			#endregion

			w.Write(add_avoid);
			w.Write(add_resist);
			w.Write(add_armor);
			w.Write(wav1);
			w.Write(wav2);
			w.Write(keyCode[0]);
			w.Write(keyCode[1]);
			w.Write(keyCode[2]);
			w.Write(keyCode[3]);
			w.Write(keyCode[4]);
			w.Write(rarityANDfix);

			// The branch conditions below mirror Read exactly; changing one side without the other
			// shifts every later field.
			if (Version > 2)
			{
				w.Write(scenarioName);
				w.Write(author);

				#region イベントリスト

				w.Write(Events.Count);
				foreach (EventData evd in Events)
				{
					evd.Write(w);
				}

				#endregion

				w.Write(hold);

				if (Version == Const.DataVersion5)
				{
					w.Write(makeVersion);
				}
			}

			w.Write(levelORcount);

			if (widid == (byte)WidIDtype.CT_No0_Beast)
			{
				if (Version == Const.DataVersion5)
				{
					w.Write(hutai);
				}
				return;
			}
			else
			{
				w.Write(skilluseORinitcount);
			}

			if (widid == (byte)WidIDtype.CT_No3_Skill)
			{
				return;
			}

			w.Write(price);
			w.Write(possess_avoid);
			w.Write(possess_resist);
			w.Write(possess_armor);
		}
	}
}
