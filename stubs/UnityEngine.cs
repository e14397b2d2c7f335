// Stand-in for the Unity engine: only the API that src/ calls, plus a plain frame loop
// (Engine.Frame) that starts, updates, moves and collides the objects of the scene.
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    [System.AttributeUsage(System.AttributeTargets.Field)]
    public class SerializeField : System.Attribute
    {
    }

    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 zero => new Vector2(0f, 0f);

        public Vector2 normalized
        {
            get
            {
                float magnitud = System.MathF.Sqrt(x * x + y * y);
                return magnitud > 1e-5f ? new Vector2(x / magnitud, y / magnitud) : zero;
            }
        }

        public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2})", x, y);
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

        public static Vector3 up => new Vector3(0f, 1f, 0f);
        public static Vector3 down => new Vector3(0f, -1f, 0f);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
    }

    public struct Quaternion
    {
        /// <summary>
        /// Gives a quaternion of all zeros, unlike Unity, whose identity is (0, 0, 0, 1); here it
        /// only fills the argument of Instantiate, which ignores it.
        /// </summary>
        public static Quaternion identity => new Quaternion();
    }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
    }

    public static class Random
    {
        private static readonly System.Random _random = new System.Random();

        /// <summary>
        /// Max is left out here, as System.Random.NextDouble stays below 1, while Unity's float
        /// Range includes max.
        /// </summary>
        public static float Range(float min, float max) => min + (float)_random.NextDouble() * (max - min);
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class Screen
    {
        public static int width { get; set; }
        public static int height { get; set; }
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Ended,
        Canceled
    }

    public struct Touch
    {
        public Vector2 position { get; set; }
        public int fingerId { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        internal static Touch[] _touches = new Touch[0];

        public static int touchCount => _touches.Length;

        public static Touch GetTouch(int index) => _touches[index];
    }

    public class Object
    {
        /// <summary>
        /// Unlike Unity, the copy keeps the original's name without "(Clone)" and the rotation is
        /// ignored.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copia = new GameObject(original.name) { tag = original.tag };
            foreach (Component componente in original._components.Where(c => !(c is Transform)))
            {
                copia.Add(componente.Copiar());
            }
            copia.transform.position = position;
            Engine.Objects.Add(copia);
            return copia;
        }

        public static void Destroy(GameObject obj)
        {
            Engine._destruidos.Add(obj);
        }
    }

    public class GameObject : Object
    {
        public string name;
        public string tag = "Untagged";
        internal readonly List<Component> _components = new List<Component>();

        /// <summary>
        /// A GameObject made with new joins no scene here, since only objects in Engine.Objects
        /// start, update and collide; Unity adds every new GameObject to the active scene.
        /// </summary>
        public GameObject(string name)
        {
            this.name = name;
            Add(new Transform());
        }

        public Transform transform => GetComponent<Transform>();

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(System.Type componentType) => Add((Component)System.Activator.CreateInstance(componentType));

        public T GetComponent<T>() where T : Component => _components.OfType<T>().FirstOrDefault();

        internal Component Add(Component componente)
        {
            componente.gameObject = this;
            _components.Add(componente);
            return componente;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        internal Component Copiar() => (Component)MemberwiseClone();
    }

    public class Transform : Component
    {
        public Vector3 position { get; set; }

        /// <summary>
        /// Same as position, as this stub has no parents; in Unity localPosition is relative to the
        /// parent.
        /// </summary>
        public Vector3 localPosition
        {
            get => position;
            set => position = value;
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }

        public Vector3 position
        {
            get => transform.position;
            set => transform.position = value;
        }
    }

    public class Collider : Component
    {
    }

    public class MonoBehaviour : Component
    {
        internal bool _iniciado;

        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Continuar(routine);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float _seconds;

        public WaitForSeconds(float seconds)
        {
            _seconds = seconds;
        }
    }

    /// <summary>
    /// The engine's part: the objects of the scene and the loop that runs one frame of them.
    /// </summary>
    public static class Engine
    {
        public static readonly List<GameObject> Objects = new List<GameObject>();
        internal static readonly List<GameObject> _destruidos = new List<GameObject>();
        private static readonly List<(IEnumerator rutina, double hasta)> _rutinas = new List<(IEnumerator, double)>();
        private static readonly HashSet<(GameObject, GameObject)> _solapados = new HashSet<(GameObject, GameObject)>();
        private static double _tiempo;

        public static void Clear()
        {
            Objects.Clear();
            _rutinas.Clear();
            _solapados.Clear();
            _tiempo = 0;
        }

        public static void Frame(Touch[] touches, float deltaTime)
        {
            Input._touches = touches;
            Time.deltaTime = deltaTime;
            _tiempo += deltaTime;

            foreach (MonoBehaviour script in Scripts().Where(s => !s._iniciado).ToList())
            {
                script._iniciado = true;
                Llamar(script, "Start");
            }
            foreach (GameObject obj in Objects)
            {
                Rigidbody cuerpo = obj.GetComponent<Rigidbody>();
                if (cuerpo != null)
                {
                    cuerpo.position += cuerpo.velocity * deltaTime;
                }
            }
            Colisiones();
            foreach (MonoBehaviour script in Scripts().Where(s => s._iniciado).ToList())
            {
                Llamar(script, "Update");
            }
            foreach (var espera in _rutinas.Where(r => r.hasta <= _tiempo).ToList())
            {
                _rutinas.Remove(espera);
                Continuar(espera.rutina);
            }

            Objects.RemoveAll(_destruidos.Contains);
            _solapados.RemoveWhere(par => _destruidos.Contains(par.Item1) || _destruidos.Contains(par.Item2));
            _destruidos.Clear();
        }

        internal static void Continuar(IEnumerator rutina)
        {
            if (rutina.MoveNext())
            {
                _rutinas.Add((rutina, _tiempo + ((WaitForSeconds)rutina.Current)._seconds));
            }
        }

        private static IEnumerable<MonoBehaviour> Scripts() => Objects.SelectMany(o => o._components.OfType<MonoBehaviour>());

        /// <summary>
        /// Fires OnTriggerEnter once per newly overlapping pair whose positions lie under 1 apart
        /// on every axis, with no Rigidbody or isTrigger needed, unlike Unity, which uses the
        /// colliders' shapes and needs a Rigidbody on one of the pair.
        /// </summary>
        private static void Colisiones()
        {
            List<GameObject> conCollider = Objects.Where(o => o.GetComponent<Collider>() != null).ToList();
            for (int i = 0; i < conCollider.Count; i++)
            {
                for (int j = i + 1; j < conCollider.Count; j++)
                {
                    GameObject a = conCollider[i];
                    GameObject b = conCollider[j];
                    Vector3 pa = a.transform.position;
                    Vector3 pb = b.transform.position;
                    bool solapan = System.Math.Abs(pa.x - pb.x) < 1f && System.Math.Abs(pa.y - pb.y) < 1f && System.Math.Abs(pa.z - pb.z) < 1f;
                    if (!solapan)
                    {
                        _solapados.Remove((a, b));
                    }
                    else if (_solapados.Add((a, b)))
                    {
                        Tocar(a, b);
                        Tocar(b, a);
                    }
                }
            }
        }

        private static void Tocar(GameObject obj, GameObject otro)
        {
            foreach (MonoBehaviour script in obj._components.OfType<MonoBehaviour>())
            {
                Llamar(script, "OnTriggerEnter", otro.GetComponent<Collider>());
            }
        }

        private static void Llamar(MonoBehaviour script, string metodo, params object[] argumentos)
        {
            script.GetType().GetMethod(metodo, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, argumentos);
        }
    }
}
