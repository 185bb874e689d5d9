using UnityEngine;

namespace Game.Gameplays
{
	/// <summary>
	/// A chip that reacts to a blast; DoReact gives what to wait for, or null when it does not
	/// react.
	/// </summary>
	public interface IBlastReaction
	{
		YieldInstruction DoReact();
	}
}
