// Stand-in for the Unity engine: screen, input, camera, grid, tilemap, text mesh and images; the
// start sets the input and reads the rest to print the screen as text.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public enum FullScreenMode
    {
        ExclusiveFullScreen, FullScreenWindow, MaximizedWindow, Windowed
    }

    public static class Screen
    {
        public static int width = 1280;
        public static int height = 720;
        public static FullScreenMode fullScreenMode = FullScreenMode.Windowed;

        public static void SetResolution(int width, int height, FullScreenMode fullscreenMode)
        {
            Screen.width = width;
            Screen.height = height;
            fullScreenMode = fullscreenMode;
        }
    }

    public enum KeyCode
    {
        None = 0, Return = 13, Escape = 27
    }

    /// <summary>
    /// What the player does in one frame; the start sets it and the loop clears it at the frame's end.
    /// </summary>
    public static class Input
    {
        public static Vector3 mousePosition;
        static readonly HashSet<int> buttonsDown = new HashSet<int>();
        static readonly HashSet<int> buttonsHeld = new HashSet<int>();
        static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();

        public static bool GetMouseButtonDown(int button)
        {
            return buttonsDown.Contains(button);
        }

        public static bool GetMouseButton(int button)
        {
            return buttonsHeld.Contains(button);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return keys.Contains(key);
        }

        /// <summary>
        /// Holds a mouse button over a screen point; pressed says it went down in this frame.
        /// </summary>
        public static void SetMouse(int button, Vector3 position, bool pressed)
        {
            mousePosition = position;
            buttonsHeld.Add(button);
            if (pressed) {
                buttonsDown.Add(button);
            }
        }

        public static void SetKey(KeyCode key)
        {
            keys.Add(key);
        }

        internal static void EndFrame()
        {
            buttonsDown.Clear();
            buttonsHeld.Clear();
            keys.Clear();
        }
    }

    /// <summary>
    /// An orthographic camera looking along +z from its position, mapping the screen's pixels onto
    /// 2 * orthographicSize world units of height.
    /// </summary>
    public class Camera : Component
    {
        public float orthographicSize = 5f;

        public static Camera main {
            get {
                return Engine.Objects.Select(go => go.GetComponent<Camera>()).FirstOrDefault(c => c != null);
            }
        }

        float UnitsPerPixel {
            get {
                return 2f * orthographicSize / Screen.height;
            }
        }

        public Ray ScreenPointToRay(Vector3 pos)
        {
            Vector3 eye = transform.position;
            Vector3 origin = new Vector3(eye.x + (pos.x - Screen.width / 2f) * UnitsPerPixel, eye.y + (pos.y - Screen.height / 2f) * UnitsPerPixel, eye.z);
            return new Ray(origin, new Vector3(0, 0, 1));
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 eye = transform.position;
            return new Vector3((position.x - eye.x) / UnitsPerPixel + Screen.width / 2f, (position.y - eye.y) / UnitsPerPixel + Screen.height / 2f, position.z - eye.z);
        }
    }

    /// <summary>
    /// Cells of 1 x 1 world units from the grid object's position.
    /// </summary>
    public class Grid : Component
    {
        public Vector3 GetCellCenterWorld(Vector3Int position)
        {
            Vector3 p = transform.position;
            return new Vector3(p.x + position.x + 0.5f, p.y + position.y + 0.5f, p.z);
        }

        public Vector3Int WorldToCell(Vector3 position)
        {
            Vector3 p = transform.position;
            return new Vector3Int((int)System.Math.Floor(position.x - p.x), (int)System.Math.Floor(position.y - p.y), 0);
        }
    }

    public class TextMesh : Component
    {
        public string text = string.Empty;
        public Color color = Color.white;
    }

    public class Texture2D : Object
    {
        public int width;
        public int height;

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        /// <summary>
        /// Takes the size of the encoded image (PNG, JPEG and the other kinds StbImageSharp reads).
        /// </summary>
        public bool LoadImage(byte[] data)
        {
            StbImageSharp.ImageInfo? info = StbImageSharp.ImageInfo.FromStream(new MemoryStream(data));
            if (info == null) {
                return false;
            }
            width = info.Value.Width;
            height = info.Value.Height;
            return true;
        }
    }

    public class Sprite : Object
    {
        public Texture2D texture;
        public Rect rect;

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
        {
            return new Sprite { texture = texture, rect = rect };
        }
    }
}

namespace UnityEngine.Tilemaps
{
    public class TileBase : Object
    {
    }

    public class Tile : TileBase
    {
    }

    public struct BoundsInt
    {
        public int xMin;
        public int yMin;
        public int xMax;
        public int yMax;
    }

    public class Tilemap : Component
    {
        readonly Dictionary<Vector3Int, TileBase> tiles = new Dictionary<Vector3Int, TileBase>();
        readonly Dictionary<Vector3Int, Matrix4x4> matrices = new Dictionary<Vector3Int, Matrix4x4>();

        public void SetTile(Vector3Int position, TileBase tile)
        {
            tiles[position] = tile;
        }

        public TileBase GetTile(Vector3Int position)
        {
            TileBase tile;
            return tiles.TryGetValue(position, out tile) ? tile : null;
        }

        public void SetTransformMatrix(Vector3Int position, Matrix4x4 transform)
        {
            matrices[position] = transform;
        }

        /// <summary>
        /// The cells that hold a tile; the max sides are one past the last cell.
        /// </summary>
        public BoundsInt cellBounds {
            get {
                List<Vector3Int> used = tiles.Where(t => t.Value != null).Select(t => t.Key).ToList();
                if (used.Count == 0) {
                    return new BoundsInt();
                }
                return new BoundsInt { xMin = used.Min(p => p.x), yMin = used.Min(p => p.y), xMax = used.Max(p => p.x) + 1, yMax = used.Max(p => p.y) + 1 };
            }
        }
    }
}
