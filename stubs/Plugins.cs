// Stand-ins for the plug-ins the scripts call: the two localization libraries (real work, reading
// the tables under the output's Resources/Localization folder), UNet's serialization hooks (plain),
// the ad service (always has an ad, always finished) and the native services plug-in (sign-in,
// leaderboard and share sheet, which print what a device would show; sign-in answers on the next
// frame).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

namespace SmartLocalization
{
    public class SmartCultureInfo
    {
        public string languageCode;
    }

    /// <summary>Loads one plain key=value file a culture, Resources/Localization/CODE.txt.</summary>
    public class LanguageManager
    {
        static LanguageManager instance;
        public static LanguageManager Instance => instance ?? (instance = new LanguageManager("en-US"));

        Dictionary<string, string> texts;
        public SmartCultureInfo CurrentlyLoadedCulture { get; private set; }

        LanguageManager(string code) { ChangeLanguage(code); }

        public void ChangeLanguage(string code)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", "Localization", code + ".txt");
            texts = File.ReadAllLines(file).Where(l => l.Contains('='))
                .ToDictionary(l => l.Substring(0, l.IndexOf('=')), l => l.Substring(l.IndexOf('=') + 1));
            CurrentlyLoadedCulture = new SmartCultureInfo { languageCode = code };
        }

        public string GetTextValue(string key) => texts.TryGetValue(key, out var v) ? v : null;
    }
}

namespace TinyLocalization
{
    /// <summary>Reads Resources/Localization/skins.csv: a key column, then one column a language code.</summary>
    public static class LocalizationManager
    {
        static string language = "en";
        static List<string[]> table;

        public static void ChangeLanguage(string code) { language = code; }

        public static string GetTranslation(string key)
        {
            table = table ?? File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Resources", "Localization", "skins.csv"))
                .Select(l => l.Split(',')).ToList();
            int column = Array.IndexOf(table[0], language);
            var row = table.FirstOrDefault(r => r[0] == key);
            return row == null || column < 0 ? key : row[column];
        }
    }
}

namespace UnityEngine.Networking
{
    public class NetworkWriter { }
    public class NetworkReader { }

    public class NetworkBehaviour : MonoBehaviour
    {
        public virtual bool OnSerialize(NetworkWriter writer, bool initialState) => false;
        public virtual void OnDeserialize(NetworkReader reader, bool initialState) { }
    }
}

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        /// <summary>
        /// IsReady always gives true here, whereas Unity Ads gives false until an ad for the
        /// placement has loaded.
        /// </summary>
        public static bool IsReady(string placementId) => true;
        /// <summary>
        /// Here the callback runs at once with Finished; Unity Ads calls it when the ad closes and
        /// can pass Skipped or Failed.
        /// </summary>
        public static void Show(string placementId, ShowOptions options) => options.resultCallback?.Invoke(ShowResult.Finished);
    }
}

namespace VoxelBusters.NativePlugins
{
    public enum eLeaderboardTimeScope { TODAY, WEEK, ALL_TIME }
    public enum eShareResult { CLOSED }

    public class LocalUser
    {
        public bool IsAuthenticated { get; private set; }

        public void Authenticate(Action<bool, string> onCompletion)
        {
            Engine.NextFrame(() =>
            {
                IsAuthenticated = true;
                onCompletion(true, null);
            });
        }

        public override string ToString() => "[LocalUser: player]";
    }

    public class GameServices
    {
        readonly Dictionary<string, List<long>> boards = new Dictionary<string, List<long>>();
        public LocalUser LocalUser { get; } = new LocalUser();
        public bool IsAvailable() => true;

        public void ReportScoreWithGlobalID(string id, long score, Action<bool, string> onCompletion)
        {
            if (!boards.ContainsKey(id)) boards[id] = new List<long>();
            boards[id].Add(score);
            onCompletion(true, null);
        }

        public void ShowLeaderboardUIWithGlobalID(string id, eLeaderboardTimeScope scope, Action<string> onCompletion)
        {
            var scores = boards.TryGetValue(id, out var list) ? list.OrderByDescending(s => s) : Enumerable.Empty<long>();
            Console.WriteLine("Leaderboard " + id + ": " + string.Join(" ", scores));
            onCompletion(null);
        }
    }

    public class SocialShareSheet
    {
        public string Text;
    }

    public class Sharing
    {
        public void ShowView(SocialShareSheet sheet, Action<eShareResult> onCompletion)
        {
            Console.WriteLine("Share sheet: " + sheet.Text);
            onCompletion(eShareResult.CLOSED);
        }
    }

    public class NativeUI
    {
        public void SetPopoverPointAtLastTouchPosition() { }
    }

    public static class NPBinding
    {
        public static GameServices GameServices { get; } = new GameServices();
        public static Sharing Sharing { get; } = new Sharing();
        public static NativeUI UI { get; } = new NativeUI();
    }
}
