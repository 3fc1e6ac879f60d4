// Stand-in for the Unity engine, written from the game's calls: input, the application, saved
// preferences, resources, physics settings and the log. The host sets what the engine would read.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public enum KeyCode { Return, Space }

    public enum TouchPhase { Began, Ended }

    public struct Touch
    {
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    /// <summary>A press lasts one frame; an axis holds its value until changed.</summary>
    public static class Input
    {
        private static readonly HashSet<KeyCode> teclas = new HashSet<KeyCode>();
        private static readonly HashSet<string> botones = new HashSet<string>();
        private static readonly Dictionary<string, float> ejes = new Dictionary<string, float>();
        private static Touch[] toques = new Touch[0];

        public static bool GetKeyDown(KeyCode pTecla) { return teclas.Contains(pTecla); }
        public static bool GetButtonDown(string pBoton) { return botones.Contains(pBoton); }
        public static bool anyKeyDown { get { return teclas.Count > 0 || botones.Count > 0; } }
        public static float GetAxis(string pEje) { return ejes.TryGetValue(pEje, out float v) ? v : 0f; }
        public static int touchCount { get { return toques.Length; } }
        public static Touch[] touches { get { return (Touch[])toques.Clone(); } }

        public static void presionarTecla(KeyCode pTecla) { teclas.Add(pTecla); }
        public static void presionarBoton(string pBoton) { botones.Add(pBoton); }
        public static void cambiarEje(string pEje, float pValor) { ejes[pEje] = pValor; }
        public static void cambiarToques(params Touch[] pToques) { toques = pToques; }

        internal static void terminarCuadro()
        {
            teclas.Clear();
            botones.Clear();
            toques = new Touch[0];
        }
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
    }

    public enum SystemLanguage { Chinese, Dutch, English, French, German, Italian, Japanese, Portuguese, Russian, Spanish }

    public static class Application
    {
        public static int targetFrameRate = -1;

        /// <summary>Set by Quit: the host's loop ends.</summary>
        public static bool pidioSalir;

        /// <summary>From the machine's current culture; English where the enum has none of it.</summary>
        public static SystemLanguage systemLanguage
        {
            get
            {
                string idioma = new CultureInfo(CultureInfo.CurrentCulture.TwoLetterISOLanguageName).EnglishName;
                return Enum.TryParse(idioma, out SystemLanguage l) ? l : SystemLanguage.English;
            }
        }

        public static int loadedLevel { get { return 0; } }

        public static void Quit() { pidioSalir = true; }

        /// <summary>Destroys every scene object and builds the scene again with the host's loader.</summary>
        public static void LoadLevel(int pNivel) { Motor.cargarEscena(); }
    }

    /// <summary>Kept in one plain text file, a key and its value on each line.</summary>
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, string> valores = new Dictionary<string, string>();
        private static string ruta;

        /// <summary>The host names the file; its values are read at once.</summary>
        public static void cambiarRuta(string pRuta)
        {
            ruta = pRuta;
            valores.Clear();
            if (!File.Exists(ruta)) return;
            foreach (string linea in File.ReadAllLines(ruta))
            {
                int i = linea.IndexOf('\t');
                if (i > 0) valores[linea.Substring(0, i)] = linea.Substring(i + 1);
            }
        }

        public static void SetInt(string pClave, int pValor) { valores[pClave] = pValor.ToString(CultureInfo.InvariantCulture); }

        public static int GetInt(string pClave)
        {
            return valores.TryGetValue(pClave, out string v) && int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out int n) ? n : 0;
        }

        public static void SetString(string pClave, string pValor) { valores[pClave] = pValor; }
        public static string GetString(string pClave) { return valores.TryGetValue(pClave, out string v) ? v : ""; }

        public static void Save()
        {
            if (ruta == null) return;
            var lineas = new List<string>();
            foreach (var par in valores) lineas.Add(par.Key + "\t" + par.Value);
            File.WriteAllLines(ruta, lineas);
        }

        public static void DeleteAll()
        {
            valores.Clear();
            Save();
        }
    }

    /// <summary>Returns what the host registered under a path: prefabs, clips, sprites.</summary>
    public static class Resources
    {
        private static readonly Dictionary<string, Object> recursos = new Dictionary<string, Object>();

        public static void registrar(string pRuta, Object pRecurso)
        {
            if (pRecurso is GameObject g) Motor.marcarRecurso(g);
            recursos[pRuta] = pRecurso;
        }

        internal static void vaciar() { recursos.Clear(); }

        public static Object Load(string pRuta, Type pTipo)
        {
            return recursos.TryGetValue(pRuta, out Object r) && pTipo.IsInstanceOfType(r) ? r : null;
        }

        public static T Load<T>(string pRuta) where T : Object { return Load(pRuta, typeof(T)) as T; }
    }

    public static class Debug
    {
        public static void Log(object pMensaje) { Console.WriteLine(pMensaje); }
    }
}
