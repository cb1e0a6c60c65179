/*
 * Each test runs the game as its own process on a fresh data folder and checks the printed text,
 * and sometimes the files left in the folder or a second run on it. Game.Shows cuts the output at
 * each show, so item n holds the n-th screen plus whatever the following commands printed before
 * the next show. Assertions about a later step can therefore read an earlier item.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

// One test for each thing a player does, played through the start as a player does it.
public class PlayTests
{
    /// <summary>
    /// Pack 1 level 1 as first printed: column clues above, row clues at the left, every cell "."
    /// and every clue ending in k.
    /// </summary>
    const string Start = "               +   +   +   +   +\n              1k   +   +   +  1k\n              1k  1k  5k  1k  1k\n"
        + "   +   +  3k   .   .   .   .   .\n   +   +  1k   .   .   .   .   .\n   +  1k  3k   .   .   .   .   .\n"
        + "   +   +  1k   .   .   .   .   .\n   +  1k  1k   .   .   .   .   .\n";
    /// <summary>
    /// The same grid after Solve: filled cells print as "@" and every clue ends in g.
    /// </summary>
    public const string Solved = "               +   +   +   +   +\n              1g   +   +   +  1g\n              1g  1g  5g  1g  1g\n"
        + "   +   +  3g   @   @   @   .   .\n   +   +  1g   .   .   @   .   .\n   +  1g  3g   @   .   @   @   @\n"
        + "   +   +  1g   .   .   @   .   .\n   +  1g  1g   .   .   @   .   @\n";
    /// <summary>
    /// Eleven pointer commands whose second and third numbers pick column and row, with row 0 the
    /// bottom printed row. So the first three fill columns 0 to 2 of the top row, whose clue is 3.
    /// </summary>
    public const string Solve = "mouse 0 0 4\ndrag 0 1 4\ndrag 0 2 4\nmouse 0 2 3\nmouse 0 0 2\nmouse 0 2 2\ndrag 0 3 2\ndrag 0 4 2\nmouse 0 2 1\nmouse 0 2 0\nmouse 0 4 0";

    [Fact]
    public void SplashShowsEachImageThenLoadsWithTheSliderShown()
    {
        // Shows fall at 1.9, 2.0, 2.9 and 3.0 seconds, so items 1 to 4 bracket the change of
        // splash image and the start of loading.
        string[] shows = Game.Shows(Game.Play(Game.Folder(), "wait 1.9\nshow\nwait 0.1\nshow\nwait 0.9\nshow\nwait 0.1\nshow\nwait 0.1\nshow"));
        Assert.Contains("image SplashImage [64x36]", shows[1]);
        Assert.Contains("image SplashImage [36x64]", shows[2]);
        Assert.DoesNotContain("slider", shows[3]);
        Assert.DoesNotContain("scene: Loading", shows[3]);
        Assert.Contains("slider LoadSlider", shows[4]);
        Assert.Contains("scene: Loading\nsound: song1\nscene: Menu", shows[4]);
        // With the splash list emptied in the shipped config, Loading follows Splash within half a
        // second.
        string output = Game.PlayWithConfig("<splashScreens><splashImage>splash1.jpg</splashImage><splashImage>splash2.jpg</splashImage></splashScreens>", "<splashScreens />", "wait 0.5");
        Assert.StartsWith("scene: Splash\nscene: Loading\n", output);
    }

    [Fact]
    public void StartUpLoadsConfigProfilesAndTheSystemLanguageAndKeepsThemAcrossScenes()
    {
        string folder = Game.Folder("Ann");
        // The folder already has an active profile, so Play leads straight to Packs, and each
        // scene appears once in the joined list.
        string output = Game.Play(folder, Game.Menu + "\nshow\nclick Play\nshow", "cs_CZ.UTF-8");
        Assert.Equal("Splash,Loading,Menu,Packs", Game.Lines(output, "scene: "));
        Assert.Contains("text TextPlay: Hrát", output);
        Assert.Contains("text TextPack1: Začátečník", output);
        Assert.Contains("currentLanguage\tcs", File.ReadAllText(Path.Combine(folder, "PlayerPrefs.txt")));
    }

    [Fact]
    public void MenuAsksForAProfileAndOpensEveryScreen()
    {
        string folder = Game.Folder();
        // Without a profile, Play opens a name prompt that an empty OK leaves open. Each escape
        // returns to Menu, and Exit is followed by one more Play.
        string[] shows = Game.Shows(Game.Play(folder, Game.Menu + "\nshow\nclick Play\nclick OK\nshow\ntype NameField Ann\nclick OK\nkey escape\n"
            + "click Help\nkey escape\nclick Options\nkey escape\nclick Profiles\nkey escape\nclick Exit\nclick Play"));
        Assert.Contains("text TextCopyright: (c) 2026 Program developers", shows[1]);
        Assert.DoesNotContain("NameField", shows[1].Split("sound:")[0]);
        Assert.DoesNotContain("scene: Packs", shows[1]);
        Assert.Contains("input NameField: \n", shows[2]);
        Assert.Contains("text TextProfilename: Profile name", shows[2]);
        // Item 2 runs from the prompt to the end, so it holds the whole round trip.
        Assert.Equal("Packs,Menu,Help,Menu,Options,Menu,Profiles,Menu", Game.Lines(shows[2], "scene: "));
        // Ending on quit shows that the Play after Exit printed nothing.
        Assert.EndsWith("quit\n", shows[2]);
        Assert.Contains("<ProfileActive>Ann</ProfileActive>", Game.Saved(folder, "profiles.xml"));
        Assert.True(Directory.Exists(Path.Combine(folder, "StreamingAssets", "Ann")));
    }

    [Fact]
    public void PacksShowTheirNamesAndOpenTheirLevelList()
    {
        string[] shows = Game.Shows(Game.Play(Game.Folder("Ann"), Game.Menu + "\nclick Play\nshow\nclick Pack6\nshow"));
        Assert.Equal("Beginner,Easy,Medium,Hard,Expert,Master", string.Join(",", Regex.Matches(shows[1], @"text TextPack\d: (.*)").Select(m => m.Groups[1].Value)));
        Assert.Contains("scene: Pack1", shows[1]);
        Assert.Contains("text TextPack: Master", shows[2]);
    }

    [Fact]
    public void PackNamesItsLevelsAndMarksTheSavedOnes()
    {
        string folder = Game.Folder("Ann");
        // One level object is saved three times: as made, then with levelEmpty cleared, then with
        // levelComplete also set. Each flag change carries into the later saves, giving an empty
        // level 3, a started level 2 and a complete level 1.
        Directory.CreateDirectory(Path.Combine(folder, "StreamingAssets", "Ann"));
        GameLevel level = new GameLevel();
        level.LoadEmptyLevel(5, 5);
        level.Save(Path.Combine(folder, "StreamingAssets", "Ann", "PlayerPack2Level3.xml"));
        level.levelEmpty = false;
        level.Save(Path.Combine(folder, "StreamingAssets", "Ann", "PlayerPack2Level2.xml"));
        level.levelComplete = true;
        level.Save(Path.Combine(folder, "StreamingAssets", "Ann", "PlayerPack2Level1.xml"));
        string[] shows = Game.Shows(Game.Play(folder, Game.Menu + "\nclick Play\nclick Pack2\nshow\nclick Level20\nshow"));
        Assert.Contains("text TextPack: Easy", shows[1]);
        // The backreference requires each label number to equal its text number.
        Assert.Equal(20, Regex.Matches(shows[1], @"text Text(\d+): Level \1\n").Count);
        Assert.Contains("button Level1 [btnCompleted]", shows[1]);
        Assert.Contains("button Level2 [btnContinue]", shows[1]);
        Assert.Contains("button Level3 [button]", shows[1]);
        Assert.Contains("scene: Game", shows[1]);
        Assert.Contains("text LevelName: Level 20", shows[2]);
    }

    [Fact]
    public void PuzzleIsSolvedSavedAndReopensFinished()
    {
        string folder = Game.Folder("Ann");
        string[] shows = Game.Shows(Game.Play(folder, Game.Level1 + "\nshow\n" + Solve + "\nshow\nclick Back\nshow\nclick Level1\nmouse 0 3 4\nshow"));
        Assert.Contains("grid:\n" + Start + "text", shows[1]);
        // Item 1 runs through the Solve moves, so it ends with the last fill sound and then the
        // completion sound.
        Assert.EndsWith("sound: fill\nsound: complete", shows[1]);
        Assert.Contains("grid:\n" + Solved + "text", shows[2]);
        Assert.Contains("levelComplete=\"true\"", Game.Saved(folder, "Ann/PlayerPack1Level1.xml"));
        Assert.Contains("button Level1 [btnCompleted]", shows[3]);
        // Reopened, the grid keeps its cells and its clues end in w. The press at column 3 of the
        // top row changes nothing and, as item 3 shows, plays no fill sound.
        Assert.Contains("3w   @   @   @   .   .\n   +   +  1w   .   .   @   .   .\n   +  1w  3w   @   .   @   @   @", shows[4]);
        Assert.DoesNotContain("sound: fill", shows[3]);
    }

    [Fact]
    public void HelpShowsItsFourTexts()
    {
        string[] shows = Game.Shows(Game.Play(Game.Folder(), Game.Menu + "\nclick Help\nshow"));
        Assert.Equal(4, Regex.Matches(shows[1], @"text TextHelp\d: \w.{30,}").Count);
        Assert.Contains("text TextBack: Back", shows[1]);
    }

    [Fact]
    public void OptionsSetTheMixerStoreTheVolumesSwitchLanguageAndScreen()
    {
        string folder = Game.Folder();
        string[] shows = Game.Shows(Game.Play(folder, Game.Menu + "\nclick Options\nslide MasterSlider 0.5\nslide MusicSlider 0.1\nslide SoundSlider 1\nshow\n"
            + "choose LanguageDropdown 1\nclick Fullscreen\nclick NextSong\nshow\nquit"));
        // The values fit 20·log10 of the slider value: 0.5 gives about -6.0 dB and 0.1 gives -20.0
        // dB.
        Assert.Contains("mixer MasterVolume -6.0 dB, MusicVolume -20.0 dB, SoundVolume 0.0 dB", shows[1]);
        Assert.Contains("dropdown LanguageDropdown: *English | Čeština\ntext LabelSelected: English", shows[1]);
        Assert.Contains("text FullscreenText: Full screen", shows[1]);
        Assert.Contains("scene: Options", shows[1]);
        // Choosing dropdown index 1 switches the labels to Czech, and toggling full screen changes
        // the mode line.
        Assert.Contains("1280x768 FullScreenWindow", shows[2]);
        Assert.Contains("text FullscreenText: Okno", shows[2]);
        Assert.Contains("text TextMasterVolume: Celková hlasitost", shows[2]);
        Assert.Contains("sound: song2", shows[1]);
        // A second run on the same folder checks that the slider values and the language were
        // stored.
        shows = Game.Shows(Game.Play(folder, Game.Menu + "\nclick Options\nshow"));
        Assert.Contains("slider MasterSlider: 0.50\ntext TextMasterVolume: Celková hlasitost\nslider MusicSlider: 0.10", shows[1]);
        Assert.Contains("MusicVolume -20.0 dB", shows[0] + shows[1]);
    }

    [Fact]
    public void ProfilesAreAddedSelectedAndDeleted()
    {
        string folder = Game.Folder();
        Directory.CreateDirectory(Path.Combine(folder, "StreamingAssets", "Bob"));
        File.WriteAllText(Path.Combine(folder, "StreamingAssets", "Bob", "PlayerPack1Level1.xml"), "<GameLevel/>");
        // A folder with a save already exists for the second name before it is added.
        string[] shows = Game.Shows(Game.Play(folder, Game.Menu + "\nclick Profiles\ntype NameField Ann\nclick Add\ntype NameField Bob\nkey return\n"
            + "type NameField Cid\nclick Add\nclick Select1\nclick Delete2\nshow\nclick No\nclick Delete2\nclick Yes\nshow\nquit"));
        Assert.Contains("text PopupText: Delete the profile Bob", shows[1]);
        Assert.Contains("button Select1 [button] disabled", shows[1]);
        Assert.Contains("button Delete1 [button] disabled", shows[1]);
        // After deletion the third entry moves up to slot 2, and the deleted profile's folder goes
        // with it.
        Assert.Contains("text ProfileText2: Cid", shows[2]);
        Assert.DoesNotContain("Profile3", shows[2]);
        Assert.DoesNotContain("PopupText", shows[2]);
        Assert.False(Directory.Exists(Path.Combine(folder, "StreamingAssets", "Bob")));
        shows = Game.Shows(Game.Play(folder, Game.Menu + "\nclick Profiles\nshow"));
        Assert.Contains("text ProfileText1: Ann", shows[1]);
        Assert.Contains("text ProfileText2: Cid", shows[1]);
        Assert.DoesNotContain("Profile3", shows[1]);
    }

    [Fact]
    public void MusicPausesAfterAClipThenPlaysARandomOneAndSkipsOnRequest()
    {
        // Menu is reached at 3.5 seconds, so item 0 covers 12 seconds and holds only song1. Item 1
        // ends on a new song line, and NextSong ends the output with another.
        string[] shows = Game.Shows(Game.Play(Game.Folder(), Game.Menu + "\nwait 8.5\nshow\nwait 0.3\nshow\nclick Options\nclick NextSong"));
        Assert.Equal("song1", Game.Lines(shows[0], "sound: "));
        Assert.Matches("^sound: song[123]$", shows[1].Substring(shows[1].LastIndexOf("sound:")));
        Assert.Matches("sound: song[123]\n$", shows[2]);
    }
}
