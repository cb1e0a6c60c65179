using System;
using System.Diagnostics;
using System.IO;
using System.Linq;

/// <summary>
/// Starts the game as its own process on a data folder, as the README says, types the commands and
/// returns what it printed. Menu is what a player types to get from the splash to the menu.
/// </summary>
static class Game
{
    public const string Menu = "wait 3.5";
    public const string Level1 = "wait 3.5\nclick Play\nclick Pack1\nclick Level1";

    /// <summary>
    /// A path for a new data folder, not yet made.
    /// </summary>
    public static string FreshFolder()
    {
        return Path.Combine(Path.GetTempPath(), "program-tests", Guid.NewGuid().ToString());
    }

    /// <summary>
    /// A fresh data folder; with a name, that profile exists and is active.
    /// </summary>
    public static string Folder(string profile = null)
    {
        string folder = FreshFolder();
        Directory.CreateDirectory(Path.Combine(folder, "StreamingAssets"));
        if (profile != null) {
            File.WriteAllText(Path.Combine(folder, "StreamingAssets", "profiles.xml"), "<Profiles><SelectedProfile>1</SelectedProfile><Profile1>" + profile + "</Profile1><ProfileActive>" + profile + "</ProfileActive></Profiles>");
        }
        return folder;
    }

    public static string Play(string folder, string commands, string lang = "en_US.UTF-8")
    {
        ProcessStartInfo start = new ProcessStartInfo("dotnet") { RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true };
        start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "Example.dll"));
        start.ArgumentList.Add(folder);
        start.Environment["LANG"] = lang;
        start.Environment.Remove("LC_ALL");
        start.Environment.Remove("LC_MESSAGES");
        using (Process process = Process.Start(start)) {
            process.StandardInput.Write(commands + "\n");
            process.StandardInput.Close();
            string output = process.StandardOutput.ReadToEnd();
            string errors = process.StandardError.ReadToEnd();
            process.WaitForExit();
            return output + errors;
        }
    }

    /// <summary>
    /// Plays on a fresh folder with one text of the shipped config.xml replaced, then puts it back.
    /// </summary>
    public static string PlayWithConfig(string shipped, string changed, string commands, string lang = "en_US.UTF-8")
    {
        string path = Path.Combine(UnityEngine.Application.streamingAssetsPath, "config.xml");
        string text = File.ReadAllText(path);
        try {
            File.WriteAllText(path, text.Replace(shipped, changed));
            return Play(Folder(), commands, lang);
        }
        finally {
            File.WriteAllText(path, text);
        }
    }

    /// <summary>
    /// What each show printed, in order; item 0 is what came before the first.
    /// </summary>
    public static string[] Shows(string output)
    {
        return output.Split("\nscreen ");
    }

    public static string Lines(string output, string start)
    {
        return string.Join(",", output.Split('\n').Where(line => line.StartsWith(start)).Select(line => line.Substring(start.Length)));
    }

    public static string Saved(string folder, string file)
    {
        return File.ReadAllText(Path.Combine(folder, "StreamingAssets", file));
    }
}
