using UnityEngine;

using Game.Settings;

namespace Game.Services
{
	/// <summary>
	/// Gives the GlobalSettings asset from Resources.
	/// </summary>
	public sealed class GameServiceProvider : IGameServiceProvider
	{
		#region Fields

		private const string GLOBAL_SETTINGS_PATH = "GlobalSettings";

		#endregion

		#region Properties

		/// <summary>
		/// The asset is loaded on each read; null when there is none.
		/// </summary>
		public GlobalSettings GlobalSettings
		{
			get { return Resources.Load<GlobalSettings>(GLOBAL_SETTINGS_PATH); }
		}

		#endregion
	}
}
