// Stand-in for the Unity engine, written from the game's calls: the frame loop that the host drives,
// game time and coroutines. Time is simulated: a frame never sleeps, and nothing moves by itself.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1f;
        public static float fixedDeltaTime = 0.02f;
        /// <summary>
        /// Unity caps deltaTime at Time.maximumDeltaTime; this stub has no cap, so deltaTime is
        /// always the frame's length times timeScale.
        /// </summary>
        public static float deltaTime { get; internal set; }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float segundos;
        public WaitForSeconds(float pSegundos) { segundos = pSegundos; }
    }

    public sealed class WaitForSecondsRealtime : YieldInstruction
    {
        internal readonly float segundos;
        public WaitForSecondsRealtime(float pSegundos) { segundos = pSegundos; }
    }

    public sealed class WaitForFixedUpdate : YieldInstruction { }

    public sealed class WaitUntil : YieldInstruction
    {
        internal readonly Func<bool> condicion;
        public WaitUntil(Func<bool> pCondicion) { condicion = pCondicion; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour dueno;
        internal IEnumerator rutina;
        internal bool terminada;
        internal object espera;
        internal int cuadroInicio;
        internal double hasta;
    }

    /// <summary>The engine's loop: the host calls ejecutarCuadro once a frame.</summary>
    public static class Motor
    {
        private static double tiempo, tiempoReal, tiempoFijo;
        private static int cuadro;
        private static readonly List<GameObject> objetos = new List<GameObject>();
        private static readonly List<MonoBehaviour> comportamientos = new List<MonoBehaviour>();
        private static readonly HashSet<MonoBehaviour> iniciados = new HashSet<MonoBehaviour>();
        private static readonly List<Coroutine> rutinas = new List<Coroutine>();
        private static readonly List<Object> porDestruir = new List<Object>();
        private static readonly Dictionary<(Type, string), MethodInfo> metodos = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>Builds the scene again; Application.LoadLevel calls it.</summary>
        public static Action cargadorEscena;

        internal static void registrarObjeto(GameObject g) { objetos.Add(g); }
        internal static void registrarComportamiento(MonoBehaviour m) { comportamientos.Add(m); }

        /// <summary>The scene's objects, in creation order.</summary>
        public static List<GameObject> darObjetos() { return new List<GameObject>(objetos); }

        /// <summary>Takes an object and its children out of the scene: a prefab.</summary>
        internal static void marcarRecurso(GameObject g)
        {
            g.esRecurso = true;
            objetos.Remove(g);
            foreach (Component c in g.componentes)
                if (c is MonoBehaviour m) comportamientos.Remove(m);
            foreach (Transform h in g.transform.hijos) marcarRecurso(h.gameObject);
        }

        /// <summary>Empties the engine: no scene, time back to its start.</summary>
        public static void reiniciar()
        {
            vaciarEscena();
            tiempo = tiempoReal = tiempoFijo = 0;
            cuadro = 0;
            Time.timeScale = 1f;
            Time.fixedDeltaTime = 0.02f;
            Physics.gravity = new Vector3(0, -9.81f, 0);
            Application.targetFrameRate = -1;
            Application.pidioSalir = false;
            Input.terminarCuadro();
            Resources.vaciar();
        }

        private static void vaciarEscena()
        {
            foreach (GameObject g in objetos)
            {
                g.destruido = true;
                foreach (Component c in g.componentes) c.destruido = true;
            }
            foreach (Coroutine r in rutinas) r.terminada = true;
            objetos.Clear();
            comportamientos.Clear();
            iniciados.Clear();
            rutinas.Clear();
            porDestruir.Clear();
        }

        internal static void cargarEscena()
        {
            vaciarEscena();
            if (cargadorEscena != null) cargadorEscena();
        }

        public static void ejecutarCuadro()
        {
            // Unity measures each frame's length in real time; here a frame lasts exactly
            // 1/targetFrameRate, or 1/60 s when no rate is set, so -1 gives 1/60.
            int fps = Application.targetFrameRate > 0 ? Application.targetFrameRate : 60;
            ejecutarCuadro(1f / fps);
        }

        public static void ejecutarCuadro(float pDuracion)
        {
            cuadro++;
            tiempoReal += pDuracion;
            float delta = pDuracion * Time.timeScale;
            tiempo += delta;

            iniciarPendientes();

            Time.deltaTime = Time.fixedDeltaTime;
            // Unity runs no more fixed steps in one frame than Time.maximumDeltaTime allows; this
            // loop runs every step the frame covers, so a 1 s frame at 0.02 calls FixedUpdate 50
            // times.
            while (tiempoFijo + Time.fixedDeltaTime <= tiempo + 1e-9)
            {
                tiempoFijo += Time.fixedDeltaTime;
                Time.deltaTime = Time.fixedDeltaTime;
                llamarTodos("FixedUpdate");
                reanudarRutinas(true);
            }
            Time.deltaTime = delta;

            llamarTodos("Update");
            reanudarRutinas(false);

            foreach (Object o in porDestruir.ToArray()) destruirAhora(o);
            porDestruir.Clear();
            Input.terminarCuadro();
        }

        private static bool vivo(MonoBehaviour m)
        {
            return !m.destruido && m.enabled && m.gameObject.activeInHierarchy;
        }

        private static void iniciarPendientes()
        {
            bool hubo = true;
            while (hubo)
            {
                hubo = false;
                foreach (MonoBehaviour m in comportamientos.ToArray())
                {
                    if (iniciados.Contains(m) || !vivo(m)) continue;
                    iniciados.Add(m);
                    hubo = true;
                    invocar(m, "Start", null);
                }
            }
        }

        private static void llamarTodos(string pMetodo)
        {
            foreach (MonoBehaviour m in comportamientos.ToArray())
                if (iniciados.Contains(m) && vivo(m)) invocar(m, pMetodo, null);
        }

        private static MethodInfo buscar(Type t, string pMetodo, int pParametros)
        {
            var clave = (t, pMetodo + "/" + pParametros);
            if (metodos.TryGetValue(clave, out MethodInfo encontrado)) return encontrado;
            for (Type tipo = t; tipo != null && encontrado == null; tipo = tipo.BaseType)
                foreach (MethodInfo mi in tipo.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (mi.Name == pMetodo && mi.GetParameters().Length == pParametros) { encontrado = mi; break; }
            metodos[clave] = encontrado;
            return encontrado;
        }

        /// <summary>Calls a method on a script; a throw is written to standard error and the loop goes on.</summary>
        private static bool invocar(MonoBehaviour m, string pMetodo, object pValor)
        {
            MethodInfo mi = null;
            if (pValor != null) mi = buscar(m.GetType(), pMetodo, 1);
            bool conValor = mi != null;
            if (mi == null) mi = buscar(m.GetType(), pMetodo, 0);
            if (mi == null) return false;
            try
            {
                // In Unity, a Start that returns IEnumerator runs as a coroutine; here Invoke only
                // creates the enumerator and drops it, so such a body never runs.
                mi.Invoke(m, conValor ? new[] { pValor } : null);
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(e.InnerException);
            }
            return true;
        }

        internal static bool enviarMensaje(GameObject g, string pMetodo, object pValor)
        {
            bool recibido = false;
            foreach (Component c in g.componentes.ToArray())
                if (c is MonoBehaviour m && invocar(m, pMetodo, pValor)) recibido = true;
            return recibido;
        }

        internal static Coroutine iniciarRutina(MonoBehaviour m, IEnumerator pRutina)
        {
            if (!m.gameObject.activeInHierarchy)
            {
                Console.Error.WriteLine("Coroutine couldn't be started because the the game object '" + m.name + "' is inactive!");
                return null;
            }
            var r = new Coroutine { dueno = m, rutina = pRutina };
            rutinas.Add(r);
            avanzar(r);
            return r;
        }

        internal static void detenerRutinasInactivas()
        {
            foreach (Coroutine r in rutinas)
                if (r.dueno.destruido || !r.dueno.gameObject.activeInHierarchy) r.terminada = true;
        }

        private static void avanzar(Coroutine r)
        {
            bool sigue;
            try
            {
                sigue = r.rutina.MoveNext();
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e);
                sigue = false;
            }
            if (!sigue || r.terminada)
            {
                r.terminada = true;
                return;
            }
            r.espera = r.rutina.Current;
            r.cuadroInicio = cuadro;
            if (r.espera is WaitForSeconds s) r.hasta = tiempo + s.segundos;
            else if (r.espera is WaitForSecondsRealtime sr) r.hasta = tiempoReal + sr.segundos;
        }

        private static bool lista(Coroutine r)
        {
            if (r.cuadroInicio >= cuadro) return false;
            object e = r.espera;
            if (e is WaitForSeconds) return tiempo + 1e-6 >= r.hasta;
            if (e is WaitForSecondsRealtime) return tiempoReal + 1e-6 >= r.hasta;
            if (e is WaitUntil w) return w.condicion();
            if (e is Coroutine c) return c.terminada;
            return true;
        }

        private static void reanudarRutinas(bool pFijo)
        {
            foreach (Coroutine r in rutinas.ToArray())
            {
                if (r.terminada || (r.espera is WaitForFixedUpdate) != pFijo) continue;
                bool preparada;
                try
                {
                    preparada = pFijo || lista(r);
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine(e);
                    r.terminada = true;
                    continue;
                }
                if (preparada) avanzar(r);
            }
            rutinas.RemoveAll(r => r.terminada);
        }

        internal static void destruir(Object o)
        {
            if (!ReferenceEquals(o, null) && !porDestruir.Contains(o)) porDestruir.Add(o);
        }

        private static void destruirAhora(Object o)
        {
            if (o.destruido) return;
            if (o is GameObject g)
            {
                foreach (Transform h in g.transform.hijos.ToArray()) destruirAhora(h.gameObject);
                g.transform.colgarDe(null);
                foreach (Component c in g.componentes) quitar(c);
                g.destruido = true;
                objetos.Remove(g);
            }
            else if (o is Component c)
            {
                c.gameObject.componentes.Remove(c);
                quitar(c);
            }
            else o.destruido = true;
        }

        private static void quitar(Component c)
        {
            c.destruido = true;
            if (c is MonoBehaviour m)
            {
                comportamientos.Remove(m);
                iniciados.Remove(m);
                foreach (Coroutine r in rutinas)
                    if (ReferenceEquals(r.dueno, m)) r.terminada = true;
            }
        }
    }
}
