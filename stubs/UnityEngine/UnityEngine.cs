// Stands in for the Unity engine: only the members that the game's scripts call, each doing its
// work plainly. The console player (Player/) does the rest of the engine's part.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class MonoBehaviour
    {
    }

    public class GameObject
    {
        public string name;
        public string tag = "Untagged";
        public bool active = true;
    }

    public class Component
    {
        public GameObject gameObject;

        public string name => gameObject.name;
    }

    public class GUITexture : Component
    {
        public bool enabled;
    }

    /// <summary>
    /// A box: center and size in screen pixels across and up, in world units deep.
    /// </summary>
    public class Collider : Component
    {
        public Vector3 center;
        public Vector3 size;
    }

    public class Collision
    {
    }

    public class Texture
    {
        public string name;
    }

    public class WaitForSeconds
    {
        public float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public struct Quaternion
    {
        public static Quaternion identity;
    }

    public struct Rect
    {
        public float x;
        public float y;
        public float width;
        public float height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    /// <summary>
    /// Translation and scale alone: the game passes no rotation but the identity.
    /// </summary>
    public struct Matrix4x4
    {
        public Vector3 position;
        public Vector3 scale;

        public static Matrix4x4 TRS(Vector3 position, Quaternion rotation, Vector3 scale) =>
            new Matrix4x4 { position = position, scale = scale };
    }

    public static class GUI
    {
        public static Matrix4x4 matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(1, 1, 1));

        public static void DrawTexture(Rect position, Texture image)
        {
            Console.WriteLine(image.name + " (" + (matrix.position.x + position.x * matrix.scale.x) + ", "
                + (matrix.position.y + position.y * matrix.scale.y) + ", " + position.width * matrix.scale.x + ", "
                + position.height * matrix.scale.y + ")");
        }
    }

    public static class Screen
    {
        public static int width;
        public static int height;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);

        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    /// <summary>
    /// Keeps ints by key for the run.
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        public static int GetInt(string key) => values.TryGetValue(key, out int value) ? value : 0;

        public static void SetInt(string key, int value) => values[key] = value;

        public static void DeleteAll() => values.Clear();
    }

    /// <summary>
    /// The player sets the build's scenes; a requested scene loads when the frame ends.
    /// </summary>
    public static class Application
    {
        public static string[] scenes;
        public static int? requested;

        public static void LoadLevel(int index) => requested = index;

        public static void LoadLevel(string name)
        {
            int index = Array.IndexOf(scenes, name);
            if (index < 0)
            {
                Debug.LogError("Scene '" + name + "' is not in the build");
            }
            else
            {
                requested = index;
            }
        }
    }

    public static class Input
    {
        public static Vector3 mousePosition;
        public static bool mouseDown;

        public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
    }

    /// <summary>
    /// Looks straight into the screen: the ray through a pixel starts there and runs straight in.
    /// </summary>
    public class Camera
    {
        public static Camera main = new Camera();

        public Ray ScreenPointToRay(Vector3 position) => new Ray { origin = new Vector3(position.x, position.y, 0) };
    }

    public struct Ray
    {
        public Vector3 origin;
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public static class Physics
    {
        public static readonly List<Collider> colliders = new List<Collider>();

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            foreach (Collider collider in colliders)
            {
                float distance = collider.center.z - collider.size.z / 2 - ray.origin.z;
                if (collider.gameObject.active && distance >= 0 && distance <= maxDistance
                    && Math.Abs(ray.origin.x - collider.center.x) <= collider.size.x / 2
                    && Math.Abs(ray.origin.y - collider.center.y) <= collider.size.y / 2)
                {
                    maxDistance = distance;
                    hitInfo.collider = collider;
                }
            }
            return hitInfo.collider != null;
        }
    }
}
