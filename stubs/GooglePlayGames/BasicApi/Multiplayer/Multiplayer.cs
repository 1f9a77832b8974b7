// Stand-in of the games service plugin's multiplayer types: the delegates only name them.
namespace GooglePlayGames.BasicApi.Multiplayer {
	public class Invitation {
	}

	public class TurnBasedMatch {
	}
}
