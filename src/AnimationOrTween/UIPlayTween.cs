using UnityEngine;

namespace AnimationOrTween
{
	/// <summary>
	/// This enum lists the events that can trigger animations.
	/// </summary>

	public enum Trigger
	{
		OnClick,
		OnHover,
		OnPress,
		OnHoverTrue,
		OnHoverFalse,
		OnPressTrue,
		OnPressFalse,
		OnActivate,
		OnActivateTrue,
		OnActivateFalse,
		OnDoubleClick,
		OnSelect,
		OnSelectTrue,
		OnSelectFalse,
	}

	/// <summary>
	/// The direction determines where tweens will move.
	/// </summary>

	public enum Direction
	{
		/// <summary>
		/// The sign gives the play direction; Toggle (zero) flips whichever direction was last
		/// used.
		/// </summary>
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}
}
