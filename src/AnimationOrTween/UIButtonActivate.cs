using UnityEngine;

namespace AnimationOrTween
{
	/// <summary>
	/// This enum determines what happens if the tween is disabled
	/// </summary>

	public enum EnableCondition
	{
		/// <summary>
		/// Don't do anything if the tween is disabled.
		/// </summary>

		DoNothing = 0,

		/// <summary>
		/// Let the tween be disabled during its playback, and enabled afterwards.
		/// </summary>

		EnableThenPlay = 1,
	}

	/// <summary>
	/// This enum determines what happens if the tween gets disabled before it finishes playing
	/// </summary>

	public enum DisableCondition
	{
		/// <summary>
		/// Don't disable the game object.
		/// </summary>

		DoNotDisable = 0,

		/// <summary>
		/// Disable the game object if the animation finished playing in reverse.
		/// </summary>

		DisableAfterReverse = -1,

		/// <summary>
		/// Disable the game object if the animation finished playing as intended.
		/// </summary>

		DisableAfterForward = 1,
	}
}
