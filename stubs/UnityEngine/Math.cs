// Stand-in for Unity: the vector, colour and random types that the game's scripts use.
namespace UnityEngine {

    public struct Vector2 {
        public float x, y;

        public Vector2(float x, float y) {
            this.x = x;
            this.y = y;
        }

        public static Vector2 zero {
            get { return new Vector2(0, 0); }
        }

        public static implicit operator Vector3(Vector2 v) {
            return new Vector3(v.x, v.y, 0);
        }

        public static implicit operator Vector2(Vector3 v) {
            return new Vector2(v.x, v.y);
        }
    }

    public struct Vector3 {
        public float x, y, z;

        public Vector3(float x, float y, float z) {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator *(Vector3 v, float f) {
            return new Vector3(v.x * f, v.y * f, v.z * f);
        }

        /// <summary>
        /// Compares components exactly in this stub, unlike Unity, whose Vector3 equality also
        /// treats vectors that differ by a tiny amount as equal.
        /// </summary>
        public static bool operator ==(Vector3 a, Vector3 b) {
            return a.x == b.x && a.y == b.y && a.z == b.z;
        }

        public static bool operator !=(Vector3 a, Vector3 b) {
            return !(a == b);
        }

        public override bool Equals(object other) {
            return other is Vector3 && this == (Vector3)other;
        }

        public override int GetHashCode() {
            return (x, y, z).GetHashCode();
        }
    }

    public struct Vector4 {
        public float x, y, z, w;

        public Vector4(float x, float y, float z, float w) {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Vector4 Lerp(Vector4 a, Vector4 b, float t) {
            t = System.Math.Clamp(t, 0f, 1f);
            return new Vector4(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t, a.w + (b.w - a.w) * t);
        }
    }

    public struct Color {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a) {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color black {
            get { return new Color(0, 0, 0, 1); }
        }

        public static Color white {
            get { return new Color(1, 1, 1, 1); }
        }

        public static Color Lerp(Color a, Color b, float t) {
            Vector4 v = Vector4.Lerp(new Vector4(a.r, a.g, a.b, a.a), new Vector4(b.r, b.g, b.b, b.a), t);
            return new Color(v.x, v.y, v.z, v.w);
        }
    }

    public static class Random {
        static readonly System.Random random = new System.Random();

        public static int Range(int min, int max) {
            return random.Next(min, max);
        }
    }
}
