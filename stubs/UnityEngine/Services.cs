// Stand-in for the Unity engine, written for this project (not Unity's code): saved values in a text
// file, resources from the output folder, immediate-mode GUI labels, URLs and scene loads that print.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    /// <summary>Kept in PlayerPrefs.txt in the working folder, so the values survive a restart.</summary>
    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.txt";
        static Dictionary<string, string> values;

        static Dictionary<string, string> Values => values ??= File.Exists(FileName)
            ? File.ReadAllLines(FileName).Select(l => l.Split('\t', 2)).ToDictionary(p => p[0], p => p[1])
            : new Dictionary<string, string>();

        public static int GetInt(string key) => Values.TryGetValue(key, out var v) && int.TryParse(v, out var i) ? i : 0;
        public static string GetString(string key) => Values.TryGetValue(key, out var v) ? v : "";
        public static void SetInt(string key, int value) => SetString(key, value.ToString());

        public static void SetString(string key, string value)
        {
            Values[key] = value;
            File.WriteAllLines(FileName, values.Select(p => p.Key + "\t" + p.Value));
        }

        public static void DeleteAll()
        {
            values = new Dictionary<string, string>();
            File.Delete(FileName);
        }
    }

    /// <summary>Loads from the Resources folder beside the program; null when no file has that name.</summary>
    public static class Resources
    {
        public static Object Load(string path, Type systemTypeInstance)
        {
            var folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            if (!Directory.Exists(folder) || Directory.GetFiles(folder, Path.GetFileName(path) + ".*").Length == 0) return null;
            var asset = (Object)Activator.CreateInstance(systemTypeInstance);
            asset.name = Path.GetFileName(path);
            return asset;
        }
    }

    /// <summary>Labels and buttons of OnGUI end up in Engine.Labels, a horizontal group on one line.</summary>
    public static class GUILayout
    {
        static bool row;

        public static void Label(string text)
        {
            if (row) Engine.Labels[^1] += (Engine.Labels[^1] == "" ? "" : " | ") + text;
            else Engine.Labels.Add(text);
        }

        /// <summary>True in the frame in which the host clicks it by its text.</summary>
        public static bool Button(string text)
        {
            Label("[" + text + "]");
            return text == Engine.clicked;
        }

        public static void BeginHorizontal()
        {
            Engine.Labels.Add("");
            row = true;
        }

        public static void EndHorizontal() => row = false;
    }

    public static class Application
    {
        public static void OpenURL(string url) => Console.WriteLine($"[open] {url}");
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Loads at the end of the frame.</summary>
        public static void LoadScene(string sceneName) => Engine.sceneToLoad = sceneName;
    }
}
