using UnityEngine;

namespace AnimationOrTween
{
	/// <summary>
	/// Trigger condition used to determine when to play the animation.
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
	/// Condition used to determine if an object should be disabled or enabled.
	/// </summary>

	public enum EnableCondition
	{
		DoNothing,
		EnableThenPlay,
	}

	/// <summary>
	/// Condition used to determine if an object should be disabled when the animation finishes.
	/// </summary>

	public enum DisableCondition
	{
		/// <summary>
		/// Signed so the value can be compared with a play Direction: -1 matches Reverse and 1
		/// matches Forward.
		/// </summary>
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}
}
