namespace AnimationOrTween
{
	/// <summary>
	/// Action to take when a UI Tweener's Play() function is called.
	/// </summary>

	public enum EnableCondition
	{
		DoNothing,
		EnableThenPlay,
		IgnoreDisabledState,
	}

	/// <summary>
	/// Action to take when a UI Tweener finishes playing its animation.
	/// </summary>

	public enum DisableCondition
	{
		/// <summary>
		/// Follows the same -1, 0 and 1 as Direction. DoNotDisable is 0, the default.
		/// </summary>
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}
} // namespace AnimationOrTween
