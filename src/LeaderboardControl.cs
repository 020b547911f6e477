/*
 * Wraps the native game-services leaderboard: it reports scores to the leaderboard with global ID
 * Global_HighScore and opens its UI, signing the local user in when needed. Start registers the
 * component as the static Instance and caches service availability and the active scene's build
 * index. Both public methods skip the service entirely when it is unavailable. The last score
 * passed to UploadScore is kept so ShowLeaderboard can report it again in scene 3.
 */
using UnityEngine;
using VoxelBusters.NativePlugins;
using UnityEngine.SceneManagement;

public class LeaderboardControl : MonoBehaviour {

	public static LeaderboardControl Instance { get; protected set; }

	bool _isAvailable;
	int _score;
	int mSceneIdx;

	// Use this for initialization
	void Start () {
		// A second instance only logs the conflict; it still replaces Instance.
		if (Instance != null) {
			Debug.LogError("LeaderboardControl conflict");
		}
		Instance = this;

		_isAvailable	= NPBinding.GameServices.IsAvailable();
		mSceneIdx = SceneManager.GetActiveScene().buildIndex;
	}

	public void UploadScore (int score) {

		// The score is stored even when nothing is sent, for example before sign-in, so
		// ShowLeaderboard and the sign-in callback can report it later.
		_score = score;
		if (_isAvailable)
		{
			if (NPBinding.GameServices.LocalUser.IsAuthenticated)
			{
				NPBinding.GameServices.ReportScoreWithGlobalID("Global_HighScore", score, (bool _success, string _error) => {
					if (_success) {
						Debug.Log(string.Format("Request to report score to leaderboard with GID= {0} finished successfully.", "Global_HighScore"));

						// Request completed successfully.
						Debug.Log(string.Format("New score= {0}.", score));
					}
					else {
						Debug.Log(string.Format("Request to report score to leaderboard with GID= {0} failed.", "Global_HighScore"));
					}
				});
			}
		}
	}

	public void ShowLeaderboard () {
		if (_isAvailable)
		{
			// User authentication
			if (!NPBinding.GameServices.LocalUser.IsAuthenticated) {
				// Sign-in is asynchronous. The upload and the leaderboard UI below run without
				// waiting for its result; a successful sign-in uploads the stored score again.
				NPBinding.GameServices.LocalUser.Authenticate((bool _success, string _error) => {
																if (_success)
																{
																	Debug.Log("Sign-In Successfully");
																	Debug.Log("Local User Details : " + NPBinding.GameServices.LocalUser.ToString());
																	if (mSceneIdx == 3) {
																		UploadScore(_score);
																	}
																}
																else
																{
																	Debug.Log("Sign-In Failed with error " + _error);
																}
															});
			}

			// If game finishes, update ranking
			if (mSceneIdx == 3) {
				// If the user is not yet signed in, this call only stores the score again; the
				// actual report happens in the sign-in callback.
				UploadScore(_score);
			}

			// Show leaderboard
			NPBinding.GameServices.ShowLeaderboardUIWithGlobalID(
				"Global_HighScore",
				eLeaderboardTimeScope.ALL_TIME,
				(string _error2) =>
				{
					Debug.Log("Closed leaderboard UI." + _error2);
				}
			);
		}
	}
}
