/*
 * Checks the rules behind play with the same process harness, in separate classes for the puzzle,
 * start-up and profile screens.
 */
using System.IO;
using Xunit;

// The rules that play rests on, grouped by screen.
public class PuzzleRuleTests
{
    [Fact]
    public void CluesAreBlackForAnEmptyLineGreenForAMatchAndRedOtherwise()
    {
        // The second row's single clue 1 is met and turns g. Against clues 1 3 and 1 1, one cell
        // and two adjacent cells turn their rows r, while untouched rows stay k.
        string[] shows = Game.Shows(Game.Play(Game.Folder("Ann"), Game.Level1 + "\nmouse 0 2 3\nmouse 0 0 2\nmouse 0 3 0\ndrag 0 4 0\nshow"));
        Assert.Contains("              1r   +   +   +  1r\n              1r  1k  5r  1g  1r\n"
            + "   +   +  3k   .   .   .   .   .\n   +   +  1g   .   .   #   .   .\n   +  1r  3r   #   .   .   .   .\n"
            + "   +   +  1k   .   .   .   .   .\n   +  1r  1r   .   .   .   #   #\n", shows[1]);
    }

    [Fact]
    public void ModesClicksAndDragsSetCellsWithTheirSounds()
    {
        string output = Game.Play(Game.Folder("Ann"), Game.Level1 + "\nclick CrossButton\nmouse 0 0 0\nmouse 1 0 0\nclick EmptyButton\nmouse 1 1 0\n"
            + "mouse 0 1 0\nmouse 1 2 0\nclick FillButton\nmouse 0 0 1\ndrag 0 1 1\nmouse 0 2 0\nmouse 1 0 1\ndrag 1 1 1\nmouse 1 4 4\ndrag 1 4 3\nshow");
        // Splitting at the level's opening click leaves only the sounds of the moves.
        Assert.Equal("click,cross,empty,click,cross,empty,cross,click,fill,fill,empty,empty,empty,cross,cross", Game.Lines(output.Split("scene: Game\nsound: click\n")[1], "sound: "));
        // The right-button drag from the top row crosses column 4 in the next row as well.
        Assert.Contains("   +   +  3k   .   .   .   .   x\n   +   +  1k   .   .   .   .   x\n", output);
        Assert.Contains("   +  1k  1k   .   .   .   .   .\n", output);
        Assert.Contains("button FillButton [btnFillOn]\nbutton EmptyButton [btnEmptyOff]\nbutton CrossButton [btnCrossOff]", output);
    }

    [Fact]
    public void ASavedGameIsRestored()
    {
        string folder = Game.Folder("Ann");
        string[] shows = Game.Shows(Game.Play(folder, Game.Level1 + "\nmouse 0 0 4\nmouse 1 4 4\nclick Back\nshow\nclick Level1\nshow"));
        // With whitespace stripped, the last stored row is the top printed row: 1 for the filled
        // cell, 2 for the cross.
        Assert.Contains("<int><int>1</int><int>0</int><int>0</int><int>0</int><int>2</int></int></currentLevel>", Game.Saved(folder, "Ann/PlayerPack1Level1.xml").Replace("\r", "").Replace("\n", "").Replace(" ", ""));
        Assert.Contains("button Level1 [btnContinue]", shows[1]);
        Assert.Contains("   +   +  3r   #   .   .   .   x\n", shows[2]);
    }

    [Fact]
    public void TheClearDialogEmptiesTheGridOnYesAndKeepsItOnNo()
    {
        // The press made while the dialog is open leaves the grid as it was.
        string[] shows = Game.Shows(Game.Play(Game.Folder("Ann"), Game.Level1 + "\nmouse 0 0 4\nclick ClearLevel\nmouse 0 1 4\nshow\nclick No\nshow\nclick ClearLevel\nclick Yes\nshow"));
        Assert.Contains("text TextLevelClear: Clear the whole level?\nbutton Yes [button]\ntext TextYes: Yes\nbutton No [button]\ntext TextNo: No", shows[1]);
        Assert.Contains("3r   #   .   .   .   .\n", shows[1]);
        Assert.Contains("3r   #   .   .   .   .\n", shows[2]);
        Assert.DoesNotContain("TextLevelClear", shows[2]);
        Assert.Contains("3k   .   .   .   .   .\n", shows[3]);
    }

    [Fact]
    public void OnlyTheDebugProfileSeesTheLevelTextAndSolves()
    {
        string output = Game.Play(Game.Folder("Dextertest"), Game.Level1 + "\nshow\nclick Solve\nshow");
        Assert.Contains("text LevelText: Pack 1 Level1 | W=5 H=5", output);
        Assert.Contains("sound: click\nsound: complete", output);
        Assert.Contains("text LevelText: Pack 1 Level1 | COMPLETED", output);
        Assert.Contains(PlayTests.Solved, output);
        output = Game.Play(Game.Folder("Ann"), Game.Level1 + "\nshow\nclick Solve");
        Assert.DoesNotContain("LevelText", output);
        // For another profile there is no Solve button, so the click only prints a notice.
        Assert.EndsWith("no button Solve is shown\n", output);
    }
}

public class StartRuleTests
{
    [Fact]
    public void ADetectedLanguageWithoutTranslationFallsBackAndTheSavedOneWins()
    {
        string folder = Game.Folder();
        // German falls back to English, and the Czech run on the same folder stays English, so the
        // language stored by the first run beats detection.
        Assert.Contains("text TextPlay: Play", Game.Play(folder, Game.Menu + "\nshow", "de_DE.UTF-8"));
        Assert.Contains("text TextPlay: Play", Game.Play(folder, Game.Menu + "\nshow", "cs_CZ.UTF-8"));
    }

    [Fact]
    public void WithoutLanguageChoiceTheDefaultIsUsedAndTheListHidden()
    {
        // With langSelectOption false the Czech locale is ignored, and Options goes from Back
        // straight to the sliders.
        string output = Game.PlayWithConfig("<langSelectOption>true", "<langSelectOption>false", Game.Menu + "\nclick Options\nshow", "cs_CZ.UTF-8");
        Assert.Contains("text TextBack: Back\nslider MasterSlider", output);
        Assert.DoesNotContain("Language", output);
    }
}

public class ProfileRuleTests
{
    [Fact]
    public void NamesAreUniqueFiveAtMostAndTheActiveOneStays()
    {
        string folder = Game.Folder("Ann");
        // A repeated name is refused and the selected profile cannot be deleted. With five
        // profiles, Add is disabled and the name field is gone.
        string output = Game.Play(folder, Game.Menu + "\nclick Profiles\ntype NameField Ann\nclick Add\ntype NameField Bob\nclick Add\nclick Select1\n"
            + "click Delete1\ntype NameField Cid\nkey return\ntype NameField Dan\nkey return\ntype NameField Eve\nkey return\nshow\ntype NameField Fay");
        Assert.Contains("button Delete1 is disabled", output);
        Assert.DoesNotContain("text ProfileText2: Ann", output);
        Assert.Contains("text ProfileText5: Eve", output);
        Assert.Contains("button Add [button] disabled", output);
        Assert.EndsWith("no input field NameField to type in\n", output);
        // The profile added last is saved as active, replacing the earlier selection.
        Assert.Contains("<ProfileActive>Eve</ProfileActive>", Game.Saved(folder, "profiles.xml"));
    }
}
