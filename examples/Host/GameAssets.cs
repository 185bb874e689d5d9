using System.Collections.Generic;

using UnityEngine;

using Framework.Types;

using Game.Chips;
using Game.Data;
using Game.Effects;
using Game.Fields;
using Game.Services;
using Game.Settings;

namespace Host
{
	/// <summary>
	/// The assets a Unity project would hold (chip and effect prefabs, settings, the audio list),
	/// registered in the engine stand-in, and the field built from a text layout, one letter a cell.
	/// </summary>
	public static class GameAssets
	{
		#region Fields

		public const string SMOKE_EFFECT_ASSET_ID = "Effects/SmokeEffect";
		public const string GENERATED_CHIP_ASSET_ID = "Chips/SquareBombChip";

		/// <summary>
		/// The letter of each chip asset in a layout; '.' is an empty cell.
		/// </summary>
		public static readonly Dictionary<char, string> ASSET_IDS = new Dictionary<char, string>
		{
			{ 'R', "Chips/SimpleChipRed" },
			{ 'G', "Chips/SimpleChipGreen" },
			{ 'B', "Chips/SimpleChipBlue" },
			{ 'N', "Chips/NeighborChip" },
			{ 'C', "Chips/CollectorChip" },
			{ 'S', "Chips/SprayChip" },
			{ 'X', GENERATED_CHIP_ASSET_ID },
		};

		private static readonly string[] AUDIO_EFFECT_IDS = { "Chips/CollectorChip0", "Chips/CollectorChip1", "Chips/SprayChip", "Chips/NeighborChip" };

		#endregion

		#region Methods

		/// <summary>
		/// Registers every asset; called again after each reset of the engine stand-in.
		/// </summary>
		public static void Register()
		{
			List<string> suitableChipAssetIds = new List<string> { ASSET_IDS['R'], ASSET_IDS['G'], ASSET_IDS['B'] };

			CollectorChipSettings collectorChipSettings = ScriptableObject.CreateInstance<CollectorChipSettings>();
			SceneLoader.SetField(collectorChipSettings, "m_suitableChipAssetIds", suitableChipAssetIds);
			Resources.Register("Settings/CollectorChipSettings", collectorChipSettings);

			SprayChipSettings sprayChipSettings = ScriptableObject.CreateInstance<SprayChipSettings>();
			SceneLoader.SetField(sprayChipSettings, "m_suitableChipAssetIds", suitableChipAssetIds);
			Resources.Register("Settings/SprayChipSettings", sprayChipSettings);

			Resources.Register("GlobalSettings", ScriptableObject.CreateInstance<GlobalSettings>());

			RegisterChip<SimpleChip>('R', EColor.RED);
			RegisterChip<SimpleChip>('G', EColor.GREEN);
			RegisterChip<SimpleChip>('B', EColor.BLUE);
			RegisterChip<NeighborChip>('N', EColor.NONE);
			RegisterChip<SquareBombChip>('X', EColor.NONE);

			CollectorChip collectorChip = CreateChipPrefab<CollectorChip>('C', EColor.NONE);
			Sprite[] spriteArray = new Sprite[SPRITE_COUNT];
			for (int i = 0; i < SPRITE_COUNT; i++)
			{
				spriteArray[i] = Sprite.Create(new Texture2D(1, 1), new Rect(0f, 0f, 1f, 1f), new Vector2(0.5f, 0.5f));
			}
			SceneLoader.SetField(collectorChip, "m_collectorChipSettings", collectorChipSettings);
			SceneLoader.SetField(collectorChip, "m_generatedChipAssetId", GENERATED_CHIP_ASSET_ID);
			SceneLoader.SetField(collectorChip, "m_spriteArray", spriteArray);
			Resources.Register(ASSET_IDS['C'], collectorChip.gameObject);

			SprayChip sprayChip = CreateChipPrefab<SprayChip>('S', EColor.NONE);
			SceneLoader.SetField(sprayChip, "m_sprayChipSettings", sprayChipSettings);
			SceneLoader.SetField(sprayChip, "m_generatedChipAssetId", GENERATED_CHIP_ASSET_ID);
			Resources.Register(ASSET_IDS['S'], sprayChip.gameObject);

			GameObject smokeEffectGameObject = new GameObject(SMOKE_EFFECT_ASSET_ID);
			smokeEffectGameObject.SetActive(false);
			ParticleSystemEffect smokeEffect = smokeEffectGameObject.AddComponent<ParticleSystemEffect>();
			SceneLoader.SetField(smokeEffect, "m_assetId", SMOKE_EFFECT_ASSET_ID);
			SceneLoader.SetField(smokeEffect, "m_duration", 0.3f);
			Resources.Register(SMOKE_EFFECT_ASSET_ID, smokeEffectGameObject);

			AudioClipInfoList audioClipInfoList = ScriptableObject.CreateInstance<AudioClipInfoList>();
			List<AudioClipInfo> audioClipInfos = new List<AudioClipInfo>();
			foreach (string id in AUDIO_EFFECT_IDS)
			{
				AudioClipInfo audioClipInfo = new AudioClipInfo();
				SceneLoader.SetField(audioClipInfo, "m_id", id);
				SceneLoader.SetField(audioClipInfo, "m_audioClip", AudioClip.Create(id, 1, 1, 44100, false));
				audioClipInfos.Add(audioClipInfo);
			}
			SceneLoader.SetField(audioClipInfoList, "m_list", audioClipInfos);
			Resources.Register("AudioClipInfoList", audioClipInfoList);
		}

		/// <summary>
		/// A square field the size of the layout, each letter's chip made through the content
		/// service and put into its slot; row r of the layout is y = r.
		/// </summary>
		public static SquareField CreateField(string[] _layout)
		{
			GameObject fieldGameObject = new GameObject("SquareField");
			fieldGameObject.SetActive(false);
			SquareField field = fieldGameObject.AddComponent<SquareField>();
			SceneLoader.SetField(field, "m_width", _layout[0].Length);
			SceneLoader.SetField(field, "m_height", _layout.Length);
			SceneLoader.SetField(field, "m_smokeEffectAssetId", SMOKE_EFFECT_ASSET_ID);
			fieldGameObject.SetActive(true);

			IContentServiceProvider contentServiceProvider = Singleton<ServiceLocator>.Instance.ContentServiceProvider;
			for (int y = 0; y < _layout.Length; y++)
			{
				for (int x = 0; x < _layout[y].Length; x++)
				{
					string assetId;
					if (ASSET_IDS.TryGetValue(_layout[y][x], out assetId))
					{
						Chip chip = contentServiceProvider.Create<Chip>(assetId, true);
						field.SetChip(field.GetSlot(x, y), chip);
					}
				}
			}

			return field;
		}

		/// <summary>
		/// The field as a layout: each cell's letter, '.' where it has no chip.
		/// </summary>
		public static string[] ReadField(SquareField _field)
		{
			string[] layout = new string[_field.Height];
			for (int y = 0; y < _field.Height; y++)
			{
				char[] row = new char[_field.Width];
				for (int x = 0; x < _field.Width; x++)
				{
					Chip chip = _field.GetSlot(x, y).Chip;
					row[x] = chip == null ? '.' : LetterOf(chip.AssetId);
				}
				layout[y] = new string(row);
			}

			return layout;
		}

		private static char LetterOf(string _assetId)
		{
			foreach (KeyValuePair<char, string> pair in ASSET_IDS)
			{
				if (pair.Value == _assetId)
				{
					return pair.Key;
				}
			}

			return '?';
		}

		private const int SPRITE_COUNT = 4;

		private static void RegisterChip<T>(char _letter, EColor _color) where T : Chip
		{
			T chip = CreateChipPrefab<T>(_letter, _color);
			Resources.Register(ASSET_IDS[_letter], chip.gameObject);
		}

		/// <summary>
		/// An inactive prefab with a SpriteRenderer, its asset id and colour set as the inspector
		/// would.
		/// </summary>
		private static T CreateChipPrefab<T>(char _letter, EColor _color) where T : Chip
		{
			string assetId = ASSET_IDS[_letter];
			GameObject gameObject = new GameObject(assetId);
			gameObject.SetActive(false);
			gameObject.AddComponent<SpriteRenderer>();
			T chip = gameObject.AddComponent<T>();
			SceneLoader.SetField(chip, "m_assetId", assetId);
			SceneLoader.SetField(chip, "m_color", _color);
			return chip;
		}

		#endregion
	}
}
