/*
 * Offers a scene-wide handle that opens the native share sheet with a score message.
 */
using UnityEngine;
using VoxelBusters.NativePlugins;

public class SharingController : MonoBehaviour {
    #region STATIC HANDLE
    public static SharingController Instance { get; protected set; }
    #endregion

    void Start () {
        // set up singleton handle
        if (Instance != null) {
            Debug.LogError("SharingController conflict" );
        }
        Instance = this; 
    }

    public void ShareViaShareSheet(int score)
    {
        SocialShareSheet _sheet = new SocialShareSheet();
        _sheet.Text = "I scored " + score.ToString() + " points in I am a Salmon!";
        NPBinding.UI.SetPopoverPointAtLastTouchPosition();
        NPBinding.Sharing.ShowView(_sheet, OnFinishedSharing);
    }
    /// <summary>
    /// Logs the same message whatever the share result.
    /// </summary>
    private void OnFinishedSharing(eShareResult _result)
    {
        Debug.Log("Sharing complete");
    }
}
