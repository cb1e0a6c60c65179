/*
 * Runs one nonogram-style puzzle scene. It loads the solution grid and any saved player grid,
 * draws the row and column clue numbers inside a frame, and turns mouse clicks and drags into
 * fill, cross or empty tiles. Start must run first, because it builds the clue arrays that
 * SequenceCheck reads. Each frame, Update copies the tilemap into playerLevel, writes it to the
 * profile's save file, and then either detects a solved puzzle through CheckLevel or recolours the
 * clues through SequenceCheck. Grid cell (x, y) always maps to currentLevel[y][x] in both the
 * solution and the player grid.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Tilemaps;
using UnityEngine.UI;
using System;
using System.Xml.Serialization;
using System.IO;
using UnityEngine.SceneManagement;
using UnityEngine.Audio;

/// <summary>
/// The tile in a cell is the play state: a cell holding emptyTile, filledTile or crossTile can be
/// played, while doneTile, the frame tiles and cells with no tile are never changed by clicks.
/// </summary>
public class GameCode : MonoBehaviour
{
    public Text levelText;
    public GameObject solveButton;
    public Text levelName;
    public GameObject popupPanel;
    public GameObject background;
    public GameSound gameSound;
    public Grid grid;
    public Tilemap tilemap;
    public Tile emptyTile;
    public Tile filledTile;
    public Tile crossTile;
    public Tile doneTile;
    /// <summary>
    /// The tile written by the most recent click, which a held button then paints onto every
    /// further cell it passes over; it is null until the first click, so a drag that starts before
    /// any click changes nothing.
    /// </summary>
    private Tile lastUsedTile;
    /// <summary>
    /// Solution grid read from the level pack; 0 marks a blank cell and any other value counts
    /// toward a clue run.
    /// </summary>
    private GameLevel level;
    /// <summary>
    /// The player's grid, where 0 is empty, 1 is filled and 2 is crossed; only 1 counts as filled
    /// when runs are compared or the puzzle is checked.
    /// </summary>
    private GameLevel playerLevel;
    public Tile leftContinue;
    public Tile leftEdge;
    public Tile rightEdge;
    public TextMesh textMesh;
    /// <summary>
    /// Largest number of clues in any column, which sets how tall the frame above the grid is
    /// drawn.
    /// </summary>
    private int topMaxNumber;
    /// <summary>
    /// Largest number of clues in any row, which sets how wide the frame left of the grid is drawn.
    /// </summary>
    private int leftMaxNumber;
    /// <summary>
    /// Clue runs for each column, collected from row 0 upward.
    /// </summary>
    private ArrayList[] topNumbers;
    /// <summary>
    /// Clue runs for each row, collected from the rightmost column leftward, so index 0 is the run
    /// nearest the grid.
    /// </summary>
    private ArrayList[] leftNumbers;
    /// <summary>
    /// Runs rebuilt from playerLevel by SequenceCheck, in the same order as the solution clues, so
    /// the two can be compared index by index.
    /// </summary>
    private ArrayList[] playerTopNumbers;
    private ArrayList[] playerLeftNumbers;
    /// <summary>
    /// TextMesh objects parallel to the clue lists: textTopNumbers[i][k] displays topNumbers[i][k],
    /// and likewise for rows.
    /// </summary>
    private ArrayList[] textTopNumbers;
    private ArrayList[] textLeftNumbers;
    /// <summary>
    /// Left-button mode: 0 fills, 1 empties, 2 crosses. It starts at 999 so that the first
    /// setLeftMouseButton(0) is not skipped as a repeat and no earlier button is switched off.
    /// </summary>
    private int leftMouseTile = 999;
    public Sprite btnFillOn;
    public Sprite btnFillOff;
    public Sprite btnEmptyOn;
    public Sprite btnEmptyOff;
    public Sprite btnCrossOn;
    public Sprite btnCrossOff;

    // Start is called before the first frame update
    void Start()
    {
        // The debug text and the solve button stay visible only for one particular profile name.
        if(Config.Instance.profiles.ProfileActive != "Dextertest") {
            levelText.gameObject.SetActive(false);
            solveButton.SetActive(false);
        }
        popupPanel.SetActive(false);
        setLeftMouseButton(0); // force the transition
        // Order matters here. LoadLevel creates level and a blank playerLevel, EmptyLevel paints
        // blank tiles over the whole grid, and only then may LoadPlayerLevel replace them with
        // saved progress.
        LoadLevel();
        EmptyLevel();
        LoadPlayerLevel();
        leftNumbers = new ArrayList[level.levelHeight];
        textLeftNumbers = new ArrayList[level.levelHeight];
        leftMaxNumber = 0;
        // Row clues: each row is scanned right to left, and a run of nonzero cells ends at a blank
        // cell or at the row's left end. For example, the row 1,1,0,1 yields leftNumbers = [1, 2],
        // drawn at x = -1 and x = -2.
        for (int i = 0; i < level.levelHeight; i++)
        {
            leftNumbers[i] = new ArrayList();
            textLeftNumbers[i] = new ArrayList();
            int count = 0;
            int maxCount = 0;
            for (int j = level.levelWidth - 1; j >= 0; j--)
            {
                if (level.currentLevel[i][j] == 0)
                {
                    if (count != 0)
                    {
                        // The k-th clue of a row goes one cell further left, at x = -1 - k, so the
                        // first clue sits next to column 0.
                        Vector3 position = grid.GetCellCenterWorld(new Vector3Int(-1 - maxCount, i, 1));
                        position.z = -1;
                        textMesh.text = "" + count;

                        // Instantiate copies the textMesh template, whose text was set on the line
                        // above, so one scene object serves as the source for every clue.
                        textLeftNumbers[i].Add(Instantiate(textMesh, position, textMesh.transform.rotation));
                        leftNumbers[i].Add(count);
                        maxCount++;
                        if (maxCount > leftMaxNumber)
                        {
                            leftMaxNumber = maxCount;
                        }
                    }
                    count = 0;
                }
                else
                {
                    count++;
                }
            }
            // Closes a run that reaches the row's left edge, which the blank-cell branch never
            // sees.
            if (count != 0)
            {
                Vector3 position = grid.GetCellCenterWorld(new Vector3Int(-1 - maxCount, i, 1));
                position.z = -1;
                textMesh.text = "" + count;
                textLeftNumbers[i].Add(Instantiate(textMesh, position, textMesh.transform.rotation));
                leftNumbers[i].Add(count);
                maxCount++;
                if (maxCount > leftMaxNumber)
                {
                    leftMaxNumber = maxCount;
                }
            }
        }

        topNumbers = new ArrayList[level.levelWidth];
        textTopNumbers = new ArrayList[level.levelWidth];
        topMaxNumber = 0;
        // Column clues: each column is scanned from row 0 upward, and the k-th clue sits at y =
        // levelHeight + k, above the grid. For example, the column 1,0,1,1 gives topNumbers = [1,
        // 2].
        for (int i = 0; i < level.levelWidth; i++)
        {
            topNumbers[i] = new ArrayList();
            textTopNumbers[i] = new ArrayList();
            int count = 0;
            int maxCount = 0;
            for (int j = 0; j < level.levelHeight; j++)
            {
                if (level.currentLevel[j][i] == 0)
                {
                    if (count != 0)
                    {
                        Vector3 position = grid.GetCellCenterWorld(new Vector3Int(i, level.levelHeight + maxCount, 1));
                        position.z = -1;
                        textMesh.text = "" + count;
                        textTopNumbers[i].Add(Instantiate(textMesh, position, textMesh.transform.rotation));
                        topNumbers[i].Add(count);
                        maxCount++;
                        if (maxCount > topMaxNumber)
                        {
                            topMaxNumber = maxCount;
                        }
                    }
                    count = 0;
                }
                else
                {
                    count++;
                }
            }
            if (count != 0)
            {
                Vector3 position = grid.GetCellCenterWorld(new Vector3Int(i, level.levelHeight + maxCount, 1));
                position.z = -1;
                textMesh.text = "" + count;
                textTopNumbers[i].Add(Instantiate(textMesh, position, textMesh.transform.rotation));
                topNumbers[i].Add(count);
                maxCount++;
                if (maxCount > topMaxNumber)
                {
                    topMaxNumber = maxCount;
                }
            }
        }

        // Frame behind the row clues: leftEdge at x = -1, then leftContinue, with rightEdge at the
        // far end. The loop starts at 3, so the frame is at least three cells wide. With
        // leftMaxNumber = 4 it covers x = -1 to -4; with 1 or 2 it still ends at -3.
        for (int i = 0; i < level.levelHeight; i++)
        {
            tilemap.SetTile(new Vector3Int(-1, i, 0), leftEdge);
            tilemap.SetTile(new Vector3Int(-2, i, 0), leftContinue);
            int j = 3;
            for (; j < leftMaxNumber; j++)
            {
                tilemap.SetTile(new Vector3Int(-1 - j + 1, i, 0), leftContinue);
            }
            tilemap.SetTile(new Vector3Int(-1 - j + 1, i, 0), rightEdge);
        }

        for (int i = 0; i < level.levelWidth; i++)
        {
            // The column frame reuses the same edge tiles, rotated 270 degrees about z so that
            // they run upward.
            Matrix4x4 transformMatrix = Matrix4x4.TRS(
                Vector3.zero,
                Quaternion.Euler(0, 0, 270),
                Vector3.one
            );
            tilemap.SetTile(new Vector3Int(i, level.levelHeight, 0), leftEdge);
            tilemap.SetTransformMatrix(new Vector3Int(i, level.levelHeight, 0), transformMatrix);
            tilemap.SetTile(new Vector3Int(i, level.levelHeight + 1, 0), leftContinue);
            tilemap.SetTransformMatrix(new Vector3Int(i, level.levelHeight + 1, 0), transformMatrix);
            // The column frame spans y = levelHeight to levelHeight + j. With topMaxNumber = 4 the
            // loop runs once, for j = 2, and rightEdge lands at levelHeight + 3; any value up to 3
            // gives a three-cell frame.
            int j = 2;
            for (; j < topMaxNumber - 1; j++)
            {
                tilemap.SetTile(new Vector3Int(i, level.levelHeight + j, 0), leftContinue);
                tilemap.SetTransformMatrix(new Vector3Int(i, level.levelHeight + j, 0), transformMatrix);
            }
            tilemap.SetTile(new Vector3Int(i, level.levelHeight + j, 0), rightEdge);
            tilemap.SetTransformMatrix(new Vector3Int(i, level.levelHeight + j, 0), transformMatrix);
        }
    }

    /// <summary>
    /// Recolours every clue by comparing the player's runs with the solution's. A line turns black
    /// when the player has no filled cell in it, red when the number of runs or any run length
    /// differs, and green when all runs match. Player runs are built the same way as the clues,
    /// except that only value 1 counts as filled, so both crosses and empty cells end a run. Colour
    /// is set per line, so all clues of one row or column change together.
    /// </summary>
    private void SequenceCheck()
    {
        playerLeftNumbers = new ArrayList[level.levelHeight];
        for (int i = 0; i < playerLevel.levelHeight; i++)
        {
            playerLeftNumbers[i] = new ArrayList();
            int count = 0;
            for (int j = playerLevel.levelWidth - 1; j >= 0; j--)
            {
                if (playerLevel.currentLevel[i][j] != 1)
                {
                    if (count != 0)
                    {
                        playerLeftNumbers[i].Add(count);
                    }
                    count = 0;
                }
                else
                {
                    count++;
                }
            }
            if (count != 0)
            {
                playerLeftNumbers[i].Add(count);
            }
        }

        playerTopNumbers = new ArrayList[level.levelWidth];
        for (int i = 0; i < level.levelWidth; i++)
        {
            playerTopNumbers[i] = new ArrayList();
            int count = 0;
            for (int j = 0; j < playerLevel.levelHeight; j++)
            {
                if (playerLevel.currentLevel[j][i] != 1)
                {
                    if (count != 0)
                    {
                        playerTopNumbers[i].Add(count);
                    }
                    count = 0;
                }
                else
                {
                    count++;
                }
            }
            if (count != 0)
            {
                playerTopNumbers[i].Add(count);
            }
        }

        for (int i = 0; i < playerLeftNumbers.Length && i < leftNumbers.Length; i++)
        {
            Color color = Color.green;
            if (playerLeftNumbers[i].Count == 0)
            {
                color = Color.black;
            }
            else if (playerLeftNumbers[i].Count != leftNumbers[i].Count)
            {
                color = Color.red;
            }
            else
            {
                // The loop stops at the first mismatch, because the colour is then no longer
                // green.
                for (int j = 0; j < playerLeftNumbers[i].Count && color == Color.green; j++)
                {
                    int a = (int)playerLeftNumbers[i][j];
                    int b = (int)leftNumbers[i][j];
                    if (a != b)
                    {
                        color = Color.red;
                    }
                }
            }
            for (int j = 0; j < leftNumbers[i].Count ; j++)
            {
                ((TextMesh)textLeftNumbers[i][j]).color = color;
            }
        }

        for (int i = 0; i < playerTopNumbers.Length && i < topNumbers.Length; i++)
        {
            Color color = Color.green;
            if (playerTopNumbers[i].Count == 0)
            {
                color = Color.black;
            }
            else if (playerTopNumbers[i].Count != topNumbers[i].Count)
            {
                color = Color.red;
            }
            else
            {
                for (int j = 0; j<playerTopNumbers[i].Count && color == Color.green; j++)
                {
                    int a = (int)playerTopNumbers[i][j];
                    int b = (int)topNumbers[i][j];
                    if (a != b)
                    {
                        color = Color.red;
                    }
                }
            }
            for (int j = 0; j < topNumbers[i].Count ; j++)
            {
                ((TextMesh)textTopNumbers[i][j]).color = color;
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Mouse input is ignored once the puzzle is complete or while the clear-level popup is
        // open.
        if (!playerLevel.levelComplete && !popupPanel.activeSelf)
        {
            if (Input.GetMouseButtonDown(0))
            {
                // The mouse ray is intersected with the plane z = 0: the distance -origin.z /
                // direction.z brings the point's z to zero. WorldToCell then turns that point into
                // a grid cell, which may lie outside the puzzle.
                Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                Vector3 p = ray.GetPoint(-ray.origin.z / ray.direction.z);
                Vector3Int coordinate = grid.WorldToCell(p);
                levelText.text = "Pack " + MenuCode.currentPack + " Level" + MenuCode.currentLevel + "\nL x=" + coordinate.x + " y=" + coordinate.y;
                // A left click acts according to the mode, and only on cells holding one of the
                // three play tiles. Modes 1 and 2 overwrite any play tile, while fill mode turns a
                // cross back to empty instead of filling it.
                if (leftMouseTile == 1)
                {
                    if (tilemap.GetTile(coordinate) == emptyTile || tilemap.GetTile(coordinate) == filledTile || tilemap.GetTile(coordinate) == crossTile)
                    {
                        tilemap.SetTile(coordinate, emptyTile);
                        lastUsedTile = emptyTile;
                        gameSound.playEmptySound();
                    }
                }
                else if (leftMouseTile == 2)
                {
                    if (tilemap.GetTile(coordinate) == emptyTile || tilemap.GetTile(coordinate) == filledTile || tilemap.GetTile(coordinate) == crossTile)
                    {
                        tilemap.SetTile(coordinate, crossTile);
                        lastUsedTile = crossTile;
                        gameSound.playCrossSound();
                    }
                }
                else
                {
                    if (tilemap.GetTile(coordinate) == emptyTile || tilemap.GetTile(coordinate) == filledTile)
                    {
                        tilemap.SetTile(coordinate, filledTile);
                        lastUsedTile = filledTile;
                        gameSound.playFillSound();
                    }
                    else if (tilemap.GetTile(coordinate) == crossTile)
                    { 
                        tilemap.SetTile(coordinate, emptyTile);
                        lastUsedTile = emptyTile; 
                        gameSound.playEmptySound();
                    }
                }
            }
            else if(Input.GetMouseButtonDown(1))
            {
                // A right click works the same in every mode: an empty cell becomes crossed, and a
                // filled or crossed cell becomes empty.
                Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                Vector3 p = ray.GetPoint(-ray.origin.z / ray.direction.z);
                Vector3Int coordinate = grid.WorldToCell(p);
                levelText.text = "Pack " + MenuCode.currentPack + " Level" + MenuCode.currentLevel + "\nR x=" + coordinate.x + " y=" + coordinate.y;
                if(tilemap.GetTile(coordinate) == emptyTile)
                { 
                    tilemap.SetTile(coordinate, crossTile);
                    lastUsedTile = crossTile;
                    gameSound.playCrossSound();
                }
                else if(tilemap.GetTile(coordinate) == filledTile || tilemap.GetTile(coordinate) == crossTile)
                { 
                    tilemap.SetTile(coordinate, emptyTile);
                    lastUsedTile = emptyTile; 
                    gameSound.playEmptySound();
                }
            }
            else if(Input.GetMouseButton(1) || Input.GetMouseButton(0))
            {
                // While either button is held after a click, each play cell the pointer passes
                // over is set to lastUsedTile, so a drag repeats the first click's result. Cells
                // that already match are skipped, so the sound plays only when a cell changes.
                Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                Vector3 p = ray.GetPoint(-ray.origin.z / ray.direction.z);
                Vector3Int coordinate = grid.WorldToCell(p);
                if(tilemap.GetTile(coordinate) != lastUsedTile)    
                {
                    if(tilemap.GetTile(coordinate) == filledTile || tilemap.GetTile(coordinate) == crossTile || tilemap.GetTile(coordinate) == emptyTile)
                    {
                        if(lastUsedTile == filledTile)
                        {
                            gameSound.playFillSound();
                            tilemap.SetTile(coordinate, lastUsedTile);
                        }
                        if(lastUsedTile == crossTile)
                        {
                            gameSound.playCrossSound();
                            tilemap.SetTile(coordinate, lastUsedTile);
                        }
                        if(lastUsedTile == emptyTile)
                        {
                            gameSound.playEmptySound();
                            tilemap.SetTile(coordinate, lastUsedTile);
                        }
                    }
                }
            }

            // Rebuilds playerLevel from the tilemap; levelEmpty stays true only if no filled tile
            // is found.
            playerLevel.levelEmpty = true;
            for (int i = 0; i < level.levelWidth; i++)
            {
                for (int j = 0; j < level.levelHeight; j++)
                {
                    // A cell holding any other tile keeps its previous value in playerLevel.
                    if (tilemap.GetTile(new Vector3Int(i, j, 0)) == emptyTile)
                    {
                        playerLevel.currentLevel[j][i] = 0;
                    }
                    else if (tilemap.GetTile(new Vector3Int(i, j, 0)) == filledTile)
                    {
                        playerLevel.currentLevel[j][i] = 1;
                        playerLevel.levelEmpty = false;
                    }
                    else if (tilemap.GetTile(new Vector3Int(i, j, 0)) == crossTile)
                    {
                        playerLevel.currentLevel[j][i] = 2;
                    }
                }
            }
            // Progress is written to the profile's save file on every frame that passes the check
            // above, not only after a change.
            playerLevel.Save(Path.Combine(Application.persistentDataPath, "./StreamingAssets/" + Config.Instance.profiles.ProfileActive + "/PlayerPack" + MenuCode.currentPack + "Level" + MenuCode.currentLevel + ".xml"));
        }
        // This runs even while input is blocked. CheckLevel returns true at once for a completed
        // puzzle, so SequenceCheck recolours the clues only while the puzzle is unsolved.
        if (!CheckLevel())
        {
            SequenceCheck();
        }
    }

    /// <summary>
    /// Reads the solution with read-only access, creates a blank player grid of the same size, then
    /// sets the displayed level name and the grid position.
    /// </summary>
    private void LoadLevel() {
        level = GameLevel.LoadRO(Path.Combine(Application.streamingAssetsPath, "./Lvl/Pack" + MenuCode.currentPack + "Level" + MenuCode.currentLevel + ".xml"));
        playerLevel = new GameLevel();
        playerLevel.LoadEmptyLevel(level.levelWidth, level.levelHeight);
        levelText.text = "Pack " + MenuCode.currentPack + " Level" + MenuCode.currentLevel + "\nW=" + level.levelWidth + " H=" + level.levelHeight;


        // The name from the level file is shown unless the pack is 1 to 6, in which case that
        // pack's localized list replaces it. Levels are numbered from 1, so level 1 reads index 0.
        levelName.text = "" + level.levelName;
        if (MenuCode.currentPack == 1)
        {
            levelName.text = Localization.Instance.lang.textPack1levels[MenuCode.currentLevel - 1];
        }
        else if (MenuCode.currentPack == 2)
        {
            levelName.text = Localization.Instance.lang.textPack2levels[MenuCode.currentLevel - 1];
        }
        else if (MenuCode.currentPack == 3)
        {
            levelName.text = Localization.Instance.lang.textPack3levels[MenuCode.currentLevel - 1];
        }
        else if (MenuCode.currentPack == 4)
        {
            levelName.text = Localization.Instance.lang.textPack4levels[MenuCode.currentLevel - 1];
        }
        else if (MenuCode.currentPack == 5)
        {
            levelName.text = Localization.Instance.lang.textPack5levels[MenuCode.currentLevel - 1];
        }
        else if (MenuCode.currentPack == 6)
        {
            levelName.text = Localization.Instance.lang.textPack6levels[MenuCode.currentLevel - 1];
        }

        // The grid offset depends on a few exact screen sizes, with a default for all others. The
        // level sizes are ints, so the halving is integer division: a width of 15 at 1280x720
        // gives x = -(11 / 2) = -5, not -5.5.
        if(Screen.width == 1280 && Screen.height == 720)
        {
            grid.transform.position = new Vector3(-0f - (level.levelWidth - 4) / 2, -0.24f - (level.levelHeight + 2) / 2, 0);
        }
        else if(Screen.width == 1280 && Screen.height == 600)
        {
            grid.transform.position = new Vector3(-0f - (level.levelWidth - 8) / 2, -0.38f - (level.levelHeight - 2) / 2, 0);
        }
        else if(Screen.width == 1024 && Screen.height == 600)
        {
            grid.transform.position = new Vector3(-0f - (level.levelWidth - 8) / 2, -0.38f - (level.levelHeight - 2) / 2, 0);
        }
        else if(Screen.width == 832 && Screen.height == 624)
        {
            grid.transform.position = new Vector3(-0f - (level.levelWidth - 8) / 2, 0.24f - (level.levelHeight - 0) / 2, 0);
        }
        else if(Screen.width == 800 && Screen.height == 600)
        {
            grid.transform.position = new Vector3(-0f - (level.levelWidth - 8) / 2, -0.38f - (level.levelHeight - 2) / 2, 0);
        }
        else
        {
            grid.transform.position = new Vector3(-0f - (level.levelWidth - 3) / 2, -0f - (level.levelHeight + 4) / 2, 0);
        }
        background.transform.position = new Vector3(0, 0, 2);
    }

    /// <summary>
    /// Blanks every puzzle cell in both the tilemap and playerLevel and clears the completed flag,
    /// which also turns doneTile cells back into playable ones. The save file is rewritten only by
    /// the next Update.
    /// </summary>
    public void EmptyLevel()
    {
        for (int i = 0; i < level.levelWidth; i++)
        {
            for (int j = 0; j < level.levelHeight; j++)
            {
                tilemap.SetTile(new Vector3Int(i, j, 0), emptyTile);
                playerLevel.currentLevel[j][i] = 0;

            }
        }
        playerLevel.levelEmpty = true;
        playerLevel.levelComplete = false;
    }

    /// <summary>
    /// If a save exists, it replaces playerLevel entirely. A completed save skips drawing the
    /// player's cells and shows the solution through FinishedLevel. Otherwise each stored cell is
    /// painted, and any value other than 0 or 1 is drawn as a cross. Without a save, the blank grid
    /// from LoadLevel and EmptyLevel stays.
    /// </summary>
    private void LoadPlayerLevel() {
        if (File.Exists(Path.Combine(Application.persistentDataPath, "./StreamingAssets/" + Config.Instance.profiles.ProfileActive + "/PlayerPack" + MenuCode.currentPack + "Level" + MenuCode.currentLevel + ".xml"))) {
            playerLevel = GameLevel.Load(Path.Combine(Application.persistentDataPath, "./StreamingAssets/" + Config.Instance.profiles.ProfileActive + "/PlayerPack" + MenuCode.currentPack + "Level" + MenuCode.currentLevel + ".xml"));
            if (playerLevel.levelComplete) {
                playerLevel.levelEmpty = false;
                FinishedLevel();
            }
            else {
                for (int i = 0; i < level.levelWidth; i++) {
                    for (int j = 0; j < level.levelHeight; j++) {
                        if (playerLevel.currentLevel[j][i] == 0) {
                            tilemap.SetTile(new Vector3Int(i, j, 0), emptyTile);
                        }
                        else if (playerLevel.currentLevel[j][i] == 1) {
                            tilemap.SetTile(new Vector3Int(i, j, 0), filledTile);
                            playerLevel.levelEmpty = false;
                        }
                        else {
                            tilemap.SetTile(new Vector3Int(i, j, 0), crossTile);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// The puzzle counts as solved when the filled cells match the solution exactly. Crosses and
    /// empty cells are interchangeable, because only value 1 is compared. For example, against the
    /// solution 1,0, the player grid 1,2 passes, while 1,1 fails at the second cell.
    /// </summary>
    private bool CheckLevel() {
        if (playerLevel.levelComplete) {
            return true;
        }
        for (int i = 0; i < level.levelWidth; i++) {
            for (int j = 0; j < level.levelHeight; j++) {
                if (level.currentLevel[j][i] == 1 && playerLevel.currentLevel[j][i] == 1) {
                    continue;
                }
                if (level.currentLevel[j][i] == 0 && playerLevel.currentLevel[j][i] == 1) {
                    return false;
                }
                if (level.currentLevel[j][i] == 1 && playerLevel.currentLevel[j][i] != 1) {
                    return false;
                }
            }
        }
        // On the first success the flag is set and saved before the sound plays and the clues are
        // recoloured, and FinishedLevel then replaces the tiles. Later calls return at the top, so
        // this block runs once until EmptyLevel clears the flag.
        playerLevel.levelComplete = true;
        playerLevel.Save(Path.Combine(Application.persistentDataPath, "./StreamingAssets/" + Config.Instance.profiles.ProfileActive + "/PlayerPack" + MenuCode.currentPack + "Level" + MenuCode.currentLevel + ".xml"));
        gameSound.playCompleteSound();
        SequenceCheck();
        FinishedLevel();
        return true;
    }

    /// <summary>
    /// Paints the solution with doneTile. Update edits only cells holding play tiles, so clicks
    /// cannot change the finished picture.
    /// </summary>
    private void FinishedLevel() {
        levelText.text = "Pack " + MenuCode.currentPack + " Level" + MenuCode.currentLevel + "\nCOMPLETED ";
        for (int i = 0; i < level.levelWidth; i++) {
            for (int j = 0; j < level.levelHeight; j++) {
                if (level.currentLevel[j][i] == 0) {
                    tilemap.SetTile(new Vector3Int(i, j, 0), emptyTile);
                }
                else {
                    tilemap.SetTile(new Vector3Int(i, j, 0), doneTile);
                }
            }
        }
    }

    /// <summary>
    /// Opens the confirmation popup; while it is open, Update ignores mouse input.
    /// </summary>
    public void ClearLevelDialog() 
    {
        SoundButton.Instance.ButtonPlay();
        popupPanel.SetActive(true);
    }

    /// <summary>
    /// Clears the board and closes the popup. The next Update then saves the blank grid, because
    /// the completed flag is now false.
    /// </summary>
    public void ClearlevelConfirm()
    {
        SoundButton.Instance.ButtonPlay();
        EmptyLevel();
        popupPanel.SetActive(false);
    }

    public void ClearLevelCancel()
    {
        SoundButton.Instance.ButtonPlay();
        popupPanel.SetActive(false);
    }

    /// <summary>
    /// Swaps button sprites: the old mode's button gets its off sprite and the new mode's button
    /// its on sprite, each found by the object names FillButton, EmptyButton and CrossButton.
    /// Choosing the current mode returns before any sprite change or click sound.
    /// </summary>
    public void setLeftMouseButton(int type)
    {
        if (type == leftMouseTile) {
            return;
        }
        if(leftMouseTile == 0)
        {
            Button fill = GameObject.Find("FillButton").GetComponent<Button>();
            fill.image.sprite = btnFillOff;
        }
        else if(leftMouseTile == 1)
        {
            Button empty = GameObject.Find("EmptyButton").GetComponent<Button>();
            empty.image.sprite = btnEmptyOff;
        }
        else if(leftMouseTile == 2)
        {
            Button cross = GameObject.Find("CrossButton").GetComponent<Button>();
            cross.image.sprite = btnCrossOff;
        }
        leftMouseTile = type;
        if(leftMouseTile == 0)
        {
            Button fill = GameObject.Find("FillButton").GetComponent<Button>();
            fill.image.sprite = btnFillOn;
        }
        else if(leftMouseTile == 1)
        {
            Button empty = GameObject.Find("EmptyButton").GetComponent<Button>();
            empty.image.sprite = btnEmptyOn;
        }
        else if(leftMouseTile == 2)
        {
            Button cross = GameObject.Find("CrossButton").GetComponent<Button>();
            cross.image.sprite = btnCrossOn;
        }
        SoundButton.Instance.ButtonPlay();
    }

    /// <summary>
    /// Paints the solution using filledTile only and leaves playerLevel unchanged. The next Update
    /// copies these tiles into playerLevel, and CheckLevel then marks the puzzle solved, provided
    /// input is not blocked at that point.
    /// </summary>
    public void CompleteLevel()
    {
        for (int i = 0; i < level.levelWidth; i++)
        {
            for (int j = 0; j < level.levelHeight; j++)
            {
                if (level.currentLevel[j][i] == 0)
                {
                    tilemap.SetTile(new Vector3Int(i, j, 0), emptyTile);
                }
                else
                {
                    tilemap.SetTile(new Vector3Int(i, j, 0), filledTile);
                }
            }
        }
    }
}
