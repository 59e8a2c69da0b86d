namespace AnimationOrTween
{
	/// <summary>
	/// Direction used when playing the tween.
	/// </summary>

	public enum Direction
	{
		/// <summary>
		/// Toggle is 0, so this Direction's sign gives the play direction, with 0 meaning neither.
		/// </summary>
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}
}
