/*
 * Runs the game without a screen, one typed command at a time. The constructor resets Motor,
 * points PlayerPrefs at the given path, registers the scene's resources, makes Escena.construir
 * Motor's scene loader, builds the scene and runs a first frame. ejecutar turns a line into input,
 * a click, a menu call or a physics contact, then runs one frame unless the game has asked to
 * quit. contacto remembers in ultimos the last object reached for each verb, and ver reads the
 * visible state back as text.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part: loads the scene, runs its frames and plays typed commands as a player would;
/// it also does the physics engine's part of reporting the player's contacts.
/// </summary>
public class Anfitrion
{
    /// <summary>
    /// Last object reached for each contact verb, so that repeating a verb moves the player to a
    /// different object rather than the same one; entries are only overwritten, never removed.
    /// </summary>
    private readonly Dictionary<string, GameObject> ultimos = new Dictionary<string, GameObject>();

    public Anfitrion(string pRutaPreferencias)
    {
        // Reset comes first so nothing from an earlier host survives, and resources are registered
        // before the scene is built so they are in place when its scripts look them up.
        Motor.reiniciar();
        PlayerPrefs.cambiarRuta(pRutaPreferencias);
        Escena.registrarRecursos();
        Motor.cargadorEscena = Escena.construir;
        Escena.construir();
        Motor.ejecutarCuadro();
    }

    public bool terminado { get { return Application.pidioSalir; } }

    /// <summary>Plays one command, then one frame; returns what it prints.</summary>
    public string ejecutar(string pLinea)
    {
        // At most two parts, the verb and everything after it: "eje Horizontal 0.5" gives "eje"
        // and "Horizontal 0.5"; a blank line gives no parts and returns at once, with no frame.
        string[] partes = pLinea.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        if (partes.Length == 0) return "";
        string argumento = partes.Length > 1 ? partes[1].Trim() : "";
        string salida = "";
        switch (partes[0])
        {
            case "tecla":
                // An unknown key only prints a message, and the closing frame still runs.
                if (Enum.TryParse(argumento, out KeyCode tecla)) Input.presionarTecla(tecla);
                else salida = "tecla desconocida: " + argumento + "\n";
                break;
            case "boton":
                Input.presionarBoton(argumento);
                break;
            case "eje":
                string[] eje = argumento.Split(' ');
                // A missing or unreadable value returns before the closing frame, so no time
                // passes; words after the value are ignored, so "eje Vertical 1 x" sets Vertical
                // to 1.
                if (eje.Length < 2 || !float.TryParse(eje[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float valorEje)) return "valor inválido: " + argumento + "\n";
                Input.cambiarEje(eje[0], valorEje);
                break;
            case "clic":
                // Needs an exact name match on an active object; the first in Motor's order wins.
                GameObject objetivo = Motor.darObjetos().FirstOrDefault(g => g.name == argumento && g.activeInHierarchy);
                if (objetivo == null) salida = "objeto desconocido: " + argumento + "\n";
                else objetivo.SendMessage("OnMouseDown");
                break;
            case "pulsar":
                salida = pulsar(argumento);
                break;
            case "chocar":
            case "entrar":
            case "salir":
                salida = contacto(partes[0], argumento);
                break;
            case "esperar":
                // Runs cuadros - 1 frames here because the closing frame makes the last one: 0.5 s
                // at 60 fps gives 30 frames, 29 here and 1 after. A zero or negative time still
                // runs the closing frame.
                if (!float.TryParse(argumento, NumberStyles.Float, CultureInfo.InvariantCulture, out float segundos)) return "valor inválido: " + argumento + "\n";
                int fps = Application.targetFrameRate > 0 ? Application.targetFrameRate : 60;
                int cuadros = (int)Math.Round(segundos * fps);
                for (int i = 1; i < cuadros && !terminado; i++) Motor.ejecutarCuadro();
                break;
            case "ver":
                salida = ver();
                break;
            default:
                // An unknown verb returns without running a frame.
                return "comando desconocido: " + partes[0] + "\n";
        }
        // Once the game has asked to quit, no further frame runs for this or any later command.
        if (!terminado) Motor.ejecutarCuadro();
        return salida;
    }

    /// <summary>A menu button: calls the Administrador method of that name, with the value if given.</summary>
    private string pulsar(string pArgumento)
    {
        // The first word names a public Administrador method, found by reflection; each following
        // word fills one parameter in order, converted with invariant culture. For a method with
        // one int parameter, "metodo 3" passes 3. Too few or unconvertible words give the
        // invalid-value message and nothing is called; extra words are ignored.
        string[] partes = pArgumento.Split(' ');
        GameObject admin = GameObject.Find("Administrador");
        MethodInfo metodo = typeof(Administrador).GetMethod(partes[0]);
        if (admin == null || metodo == null) return "boton desconocido: " + partes[0] + "\n";
        object[] valores;
        try
        {
            valores = metodo.GetParameters()
                .Select((p, i) => Convert.ChangeType(partes[i + 1], p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
        }
        catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is OverflowException)
        {
            return "valor inválido: " + pArgumento + "\n";
        }
        metodo.Invoke(admin.GetComponent<Administrador>(), valores);
        return "";
    }

    private static GameObject jugador()
    {
        return Motor.darObjetos().FirstOrDefault(g => g.tag == "Player" && g.activeInHierarchy);
    }

    /// <summary>
    /// First collider on the object or its children whose trigger flag matches, or null; contacto
    /// asks for a solid one for chocar and a trigger for entrar and salir.
    /// </summary>
    private static Collider colliderDe(GameObject pObjeto, bool pTrigger)
    {
        if (pObjeto == null) return null;
        foreach (Collider c in pObjeto.GetComponentsInChildren<Collider>())
            if (c.isTrigger == pTrigger) return c;
        return null;
    }

    /// <summary>
    /// The physics engine's part: the player meets the nearest active object whose name begins with
    /// the given one, among those not behind it, and both sides get the message. Objects lying in
    /// CreadorObjetos' pool, at the pool's own place, are out of the player's reach.
    /// </summary>
    private string contacto(string pVerbo, string pNombre)
    {
        GameObject esfera = jugador();
        if (esfera == null) return "no hay jugador\n";
        // The object reached last time with this verb is left out of the candidates.
        ultimos.TryGetValue(pVerbo, out GameObject ultimo);
        Vector3 pos = esfera.transform.position;
        // Objects at the pool's position, within the 1e-5 tolerance of Vector3 equality, are out
        // of reach.
        Vector3 piscina = GameObject.Find("Piscina").transform.position;
        List<GameObject> candidatos = Motor.darObjetos().Where(g => g.name.StartsWith(pNombre) && g.activeInHierarchy
            && g.transform.position != piscina
            && g != esfera && !ReferenceEquals(g, ultimo) && colliderDe(g, pVerbo != "chocar") != null).ToList();
        // Objects not behind the player win over nearer ones behind: with the player at z 10 and
        // candidates at z 5 and z 20, the one at z 20 is met. Only when none is ahead do those
        // behind count.
        if (candidatos.Any(g => g.transform.position.z >= pos.z))
            candidatos = candidatos.Where(g => g.transform.position.z >= pos.z).ToList();
        GameObject otro = candidatos.OrderBy(g => (g.transform.position - pos).magnitude).FirstOrDefault();
        if (otro == null) return "objeto desconocido: " + pNombre + "\n";
        ultimos[pVerbo] = otro;

        esfera.transform.position = otro.transform.position;
        Collider propio = colliderDe(esfera, false);
        Collider ajeno = colliderDe(otro, pVerbo != "chocar");
        if (pVerbo == "chocar")
        {
            Rigidbody cuerpo = esfera.GetComponent<Rigidbody>();
            // A collision clears the player's vertical speed and keeps its horizontal speed.
            cuerpo.velocity = new Vector3(cuerpo.velocity.x, 0, cuerpo.velocity.z);
            // Each side gets a Collision built from the other's collider; DontRequireReceiver lets
            // objects with no handler ignore it.
            esfera.SendMessage("OnCollisionEnter", new Collision(ajeno), SendMessageOptions.DontRequireReceiver);
            ajeno.gameObject.SendMessage("OnCollisionEnter", new Collision(propio), SendMessageOptions.DontRequireReceiver);
        }
        else
        {
            string mensaje = pVerbo == "entrar" ? "OnTriggerEnter" : "OnTriggerExit";
            esfera.SendMessage(mensaje, ajeno, SendMessageOptions.DontRequireReceiver);
            ajeno.gameObject.SendMessage(mensaje, propio, SendMessageOptions.DontRequireReceiver);
        }
        return "";
    }

    /// <summary>What the screen would show.</summary>
    public string ver()
    {
        var s = new StringBuilder();
        foreach (GameObject g in Motor.darObjetos().Where(o => o.activeInHierarchy))
        {
            Text t = g.GetComponent<Text>();
            if (t != null) s.Append("texto ").Append(g.name).Append(": ").AppendLine(t.text);
            TextMesh tm = g.GetComponent<TextMesh>();
            // TextMesh line breaks become spaces so each entry stays on one line.
            if (tm != null) s.Append("texto ").Append(g.name).Append(": ").AppendLine(tm.text.Replace("\n", " "));
            Image i = g.GetComponent<Image>();
            if (i != null) s.Append("imagen ").AppendLine(g.name + (i.sprite != null ? ": " + i.sprite.name : ""));
            AudioSource a = g.GetComponent<AudioSource>();
            if (a != null && a.isPlaying) s.Append("sonido ").Append(g.name).Append(": ").AppendLine(a.clip.name);
        }
        s.AppendLine("timeScale: " + Time.timeScale.ToString(CultureInfo.InvariantCulture));
        GameObject esfera = jugador();
        if (esfera != null)
            s.AppendLine("jugador: " + esfera.transform.position + " velocidad " + esfera.GetComponent<Rigidbody>().velocity);
        // Root objects that are active themselves are grouped by name in order of first
        // appearance: two roots named estrella then one named Planetas print "objetos (3):
        // estrella x2, Planetas".
        var raices = Motor.darObjetos().Where(o => o.activeSelf && o.transform.parent == null).GroupBy(o => o.name).ToList();
        s.Append("objetos (").Append(raices.Sum(r => r.Count())).Append("): ");
        s.AppendLine(string.Join(", ", raices.Select(r => r.Count() > 1 ? r.Key + " x" + r.Count() : r.Key)));
        return s.ToString();
    }
}
