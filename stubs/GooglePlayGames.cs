// Stand-in for Google Play Games: there is no sign-in service here (Social.localUser answers false).
namespace GooglePlayGames {

	public class PlayGamesPlatform {
		public static bool DebugLogEnabled;
		public static void Activate () { }
	}
}
