/*
 * Hashes each animator parameter name once, on first use of the class, and keeps the integer ids
 * in static read-only fields. Callers can then pass ids to Animator methods instead of hashing
 * strings on every call.
 */
using UnityEngine;

namespace Game
{
	public static class AnimatorConstants
	{
		public static readonly int HASH_ALARM = Animator.StringToHash("Alarm");
		public static readonly int HASH_CLICK_0 = Animator.StringToHash("Click0");
		public static readonly int HASH_CLICK_1 = Animator.StringToHash("Click1");
		public static readonly int HASH_CLICK_2 = Animator.StringToHash("Click2");
		public static readonly int HASH_HIDE = Animator.StringToHash("Hide");
		public static readonly int HASH_RECIEVE = Animator.StringToHash("Recieve");
		public static readonly int HASH_RECIVED_COUNT = Animator.StringToHash("RecivedCount");
		public static readonly int HASH_SHOW = Animator.StringToHash("Show");
	}
}
