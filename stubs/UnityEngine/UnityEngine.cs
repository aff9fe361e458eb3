// A plain stand-in for the Unity engine's scripting API, not the engine: only the members that the
// scripts, the example and the tests call, doing real math.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
    /// <summary>
    /// Imitates the parts of Unity's scripting API that the scripts touch. A game object keeps its
    /// components in a list and finds transform, renderer and rigidbody by type. A material is a
    /// dictionary of named properties.
    /// </summary>
    public class Object {
        public static implicit operator bool(Object o) => o is not null;
    }

    public class Component : Object {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public Renderer renderer => gameObject.components.OfType<Renderer>().FirstOrDefault();
    }

    public class MonoBehaviour : Component {
    }

    public class GameObject : Object {
        internal readonly List<Component> components = new List<Component>();
        public readonly Transform transform;
        public GameObject() {
            transform = AddComponent<Transform>();
        }
        public Rigidbody rigidbody => components.OfType<Rigidbody>().FirstOrDefault();
        public T AddComponent<T>() where T : Component, new() {
            // Unlike Unity, adding a component here calls no Awake or OnEnable; the caller must
            // call Start and Update itself.
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }
    }

    public class Transform : Component {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public void Rotate(float x, float y, float z) => rotation = rotation * Quaternion.Euler(x, y, z);
        public void Rotate(Vector3 eulers) => Rotate(eulers.x, eulers.y, eulers.z);
    }

    public class Rigidbody : Component {
        public Vector3 velocity;
    }

    public class Renderer : Component {
        /// <summary>
        /// Each renderer holds its own plain Material field, whereas Unity's renderer.material
        /// makes a per-renderer copy of the shared material on first read.
        /// </summary>
        public Material material = new Material("");
        public bool active = true;
    }

    public class TrailRenderer : Renderer {
    }

    public class Texture : Object {
    }

    public class Material(string shader) : Object {
        readonly string shader = shader;
        readonly Dictionary<string, object> properties = new Dictionary<string, object>();
        T Get<T>(string key, T otherwise = default) => properties.TryGetValue(key, out var value) ? (T)value : otherwise;
        public Texture mainTexture { get => Get<Texture>("_MainTex"); set => properties["_MainTex"] = value; }
        public Vector2 mainTextureOffset { get => GetTextureOffset("_MainTex"); set => SetTextureOffset("_MainTex", value); }
        public void SetTextureOffset(string name, Vector2 offset) => properties[name + " offset"] = offset;
        public Vector2 GetTextureOffset(string name) => Get<Vector2>(name + " offset");
        public void SetTextureScale(string name, Vector2 scale) => properties[name + " scale"] = scale;
        public Vector2 GetTextureScale(string name) => Get(name + " scale", new Vector2(1, 1));
        public void SetColor(string name, Color color) => properties[name] = color;
        public Color GetColor(string name) => Get<Color>(name);
        public void SetMatrix(string name, Matrix4x4 matrix) => properties[name] = matrix;
        public Matrix4x4 GetMatrix(string name) => Get<Matrix4x4>(name);
    }

    public static class Time {
        /// <summary>
        /// Callers set time and deltaTime by hand here, whereas in Unity both are read-only and the
        /// engine advances them.
        /// </summary>
        public static float time;
        public static float deltaTime;
    }

    public static class Random {
        static readonly System.Random source = new System.Random();
        const int steps = 1 << 24;
        /// <summary>Uniform from min to max, both included.</summary>
        public static float Range(float min, float max) {
            return min + (max - min) * source.Next(steps + 1) / steps;
        }
        /// <summary>A uniformly random unit quaternion (Shoemake's method).</summary>
        public static Quaternion rotation {
            get {
                float u = Range(0, 1), a = Range(0, 2 * MathF.PI), b = Range(0, 2 * MathF.PI);
                float r1 = MathF.Sqrt(1 - u), r2 = MathF.Sqrt(u);
                return new Quaternion(r1 * MathF.Sin(a), r1 * MathF.Cos(a), r2 * MathF.Sin(b), r2 * MathF.Cos(b));
            }
        }
    }

    public struct Vector2(float x, float y) {
        public float x = x, y = y;
        public static Vector2 zero => new Vector2(0, 0);
        public static Vector2 operator -(Vector2 v) => new Vector2(-v.x, -v.y);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public override string ToString() => $"({x:F3}, {y:F3})";
    }

    public struct Vector3(float x, float y, float z) {
        public float x = x, y = y, z = z;
        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 operator *(Vector3 v, float f) => new Vector3(v.x * f, v.y * f, v.z * f);
        public override string ToString() => $"({x:F3}, {y:F3}, {z:F3})";
    }

    public struct Quaternion(float x, float y, float z, float w) {
        public float x = x, y = y, z = z, w = w;
        public static Quaternion identity => new Quaternion(0, 0, 0, 1);
        public static Quaternion operator *(Quaternion a, Quaternion b) {
            return new Quaternion(
                a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
                a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
                a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
                a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        }
        static Quaternion AngleAxis(float degrees, float x, float y, float z) {
            var half = degrees * MathF.PI / 360;
            var sin = MathF.Sin(half);
            return new Quaternion(x * sin, y * sin, z * sin, MathF.Cos(half));
        }
        /// <summary>Degrees: z around Z first, then x around X, then y around Y.</summary>
        public static Quaternion Euler(float x, float y, float z) {
            return AngleAxis(y, 0, 1, 0) * AngleAxis(x, 1, 0, 0) * AngleAxis(z, 0, 0, 1);
        }
        public override string ToString() => $"({x:F3}, {y:F3}, {z:F3}, {w:F3})";
    }

    public struct Matrix4x4 {
        float[,] m;
        /// <summary>Translate · rotate · scale.</summary>
        public static Matrix4x4 TRS(Vector3 p, Quaternion q, Vector3 s) {
            float x = q.x, y = q.y, z = q.z, w = q.w;
            return new Matrix4x4 { m = new float[,] {
                { (1 - 2 * (y * y + z * z)) * s.x, 2 * (x * y - z * w) * s.y, 2 * (x * z + y * w) * s.z, p.x },
                { 2 * (x * y + z * w) * s.x, (1 - 2 * (x * x + z * z)) * s.y, 2 * (y * z - x * w) * s.z, p.y },
                { 2 * (x * z - y * w) * s.x, 2 * (y * z + x * w) * s.y, (1 - 2 * (x * x + y * y)) * s.z, p.z },
                { 0, 0, 0, 1 } } };
        }
        public static Matrix4x4 operator *(Matrix4x4 a, Matrix4x4 b) {
            var product = new float[4, 4];
            for (var i = 0; i < 4; i++) {
                for (var j = 0; j < 4; j++) {
                    for (var k = 0; k < 4; k++) {
                        product[i, j] += a.m[i, k] * b.m[k, j];
                    }
                }
            }
            return new Matrix4x4 { m = product };
        }
        public Vector3 MultiplyPoint(Vector3 v) {
            var m = this.m;
            float Row(int i) => m[i, 0] * v.x + m[i, 1] * v.y + m[i, 2] * v.z + m[i, 3];
            var w = Row(3);
            return new Vector3(Row(0) / w, Row(1) / w, Row(2) / w);
        }
    }

    public struct Color(float r, float g, float b, float a) {
        public float r = r, g = g, b = b, a = a;
    }
}
