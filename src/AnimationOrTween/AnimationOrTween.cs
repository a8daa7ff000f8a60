namespace AnimationOrTween
{
	/// <summary>
	/// Direction that the animation should play.
	/// </summary>

	public enum Direction
	{
		/// <summary>
		/// The sign gives the direction, so negating a value reverses play.
		/// </summary>
		Reverse = -1,
		Toggle  = 0,
		Forward = 1,
	}

	/// <summary>
	/// If the tweening is happening and the target game object was activated, then what?
	/// </summary>

	public enum EnableCondition
	{
		DoNothing	 = 0,
		EnableThenPlay = 1,
	}

	/// <summary>
	/// If the tweening is happening and the target game object was deactivated, then what?
	/// </summary>

	public enum DisableCondition
	{
		/// <summary>
		/// The sign matches Direction: negative acts after reverse play, positive after forward.
		/// </summary>
		DisableAfterReverse = -1,
		DoNotDisable		= 0,
		DisableAfterForward = 1,
	}
}
