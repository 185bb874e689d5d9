using System;

using UnityEngine;

using Game;
using Game.Editions;
using Game.Fields;
using Game.Types;

namespace Host
{
	/// <summary>
	/// Does Unity's part: boots the engine stand-in, registers the assets, builds the scene, then
	/// signs in and destroys chips on the field, running frames until nothing runs any more.
	/// </summary>
	public static class Program
	{
		private const float MAX_SECONDS = 60f;

		private static readonly string[] LAYOUT =
		{
			"RGBRG",
			"GBRGB",
			"RCNSR",
			"BGRBG",
			"GRBGR",
		};

		public static void Main()
		{
			EngineLoop.Boot();
			if (Edition.HasData)
			{
				Console.WriteLine("Edition: {0}, language: {1}", Edition.Data.EditionName, Edition.Data.ForcedLanguageCode);
			}
			else
			{
				Console.WriteLine("No edition data.");
			}

			GameAssets.Register();
			SquareField field = GameAssets.CreateField(LAYOUT);
			ConnectManager connectManager = new GameObject("ConnectManager").AddComponent<ConnectManager>();
			CreateEditionSceneObjectInitializer();

			PrintField("Field before:", field);

			connectManager.LoginWithCustomID();

			// A match beside the neighbour chip, which stands between the collector and the spray.
			field.DoChipDestroy(field.GetSlot(2, 1).Chip, EChipDestroyType.MATCH, null, 0f);
			EngineLoop.RunUntil(() => EngineLoop.IsIdle, MAX_SECONDS);
			PrintField("Field after a match beside the neighbour chip:", field);

			// Three more matches beside the collector fill it, and the last one sets it off.
			int[][] cells = { new[] { 0, 2 }, new[] { 1, 1 }, new[] { 1, 3 } };
			foreach (int[] cell in cells)
			{
				field.DoChipDestroy(field.GetSlot(cell[0], cell[1]).Chip, EChipDestroyType.MATCH, null, 0f);
				EngineLoop.RunUntil(() => EngineLoop.IsIdle, MAX_SECONDS);
			}
			PrintField("Field after three matches beside the collector:", field);
		}

		/// <summary>
		/// Its three events have persistent listeners, as the inspector would wire them, that
		/// print the flag each gets.
		/// </summary>
		private static void CreateEditionSceneObjectInitializer()
		{
			GameObject gameObject = new GameObject("EditionSceneObjectInitializer");
			gameObject.SetActive(false);
			EditionSceneObjectInitializer initializer = gameObject.AddComponent<EditionSceneObjectInitializer>();

			EditionSceneObjectInitializer.UseLivesAndCoins useLivesAndCoins = new EditionSceneObjectInitializer.UseLivesAndCoins();
			useLivesAndCoins.AddPersistentListener(_value => Console.WriteLine("UseLivesAndCoins: " + _value));
			EditionSceneObjectInitializer.IsMobile isMobile = new EditionSceneObjectInitializer.IsMobile();
			isMobile.AddPersistentListener(_value => Console.WriteLine("IsMobile: " + _value));
			EditionSceneObjectInitializer.IsDefault isDefault = new EditionSceneObjectInitializer.IsDefault();
			isDefault.AddPersistentListener(_value => Console.WriteLine("IsDefault: " + _value));

			SceneLoader.SetField(initializer, "m_onUseLivesAndCoins", useLivesAndCoins);
			SceneLoader.SetField(initializer, "m_isMobile", isMobile);
			SceneLoader.SetField(initializer, "m_isDefault", isDefault);
			gameObject.SetActive(true);
		}

		private static void PrintField(string _title, SquareField _field)
		{
			Console.WriteLine(_title);
			foreach (string row in GameAssets.ReadField(_field))
			{
				Console.WriteLine("  " + row);
			}
		}
	}
}
