// The start: plays the engine's part for the game's scripts. It builds each scene's objects in
// code (what a scene file would hold), runs frames on the stand-in's loop, takes the player's input
// as typed commands, one a line, and prints the screen as text. Art and sounds are blank
// placeholders made here.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.Tilemaps;
using UnityEngine.UI;

/// <summary>
/// Stands in for the game's scene files and the player. Each scene name is registered with a
/// builder that makes its objects, and every typed command becomes input for the next frame. The
/// loop then runs frames until the requested count is done and no scene opened in the last one, or
/// until the game quits.
/// </summary>
static class Example
{
    /// <summary>
    /// Cached by name, so every request for one name returns the same Sprite instance, and Show can
    /// print that name back.
    /// </summary>
    static readonly Dictionary<string, Sprite> sprites = new Dictionary<string, Sprite>();
    /// <summary>
    /// Cached by name like the sprites; ShowGrid recognizes these tiles by their names.
    /// </summary>
    static readonly Dictionary<string, Tile> tiles = new Dictionary<string, Tile>();
    /// <summary>
    /// A single mixer shared by the Loading scene's music player and the Options screen, so volumes
    /// set in Options reach the same object that Show reports.
    /// </summary>
    static readonly AudioMixer mixer = new AudioMixer { name = "Mixer" };
    /// <summary>
    /// Set by the sceneOpened handler and cleared at the top of each frame in RunFrames; while it
    /// is true, RunFrames keeps going past its count.
    /// </summary>
    static bool opened;

    static void Main(string[] args)
    {
        // The first argument moves persistentDataPath, and with it the PlayerPrefs file, which is
        // read again whenever that folder changes; this has to happen before any scene reads a
        // preference.
        if (args.Length > 0) {
            Application.persistentDataPath = Path.GetFullPath(args[0]);
        }
        // Builders must be registered before the first LoadScene, which looks the name up in the
        // engine's builder table.
        RegisterScenes();
        // Fires after a scene's builder has run but before its behaviours wake. Sounds started
        // earlier in the frame that asked for the load are printed first, so they appear above the
        // scene line they belong before.
        Engine.sceneOpened += name => {
            PrintSounds();
            Console.WriteLine("scene: " + name);
            opened = true;
        };
        // Loading Splash here raises sceneOpened at once, so RunFrames(0) still runs one frame, in
        // which Splash's behaviours get Start.
        Engine.LoadScene("Splash");
        RunFrames(0);
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null) {
            // The split gives at most three words, and the third keeps its inner spaces: "type
            // NameField Ann Lee" yields rest "Ann Lee", and "mouse 0 3 4" yields rest "3 4".
            string[] words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) {
                continue;
            }
            // Ends the loop at once, without running a frame, setting Engine.quit or printing
            // "quit".
            if (words[0] == "quit") {
                break;
            }
            if (words[0] == "show") {
                Show();
                continue;
            }
            // Every command other than wait advances exactly one frame, plus the extra frame when
            // a scene opens; Wait overwrites this count.
            int frames = 1;
            string error = words[0] == "wait" ? Wait(words, out frames) : Apply(words);
            // A rejected command runs no frame at all, so the game state is left as it was.
            if (error != null) {
                Console.WriteLine(error);
                continue;
            }
            RunFrames(frames);
        }
        // True only when the game itself quit during a frame, not after a typed quit or at end of
        // input.
        if (Engine.quit) {
            Console.WriteLine("quit");
        }
        // Application.Quit saves PlayerPrefs, so preferences are written however the loop ended.
        Application.Quit();
    }

    /// <summary>
    /// Runs the frames and prints the sounds they start; a scene opened in the last one also gets
    /// its first frame, so that what is shown has been started.
    /// </summary>
    static void RunFrames(int frames)
    {
        // The count check and the opened check combine. Asked for 2 frames, if a scene opens in
        // frame 2, opened is still true, so a third frame runs; if another scene opens in that
        // one, the loop runs on until none does.
        for (int i = 0; (i < frames || opened) && !Engine.quit; i++) {
            // Cleared before the frame so only a load made during this frame can extend the loop.
            opened = false;
            Engine.Frame();
            PrintSounds();
        }
    }

    /// <summary>
    /// Prints the clips started since the last call, in the order they were played, then empties
    /// the record so none is printed twice.
    /// </summary>
    static void PrintSounds()
    {
        foreach (AudioClip clip in AudioSource.record) {
            Console.WriteLine("sound: " + clip.name);
        }
        AudioSource.record.Clear();
    }

    static string Wait(string[] words, out int frames)
    {
        float seconds;
        frames = 0;
        // Rejects a missing word, text that is not an invariant-culture number (so "0.5" works
        // whatever the locale), and negative times.
        if (words.Length < 2 || !float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds) || seconds < 0) {
            return "usage: wait SECONDS";
        }
        // Converts seconds to frames at sixty per second, rounded: 1 gives 60 frames and 0.25
        // gives 15. Anything under half a frame, such as 0.005, gives 0 frames.
        frames = (int)Math.Round(seconds / Engine.frameTime);
        return null;
    }

    /// <summary>
    /// Applies one command's input for the next frame; returns what is wrong with it, or null.
    /// </summary>
    static string Apply(string[] words)
    {
        // The second word names the target object, and the remainder carries the value; both are
        // empty when absent, so the lookups and parses below fail into usage messages rather than
        // index errors.
        string arg = words.Length > 1 ? words[1] : string.Empty;
        string rest = words.Length > 2 ? words[2] : string.Empty;
        // Looked up once for every command, although key, mouse and drag ignore it.
        GameObject go = GameObject.Find(arg);
        switch (words[0]) {
            case "click":
                Button button = go?.GetComponent<Button>();
                if (button == null) {
                    return "no button " + arg + " is shown";
                }
                // A disabled button is refused here, before any listener could run.
                if (!button.interactable) {
                    return "button " + arg + " is disabled";
                }
                // Listeners run inside Guard, so an exception in game code is printed to the error
                // stream and the frame still runs.
                Engine.Guard(button.onClick.Invoke);
                return null;
            case "type":
                InputField field = go?.GetComponent<InputField>();
                if (field == null || !field.interactable) {
                    return "no input field " + arg + " to type in";
                }
                // Sets the text directly, outside Guard; the value may contain spaces because it
                // is the unsplit rest of the line.
                field.text = rest;
                return null;
            case "slide":
                Slider slider = go?.GetComponent<Slider>();
                float value;
                // Only the format is checked, not the slider's range; the value is handed to the
                // slider as typed.
                if (slider == null || !float.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out value)) {
                    return "usage: slide SLIDER VALUE, with a shown slider";
                }
                // Guarded because whatever the assignment sets off, such as the volume listeners
                // in BuildOptions, may throw.
                Engine.Guard(() => slider.value = value);
                return null;
            case "choose":
                Dropdown dropdown = go?.GetComponent<Dropdown>();
                int index;
                // The index must name an existing option: with three options, 0 to 2 are accepted
                // and 3 is refused.
                if (dropdown == null || !int.TryParse(rest, out index) || index < 0 || index >= dropdown.options.Count) {
                    return "usage: choose DROPDOWN INDEX, with a shown dropdown and one of its options";
                }
                Engine.Guard(() => dropdown.value = index);
                return null;
            case "key":
                if (arg != "escape" && arg != "return") {
                    return "usage: key escape|return";
                }
                // Only these two keys can be pressed; the input is set for the coming frame.
                Input.SetKey(arg == "escape" ? KeyCode.Escape : KeyCode.Return);
                return null;
            case "mouse":
            case "drag":
                int mouseButton, x, y;
                string[] cell = rest.Split(' ');
                Grid grid = GameObject.Find("Grid")?.GetComponent<Grid>();
                // Needs the Grid object and a main camera, which only BuildGame makes. The button
                // must be literally "0" or "1", and the cell must be exactly two integers
                // separated by one space.
                if (grid == null || Camera.main == null || (arg != "0" && arg != "1") || cell.Length != 2 || !int.TryParse(cell[0], out x) || !int.TryParse(cell[1], out y)) {
                    return "usage: " + words[0] + " 0|1 X Y, on the puzzle screen";
                }
                // Cannot throw, because arg was checked above to be "0" or "1".
                mouseButton = int.Parse(arg);
                // The cell's centre goes through world space to a screen point, so the game
                // receives the pixel it would get from a real mouse; the last argument is true for
                // mouse and false for drag.
                Input.SetMouse(mouseButton, Camera.main.WorldToScreenPoint(grid.GetCellCenterWorld(new Vector3Int(x, y, 0))), words[0] == "mouse");
                return null;
            default:
                return "unknown command " + words[0] + "; commands: click, type, slide, choose, key, mouse, drag, wait, show, quit";
        }
    }

    /// <summary>
    /// Prints every shown text, button, input, slider, dropdown and image, and the puzzle grid.
    /// </summary>
    static void Show()
    {
        Console.WriteLine("screen " + Screen.width + "x" + Screen.height + " " + Screen.fullScreenMode);
        // Reads the three exposed parameters from the shared mixer; one never set since start
        // prints "unset", and a set one prints with one decimal, as in "-20.0 dB".
        Console.WriteLine("mixer " + string.Join(", ", new[] { "MasterVolume", "MusicVolume", "SoundVolume" }.Select(p => {
            float db;
            return p + " " + (mixer.GetFloat(p, out db) ? db.ToString("0.0", CultureInfo.InvariantCulture) + " dB" : "unset");
        })));
        // Only objects active in the hierarchy are listed, so hidden popups and the inactive
        // prefab holder are skipped.
        foreach (GameObject go in Engine.Objects) {
            Text text = go.GetComponent<Text>();
            Button button = go.GetComponent<Button>();
            InputField field = go.GetComponent<InputField>();
            Slider slider = go.GetComponent<Slider>();
            Dropdown dropdown = go.GetComponent<Dropdown>();
            Image image = go.GetComponent<Image>();
            Tilemap tilemap = go.GetComponent<Tilemap>();
            if (text != null) {
                // Line breaks become " | " so each text stays on one output line.
                Console.WriteLine("text " + go.name + ": " + text.text.Replace("\n", " | "));
            }
            if (button != null) {
                Console.WriteLine("button " + go.name + " [" + SpriteName(button.image.sprite) + "]" + (button.interactable ? "" : " disabled"));
            }
            else if (image != null) {
                Console.WriteLine("image " + go.name + " [" + SpriteName(image.sprite) + "]");
            }
            if (field != null) {
                Console.WriteLine("input " + go.name + ": " + field.text + (field.interactable ? "" : " (disabled)"));
            }
            if (slider != null) {
                Console.WriteLine("slider " + go.name + ": " + slider.value.ToString("0.00", CultureInfo.InvariantCulture));
            }
            if (dropdown != null) {
                // Lists the options in order, with an asterisk before the selected one, as in
                // "English | *Czech".
                Console.WriteLine("dropdown " + go.name + ": " + string.Join(" | ", dropdown.options.Select((o, i) => (i == dropdown.value ? "*" : "") + o.text)));
            }
            if (tilemap != null) {
                // Relies on the Tilemap being a child of the Grid object, as BuildGame makes it.
                ShowGrid(tilemap, go.transform.parent.GetComponent<Grid>());
            }
        }
    }

    static string SpriteName(Sprite sprite)
    {
        if (sprite == null) {
            return "none";
        }
        // Sprites from SpriteOf print their own name; a sprite without a name prints its texture
        // size instead.
        return sprite.name != string.Empty ? sprite.name : sprite.texture.width + "x" + sprite.texture.height;
    }

    /// <summary>
    /// The play cells (. empty, # filled, x crossed, @ done) and the clue frame (+), with the clue
    /// numbers in their cells, each followed by its colour: k black, g green, r red, w white.
    /// </summary>
    static void ShowGrid(Tilemap tilemap, Grid grid)
    {
        // Clue texts take a cell's place in the picture; they are placed by world position, so
        // each one's cell is found through the grid.
        Dictionary<Vector3Int, string> cells = new Dictionary<Vector3Int, string>();
        foreach (GameObject go in Engine.Objects) {
            TextMesh clue = go.GetComponent<TextMesh>();
            if (clue != null) {
                Color c = clue.color;
                // Any colour other than exact black, green or red prints as w.
                string colour = c == Color.black ? "k" : c == Color.green ? "g" : c == Color.red ? "r" : "w";
                // When two clues fall in one cell, the later object in the list wins.
                cells[grid.WorldToCell(go.transform.position)] = clue.text + colour;
            }
        }
        BoundsInt b = tilemap.cellBounds;
        // Pairs of tile name and mark; a name found at index i has its mark at i + 1. A cell with
        // a tile not listed here, or with no tile, prints blank.
        string[] marks = { "emptyTile", ".", "filledTile", "#", "crossTile", "x", "doneTile", "@", "leftEdge", "+", "leftContinue", "+", "rightEdge", "+" };
        Console.WriteLine("grid:");
        // Rows go from the highest y down, so the printed picture is upright as on screen.
        for (int y = b.yMax - 1; y >= b.yMin; y--) {
            string row = string.Empty;
            for (int x = b.xMin; x < b.xMax; x++) {
                string mark;
                if (!cells.TryGetValue(new Vector3Int(x, y, 0), out mark)) {
                    TileBase tile = tilemap.GetTile(new Vector3Int(x, y, 0));
                    int i = tile == null ? -1 : Array.IndexOf(marks, tile.name);
                    mark = i >= 0 ? marks[i + 1] : string.Empty;
                }
                // Each cell takes four columns, right-aligned: a black clue 5 prints as "  5k" and
                // a filled cell as "   #". Trailing blanks are trimmed from each row.
                row += mark.PadLeft(4);
            }
            Console.WriteLine(row.TrimEnd());
        }
    }

    static Sprite SpriteOf(string name)
    {
        if (!sprites.ContainsKey(name)) {
            Texture2D texture = new Texture2D(1, 1);
            // A 1 by 1 texture with its pivot in the corner at 100 pixels per unit; only its
            // identity and name matter to the text output.
            sprites[name] = Sprite.Create(texture, new Rect(0, 0, 1, 1), new Vector2(0, 0), 100f);
            sprites[name].name = name;
        }
        return sprites[name];
    }

    static Tile TileOf(string name)
    {
        if (!tiles.ContainsKey(name)) {
            // Named so that ShowGrid's marks table can match it.
            tiles[name] = new Tile { name = name };
        }
        return tiles[name];
    }

    static AudioClip Clip(string name, float seconds)
    {
        // Mono at 44100 Hz, so the clip's length comes out as the seconds given: 0.2 s gives 8820
        // samples and a length of 0.2. This length decides how long isPlaying stays true.
        return AudioClip.Create(name, (int)(seconds * 44100), 1, 44100, false);
    }

    static GameObject Make(string name, GameObject parent = null)
    {
        GameObject go = new GameObject(name);
        if (parent != null) {
            // Children made with a parent stay inactive whenever that parent is inactive, which
            // hides popup contents and the prefab holder from Show.
            go.transform.SetParent(parent.transform);
        }
        return go;
    }

    static Text Label(string name, GameObject parent = null)
    {
        return Make(name, parent).AddComponent<Text>();
    }

    /// <summary>
    /// A button with the default sprite, its click wired, and a label of its own when named.
    /// </summary>
    static Button MakeButton(string name, Action click, string label = null, GameObject parent = null)
    {
        GameObject go = Make(name, parent);
        // The Image is added before the Button and given the shared "button" sprite; Show prints a
        // button's sprite through button.image.
        go.AddComponent<Image>().sprite = SpriteOf("button");
        Button button = go.AddComponent<Button>();
        button.onClick.AddListener(click);
        if (label != null) {
            // The label is a child Text object, so Show prints it on its own line.
            Label(label, go);
        }
        return button;
    }

    static InputField MakeField(string name, string textName, GameObject parent = null)
    {
        InputField field = Make(name, parent).AddComponent<InputField>();
        // The field's text component is its own child, which lets a scene script read what was
        // typed through it.
        field.textComponent = Label(textName, field.gameObject);
        return field;
    }

    static MenuCode Menu(string back = null)
    {
        MenuCode menu = Make("MenuCode").AddComponent<MenuCode>();
        if (back != null) {
            // The back button goes to a fixed scene through the menu script's own ChangeScene.
            menu.backButton = MakeButton("Back", () => menu.ChangeScene(back), "TextBack");
        }
        return menu;
    }

    static void RegisterScenes()
    {
        Engine.RegisterScene("Splash", () => {
            // Config is made in both Splash and Loading, since each load destroys the objects of
            // the scene before except those kept on load.
            Make("Config").AddComponent<Config>();
            SplashCode splash = Make("SplashCode").AddComponent<SplashCode>();
            splash.splashImage = Make("SplashImage").AddComponent<Image>();
            splash.loadSlider = Make("LoadSlider").AddComponent<Slider>();
            splash.loadSlider.gameObject.SetActive(false);
        });
        Engine.RegisterScene("Loading", () => {
            Make("Config").AddComponent<Config>();
            Make("Localization").AddComponent<Localization>();
            GameObject sound = Make("SoundButton");
            // Only this source carries a clip, the click sound; every clip here is a named, silent
            // placeholder of the given length.
            sound.AddComponent<AudioSource>().clip = Clip("click", 0.2f);
            sound.AddComponent<SoundButton>();
            GameObject music = Make("MusicPlayer");
            music.AddComponent<AudioSource>();
            MusicPlayer player = music.AddComponent<MusicPlayer>();
            player.clips = new[] { Clip("song1", 4f), Clip("song2", 3f), Clip("song3", 2f) };
            player.mixer = mixer;
            Make("Loading").AddComponent<Loading>();
        });
        Engine.RegisterScene("Menu", () => {
            MenuCode menu = Menu();
            MakeButton("Play", () => menu.ChangeScene("Packs"), "TextPlay");
            MakeButton("Help", () => menu.ChangeScene("Help"), "TextHelp");
            MakeButton("Profiles", () => menu.ChangeScene("Profiles"), "TextProfiles");
            MakeButton("Options", () => menu.ChangeScene("Options"), "TextOptions");
            Button exit = MakeButton("Exit", menu.QuitGame, "TextExit");
            // Added after QuitGame's listener, so it runs second on the same click.
            exit.onClick.AddListener(() => SoundButton.Instance.ButtonPlay());
            Label("TextCopyright");
            menu.popupPanel = Make("Popup");
            menu.addingField = MakeField("NameField", "NameText", menu.popupPanel);
            menu.addingText = menu.addingField.textComponent;
            Label("TextPlaceholder", menu.addingField.gameObject);
            Label("TextProfilename", menu.popupPanel);
            MakeButton("OK", menu.AddProfile, "TextOk", menu.popupPanel);
        });
        Engine.RegisterScene("Packs", () => {
            MenuCode menu = Menu("Menu");
            for (int i = 1; i <= 6; i++) {
                // A copy per iteration, so each button's lambda keeps its own number from 1 to 6
                // instead of sharing the loop variable.
                int pack = i;
                MakeButton("Pack" + i, () => menu.LoadPack(pack), "TextPack" + i);
            }
        });
        Engine.RegisterScene("Pack1", () => {
            MenuCode menu = Menu("Packs");
            menu.btnContinue = SpriteOf("btnContinue");
            menu.btnCompleted = SpriteOf("btnCompleted");
            Label("TextPack");
            for (int i = 1; i <= 20; i++) {
                // A per-iteration copy for the same reason, giving levels 1 to 20.
                int level = i;
                MakeButton("Level" + i, () => menu.LoadGameLevel(level), "Text" + i);
            }
        });
        // Built by a named method because this scene has the most parts to wire.
        Engine.RegisterScene("Game", BuildGame);
        Engine.RegisterScene("Help", () => {
            Menu("Menu");
            for (int i = 1; i <= 4; i++) {
                Label("TextHelp" + i);
            }
        });
        Engine.RegisterScene("Options", BuildOptions);
        Engine.RegisterScene("Profiles", BuildProfiles);
    }

    static void BuildGame()
    {
        Menu("Pack1");
        // Placed at z = -10 so that WorldToScreenPoint in Apply has a camera looking at the grid.
        Make("Main Camera").AddComponent<Camera>().transform.position = new Vector3(0, 0, -10);
        GameObject soundObject = Make("GameSound");
        soundObject.AddComponent<AudioSource>();
        GameSound sound = soundObject.AddComponent<GameSound>();
        sound.fillSound = Clip("fill", 0.2f);
        sound.emptySound = Clip("empty", 0.2f);
        sound.crossSound = Clip("cross", 0.2f);
        sound.levelComplete = Clip("complete", 1f);
        GameObject grid = Make("Grid");
        grid.AddComponent<Grid>();
        GameObject holder = Make("Prefabs");
        // Made inactive so the ClueText template inside it is neither shown nor counted as a clue
        // by ShowGrid, and its behaviours never wake.
        holder.SetActive(false);
        GameCode game = Make("GameCode").AddComponent<GameCode>();
        game.gameSound = sound;
        game.grid = grid.GetComponent<Grid>();
        // Made a child of Grid, which Show relies on when it takes the grid from the tilemap's
        // parent.
        game.tilemap = Make("Tilemap", grid).AddComponent<Tilemap>();
        game.textMesh = Make("ClueText", holder).AddComponent<TextMesh>();
        game.emptyTile = TileOf("emptyTile");
        game.filledTile = TileOf("filledTile");
        game.crossTile = TileOf("crossTile");
        game.doneTile = TileOf("doneTile");
        game.leftContinue = TileOf("leftContinue");
        game.leftEdge = TileOf("leftEdge");
        game.rightEdge = TileOf("rightEdge");
        game.btnFillOn = SpriteOf("btnFillOn");
        game.btnFillOff = SpriteOf("btnFillOff");
        game.btnEmptyOn = SpriteOf("btnEmptyOn");
        game.btnEmptyOff = SpriteOf("btnEmptyOff");
        game.btnCrossOn = SpriteOf("btnCrossOn");
        game.btnCrossOff = SpriteOf("btnCrossOff");
        game.background = Make("Background");
        game.levelText = Label("LevelText");
        game.levelName = Label("LevelName");
        Label("TextLevelName");
        // Mouse-button modes 0, 1 and 2 stand for fill, empty and cross, matching the button
        // names.
        MakeButton("FillButton", () => game.setLeftMouseButton(0));
        MakeButton("EmptyButton", () => game.setLeftMouseButton(1));
        MakeButton("CrossButton", () => game.setLeftMouseButton(2));
        MakeButton("ClearLevel", game.ClearLevelDialog, "TextClearLevel");
        Button solve = MakeButton("Solve", game.CompleteLevel, "TextSolve");
        // Like Exit in the menu, the click sound is added as a second listener after the solve
        // action.
        solve.onClick.AddListener(() => SoundButton.Instance.ButtonPlay());
        game.solveButton = solve.gameObject;
        game.popupPanel = Make("Popup");
        Label("TextLevelClear", game.popupPanel);
        MakeButton("Yes", game.ClearlevelConfirm, "TextYes", game.popupPanel);
        MakeButton("No", game.ClearLevelCancel, "TextNo", game.popupPanel);
    }

    static void BuildOptions()
    {
        Menu("Menu");
        OptionCode options = Make("OptionCode").AddComponent<OptionCode>();
        options.mixer = mixer;
        options.masterSlider = Make("MasterSlider").AddComponent<Slider>();
        // Each slider's change goes straight to its setter; the Options script is given the shared
        // mixer, so the set values show up in Show's mixer line.
        options.masterSlider.onValueChanged.AddListener(options.SetMasterVolume);
        Label("TextMasterVolume");
        options.musicSlider = Make("MusicSlider").AddComponent<Slider>();
        options.musicSlider.onValueChanged.AddListener(options.SetMusicVolume);
        Label("TextMusicVolume");
        options.soundSlider = Make("SoundSlider").AddComponent<Slider>();
        options.soundSlider.onValueChanged.AddListener(options.SetSoundVolume);
        Label("TextSoundVolume");
        options.languageDropdown = Make("LanguageDropdown").AddComponent<Dropdown>();
        // The new index is dropped; LanguageChange receives no argument.
        options.languageDropdown.onValueChanged.AddListener(index => options.LanguageChange());
        Label("LabelSelected", options.languageDropdown.gameObject);
        Label("TextLanguage", options.languageDropdown.gameObject);
        MakeButton("Fullscreen", options.ToggleFullScreen, "FullscreenText");
        MakeButton("NextSong", options.PlayNext, "TextNextSong");
    }

    static void BuildProfiles()
    {
        Menu("Menu");
        ProfileCode profiles = Make("ProfileCode").AddComponent<ProfileCode>();
        Label("TextProfilename");
        profiles.addingField = MakeField("NameField", "NameText");
        profiles.addingText = profiles.addingField.textComponent;
        Label("TextPlaceholder", profiles.addingField.gameObject);
        profiles.addingButton = MakeButton("Add", profiles.AddProfile, "TextAdd");
        InputField[] fields = new InputField[5];
        GameObject[] select = new GameObject[5];
        GameObject[] delete = new GameObject[5];
        // An array of lambdas, because each slot calls a different method and one loop cannot name
        // them by number.
        Action[] selectProfile = { () => profiles.SelectProfile1(), () => profiles.SelectProfile2(), () => profiles.SelectProfile3(), () => profiles.SelectProfile4(), () => profiles.SelectProfile5() };
        for (int i = 0; i < 5; i++) {
            // Slots are numbered 1 to 5 in names and in DeleteProfileDialog, while the arrays
            // below use 0 to 4.
            int slot = i + 1;
            fields[i] = MakeField("Profile" + slot, "ProfileText" + slot);
            select[i] = MakeButton("Select" + slot, selectProfile[i], "TextSelect" + slot).gameObject;
            delete[i] = MakeButton("Delete" + slot, () => profiles.DeleteProfileDialog(slot), "TextDelete" + slot).gameObject;
        }
        profiles.profile1Field = fields[0].gameObject;
        profiles.profile2Field = fields[1].gameObject;
        profiles.profile3Field = fields[2].gameObject;
        profiles.profile4Field = fields[3].gameObject;
        profiles.profile5Field = fields[4].gameObject;
        profiles.profile1Text = fields[0].textComponent;
        profiles.profile2Text = fields[1].textComponent;
        profiles.profile3Text = fields[2].textComponent;
        profiles.profile4Text = fields[3].textComponent;
        profiles.profile5Text = fields[4].textComponent;
        profiles.profile1SelButton = select[0];
        profiles.profile2SelButton = select[1];
        profiles.profile3SelButton = select[2];
        profiles.profile4SelButton = select[3];
        profiles.profile5SelButton = select[4];
        profiles.profile1DelButton = delete[0];
        profiles.profile2DelButton = delete[1];
        profiles.profile3DelButton = delete[2];
        profiles.profile4DelButton = delete[3];
        profiles.profile5DelButton = delete[4];
        profiles.popupPanel = Make("Popup");
        profiles.popuptText = Label("PopupText", profiles.popupPanel);
        // The button gets no label of its own; its Text child is made here instead so it can be
        // stored in the profile script's field.
        profiles.popuptYes = Label("TextYes", MakeButton("Yes", profiles.DeleteProfileConfirm, null, profiles.popupPanel).gameObject);
        profiles.popuptNo = Label("TextNo", MakeButton("No", profiles.DeleteProfileCancel, null, profiles.popupPanel).gameObject);
    }
}
