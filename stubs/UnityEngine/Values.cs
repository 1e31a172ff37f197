// Stands in for the Unity engine: its vector and rotation values, with the members and operators
// that src/ uses.
namespace UnityEngine
{
    /// <summary>
    /// A whole-number point, such as a grid cell.
    /// </summary>
    public struct Vector2Int
    {
        public int x;
        public int y;

        public static Vector2Int zero => new Vector2Int(0, 0);
        public static Vector2Int down => new Vector2Int(0, -1);

        public Vector2Int(int x, int y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2Int operator +(Vector2Int a, Vector2Int b) => new Vector2Int(a.x + b.x, a.y + b.y);
    }

    /// <summary>
    /// A point in the plane.
    /// </summary>
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static implicit operator Vector2(Vector3 aPoint) => new Vector2(aPoint.x, aPoint.y);
    }

    /// <summary>
    /// A point in the world.
    /// </summary>
    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public static Vector3 right => new Vector3(1, 0);
        public static Vector3 left => new Vector3(-1, 0);

        public Vector3(float x, float y, float z = 0)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    }

    /// <summary>
    /// A rotation; the game only places objects unturned.
    /// </summary>
    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }
}
