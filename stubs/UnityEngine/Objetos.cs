// Stand-in for the Unity engine, written from the game's calls: objects, components and transforms.
// No engine code is reproduced; only what the game's scripts and its host need is here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        [NonSerialized] internal bool destruido;
        private string nombre;

        public virtual string name { get { return nombre; } set { nombre = value; } }

        public static bool operator ==(Object a, Object b)
        {
            bool aNulo = ReferenceEquals(a, null) || a.destruido;
            bool bNulo = ReferenceEquals(b, null) || b.destruido;
            if (aNulo || bNulo) return aNulo && bNulo;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return o is Object obj ? this == obj : (o == null && destruido); }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override string ToString() { return name; }

        /// <summary>Copies a prefab with its children and components; references inside it point into the copy.</summary>
        public static Object Instantiate(Object original)
        {
            // Unity also clones a Component passed here and returns the matching component of the
            // copy; this stub takes only a GameObject, and anything else gives null here and a
            // NullReferenceException in clonar.
            GameObject origen = original as GameObject;
            var mapa = new Dictionary<object, object>();
            GameObject copia = clonar(origen, null, mapa);
            foreach (var par in mapa)
                if (par.Key is Component c && !(c is Transform))
                    copiarCampos(c, (Component)par.Value, mapa);
            copia.name = origen.name + "(Clone)";
            return copia;
        }

        private static GameObject clonar(GameObject o, Transform padre, Dictionary<object, object> mapa)
        {
            var c = new GameObject(o.name);
            c.tag = o.tag;
            c.layer = o.layer;
            c.activo = o.activo;
            mapa[o] = c;
            mapa[o.transform] = c.transform;
            c.transform.copiarLocal(o.transform);
            if (padre != null) c.transform.colgarDe(padre);
            foreach (Component comp in o.componentes)
            {
                if (comp is Transform) continue;
                var nuevo = (Component)Activator.CreateInstance(comp.GetType());
                c.agregar(nuevo);
                mapa[comp] = nuevo;
            }
            foreach (Transform hijo in o.transform.hijos)
                clonar(hijo.gameObject, c.transform, mapa);
            return c;
        }

        private static void copiarCampos(Component origen, Component destino, Dictionary<object, object> mapa)
        {
            for (Type t = origen.GetType(); t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Unity copies only serialized fields (public or marked SerializeField) and
                    // deep-copies serialized lists and classes; this copies every field not marked
                    // NonSerialized, private ones too, and only arrays get a new instance, so a
                    // List stays shared with the prefab.
                    if (f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
                    object valor = f.GetValue(origen);
                    if (valor is Array arreglo)
                    {
                        var nuevo = (Array)arreglo.Clone();
                        for (int i = 0; i < nuevo.Length; i++)
                            if (nuevo.GetValue(i) is Object elemento && mapa.TryGetValue(elemento, out object m))
                                nuevo.SetValue(m, i);
                        valor = nuevo;
                    }
                    else if (valor is Object obj && mapa.TryGetValue(obj, out object m))
                        valor = m;
                    f.SetValue(destino, valor);
                }
            }
        }

        /// <summary>Destroys at the end of the frame, as the engine does.</summary>
        public static void Destroy(Object obj)
        {
            Motor.destruir(obj);
        }
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> componentes = new List<Component>();
        internal bool activo = true;
        internal bool esRecurso;

        public Transform transform { get; private set; }
        public GameObject gameObject { get { return this; } }
        public string tag { get; set; } = "Untagged";
        public int layer { get; set; }

        public GameObject() : this("New Game Object") { }

        public GameObject(string pNombre)
        {
            name = pNombre;
            Motor.registrarObjeto(this);
            transform = new Transform();
            agregar(transform);
        }

        internal void agregar(Component c)
        {
            c.gameObject = this;
            componentes.Add(c);
            if (c is MonoBehaviour m && !esRecurso) Motor.registrarComportamiento(m);
        }

        public bool activeSelf { get { return activo; } }

        public bool activeInHierarchy
        {
            get { return activo && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool pActivo)
        {
            activo = pActivo;
            if (!pActivo) Motor.detenerRutinasInactivas();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            // Unity calls Awake as soon as a script is added or instantiated; this stub never
            // calls Awake, here or in Instantiate.
            var c = new T();
            agregar(c);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in componentes)
                if (c is T t) return t;
            return default(T);
        }

        public T GetComponentInChildren<T>()
        {
            T propio = GetComponent<T>();
            if (propio != null) return propio;
            foreach (Transform hijo in transform.hijos)
            {
                if (!hijo.gameObject.activo) continue;
                T encontrado = hijo.gameObject.GetComponentInChildren<T>();
                if (encontrado != null) return encontrado;
            }
            return default(T);
        }

        /// <summary>Those of this object and of its active children.</summary>
        public T[] GetComponentsInChildren<T>()
        {
            var encontrados = new List<T>();
            foreach (Component c in componentes)
                if (c is T t) encontrados.Add(t);
            foreach (Transform hijo in transform.hijos)
                if (hijo.gameObject.activo) encontrados.AddRange(hijo.gameObject.GetComponentsInChildren<T>());
            return encontrados.ToArray();
        }

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T encontrado = t.gameObject.GetComponent<T>();
                if (encontrado != null) return encontrado;
            }
            return default(T);
        }

        /// <summary>Calls the named method, private ones too, on every script of this object.</summary>
        public void SendMessage(string pMetodo, object pValor = null, SendMessageOptions pOpciones = SendMessageOptions.RequireReceiver)
        {
            if (!Motor.enviarMensaje(this, pMetodo, pValor) && pOpciones == SendMessageOptions.RequireReceiver)
                Console.Error.WriteLine("SendMessage " + pMetodo + " has no receiver!");
        }

        /// <summary>Finds an active scene object by name; assets are not seen.</summary>
        public static GameObject Find(string pNombre)
        {
            foreach (GameObject g in Motor.darObjetos())
                if (g.name == pNombre && g.activeInHierarchy) return g;
            return null;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
        public T GetComponentInParent<T>() { return gameObject.GetComponentInParent<T>(); }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator pRutina)
        {
            return Motor.iniciarRutina(this, pRutina);
        }

        public void StopCoroutine(Coroutine pRutina)
        {
            if (pRutina == null) throw new NullReferenceException("routine is null");
            pRutina.terminada = true;
        }
    }

    public class Transform : Component
    {
        private Vector3 posLocal;
        private Quaternion rotLocal = Quaternion.identity;
        private Vector3 escalaLocal = Vector3.one;
        private Transform padre;
        internal readonly List<Transform> hijos = new List<Transform>();

        public Vector3 localPosition { get { return posLocal; } set { posLocal = value; } }
        public Quaternion localRotation { get { return rotLocal; } set { rotLocal = value; } }
        public Vector3 localScale { get { return escalaLocal; } set { escalaLocal = value; } }
        public Transform parent { get { return padre; } set { SetParent(value); } }
        public int childCount { get { return hijos.Count; } }

        public Vector3 position
        {
            // Unity applies the scale of every ancestor; this getter scales only by the direct
            // parent's localScale, so under a scaled grandparent the result differs from Unity's.
            get { return padre == null ? posLocal : padre.position + padre.rotation * Vector3.Scale(padre.localScale, posLocal); }
            set
            {
                if (padre == null) posLocal = value;
                else
                {
                    Vector3 relativa = Quaternion.Inverse(padre.rotation) * (value - padre.position);
                    Vector3 e = padre.localScale;
                    posLocal = new Vector3(relativa.x / e.x, relativa.y / e.y, relativa.z / e.z);
                }
            }
        }

        public Quaternion rotation
        {
            get { return padre == null ? rotLocal : padre.rotation * rotLocal; }
            set { rotLocal = padre == null ? value : Quaternion.Inverse(padre.rotation) * value; }
        }

        internal void copiarLocal(Transform t)
        {
            posLocal = t.posLocal;
            rotLocal = t.rotLocal;
            escalaLocal = t.escalaLocal;
        }

        internal void colgarDe(Transform pPadre)
        {
            if (padre != null) padre.hijos.Remove(this);
            padre = pPadre;
            if (padre != null) padre.hijos.Add(this);
        }

        /// <summary>Keeps the world position and rotation.</summary>
        public void SetParent(Transform pPadre)
        {
            Vector3 pos = position;
            Quaternion rot = rotation;
            colgarDe(pPadre);
            position = pos;
            rotation = rot;
        }

        public Transform GetChild(int pIndice) { return hijos[pIndice]; }

        /// <summary>
        /// Unity's Transform.Find also takes a slash-separated path of names; this stub matches
        /// only a direct child's exact name.
        /// </summary>
        public Transform Find(string pNombre)
        {
            foreach (Transform h in hijos)
                if (h.gameObject.name == pNombre) return h;
            return null;
        }

        public void Rotate(Vector3 pAngulos) { rotLocal = rotLocal * Quaternion.Euler(pAngulos); }
        public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }
        public void Rotate(Vector3 pEje, float pAngulo) { rotLocal = rotLocal * Quaternion.AngleAxis(pAngulo, pEje); }

        public void Translate(Vector3 pDesplazamiento) { position = position + rotation * pDesplazamiento; }

        public void LookAt(Vector3 pObjetivo, Vector3 pArriba)
        {
            rotation = Quaternion.LookRotation(pObjetivo - position, pArriba);
        }
    }
}
