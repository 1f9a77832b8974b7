using GooglePlayGames.BasicApi.Multiplayer;

namespace GooglePlayGames.BasicApi {

	/// <summary>
	/// Delegate used to inform when an invitation was received.
	/// </summary>
	/// <remarks>
	/// The delegate will be called on the main thread.
	/// </remarks>
	/// <param name="invitation">Invitation.</param>
	/// <param name="shouldAutoAccept">If set to <c>true</c> this invitation
	/// should be automatically accepted.</param>
	public delegate void InvitationReceivedDelegate (Invitation invitation,
	                                bool shouldAutoAccept);
}
