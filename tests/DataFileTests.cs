/*
 * Runs the game's data classes through their public calls and checks what comes back: level XML
 * saved and read back three ways, a level text with a document type refused, the config read from
 * its file, from text and over WWW and then saved, profiles saved and reloaded, and the level
 * names of every shipped language. Tests in this assembly run one at a time, because they share
 * state: Application.persistentDataPath is reassigned, and the shipped config.xml is rewritten and
 * then restored.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The data files as public calls.
public class DataFileTests
{
    [Fact]
    public void LevelIsSavedAndReadBackThroughEveryLoad()
    {
        string folder = Game.FreshFolder();
        Directory.CreateDirectory(folder);
        string path = Path.Combine(folder, "level.xml");
        GameLevel level = new GameLevel { levelName = "Cross", levelComplete = true };
        level.LoadEmptyLevel(3, 2);
        // Cells are indexed [row][column], so row 1 gets 1 in column 2 and row 0 gets 2 in column
        // 1, which gives the expected grid {0,2,0} over {0,0,1}: three columns wide and two rows
        // high.
        level.currentLevel[1][2] = 1;
        level.currentLevel[0][1] = 2;
        level.Save(path);
        // All three readers must return the same level, whether they read the saved path or its
        // text.
        foreach (GameLevel read in new[] { GameLevel.Load(path), GameLevel.LoadRO(path), GameLevel.LoadFromText(File.ReadAllText(path)) }) {
            Assert.Equal("Cross", read.levelName);
            Assert.True(read.levelComplete);
            // levelEmpty is still expected after cells were filled in, so the saved flag is read
            // back as it was set, not worked out from the grid.
            Assert.True(read.levelEmpty);
            Assert.Equal(3, read.levelWidth);
            Assert.Equal(2, read.levelHeight);
            Assert.Equal(new[] { new[] { 0, 2, 0 }, new[] { 0, 0, 1 } }, read.currentLevel);
        }
    }

    [Fact]
    public void EmptyLevelIsAGridOfZerosAndKeepsTheCompletionFlag()
    {
        GameLevel level = GameLevel.LoadFromText("<GameLevel levelWidth=\"2\" levelHeight=\"1\" levelComplete=\"true\"><currentLevel><int><int>1</int><int>1</int></int></currentLevel></GameLevel>");
        // The 2 by 1 grid of ones from the text is replaced, but the completion flag from the text
        // must survive.
        level.LoadEmptyLevel(4, 3);
        Assert.True(level.levelEmpty);
        Assert.True(level.levelComplete);
        Assert.Equal(3, level.currentLevel.Length);
        // new int[4] is four zeros, and each of the three rows must match it.
        Assert.All(level.currentLevel, row => Assert.Equal(new int[4], row));
    }

    [Fact]
    public void LevelTextWithADocumentTypeIsRefused()
    {
        // ThrowsAny also accepts any subclass of InvalidOperationException for the refused entity
        // declaration.
        Assert.ThrowsAny<InvalidOperationException>(() => GameLevel.LoadFromText("<!DOCTYPE GameLevel [<!ENTITY e \"1\">]><GameLevel levelWidth=\"1\"/>"));
    }

    [Fact]
    public void ConfigIsReadFromTheFileTextAndWwwAndSaved()
    {
        // The shipped config file is changed below, and the finally block writes its text back so
        // later tests see it unchanged.
        string path = Path.Combine(Application.streamingAssetsPath, "config.xml");
        string shipped = File.ReadAllText(path);
        ConfigFile config = ConfigFile.Load();
        Assert.Equal(new[] { "en", "cs" }, config.locFiles);
        Assert.Equal("en", config.defaultLocFile);
        Assert.True(config.langDefaultOS && config.langSelectOption);
        Assert.Equal(new[] { "splash1.jpg", "splash2.jpg" }, config.splashScreens);
        Assert.Equal(config.locFiles, ConfigFile.LoadFromText(shipped).locFiles);
        Assert.Equal(config.splashScreens, ConfigFile.WEBLoad(new WWW(new Uri(path).AbsoluteUri)).splashScreens);
        // A config text that names no locFiles still gives the one-entry list "en".
        Assert.Equal(new[] { "en" }, ConfigFile.LoadFromText("<Config><defaultLocFile>cs</defaultLocFile></Config>").locFiles);
        try {
            config.defaultLocFile = "cs";
            config.langSelectOption = false;
            config.Save();
            ConfigFile saved = ConfigFile.Load();
            Assert.Equal("cs", saved.defaultLocFile);
            Assert.False(saved.langSelectOption);
            Assert.Equal(config.locFiles, saved.locFiles);
        }
        finally {
            File.WriteAllText(path, shipped);
        }
    }

    [Fact]
    public void ProfilesAreSavedLoadedAndReadFromText()
    {
        // A fresh folder means no profiles file exists yet, so Load starts from defaults and
        // creates the StreamingAssets folder under it.
        Application.persistentDataPath = Game.FreshFolder();
        SaveProfiles fresh = SaveProfiles.Load();
        Assert.True(Directory.Exists(Path.Combine(Application.persistentDataPath, "StreamingAssets")));
        Assert.Equal(0, fresh.SelectedProfile);
        Assert.Equal(string.Empty, fresh.Profile1);
        fresh.Profile1 = "Ann";
        fresh.Profile2 = "Bob";
        fresh.SelectedProfile = 2;
        fresh.ProfileActive = "Bob";
        fresh.Save();
        SaveProfiles read = SaveProfiles.Load();
        // Profile3 was never set and must read back as an empty string, not null.
        Assert.Equal(new[] { "Ann", "Bob", "", "Bob" }, new[] { read.Profile1, read.Profile2, read.Profile3, read.ProfileActive });
        Assert.Equal(2, read.SelectedProfile);
        string text = File.ReadAllText(Path.Combine(Application.persistentDataPath, "StreamingAssets", "profiles.xml"));
        Assert.Equal("Bob", SaveProfiles.LoadFromText(text).Profile2);
    }

    [Fact]
    public void EveryShippedLanguageNamesTwentyLevelsInEachPack()
    {
        // Each language listed in the config must have a file that loads and has six packs of
        // twenty names each.
        foreach (string code in ConfigFile.Load().locFiles) {
            Language lang = Language.Load(code);
            Assert.NotEqual(string.Empty, lang.textLang);
            Assert.NotEqual(string.Empty, lang.textDeleteConfirm);
            foreach (string[] names in new[] { lang.textPack1levels, lang.textPack2levels, lang.textPack3levels, lang.textPack4levels, lang.textPack5levels, lang.textPack6levels }) {
                Assert.Equal(20, names.Length);
            }
        }
        Assert.Equal("Čeština", Language.Load("cs").textLang);
        // A code with no language file throws FileNotFoundException.
        Assert.Throws<FileNotFoundException>(() => Language.Load("xx"));
    }
}
