namespace GooglePlayGames.BasicApi.Multiplayer {
	/// <summary>
	/// A delegate to which the platform will call back when the
	/// user has finished finding a match for a real-time match or
	/// turn-based match.
	/// </summary>
	/// <remarks>
	/// The <paramref name="match" /> is guaranteed to be non-null when calling the callback.
	/// The <paramref name="shouldAutoLaunch" /> parameter is only valid if the match is a real-time
	/// match. If it is a turn-based match the value should be ignored.
	/// </remarks><param name="shouldAutoLaunch">If set to <c>true</c> should auto launch.</param>
	/// <param name="match">Matched Info. Can't be <c>null</c>.</param>
	public delegate void MatchDelegate (TurnBasedMatch match, bool shouldAutoLaunch);
}
