namespace Game.Gameplays
{
	/// <summary>
	/// Limits of the customers' gameplay.
	/// </summary>
	public static class CustomersGameplayUtility
	{
		#region Fields

		/// <summary>
		/// A customer's target lies from MIN up to, but not including, MAX.
		/// </summary>
		public const int CUSTOMER_TARGET_LIMIT_VALUE_MIN = 5;
		public const int CUSTOMER_TARGET_LIMIT_VALUE_MAX = 15;

		#endregion
	}
}
