using System;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The game as the start program joins it: its scene, its commands and the stand-in's frame loop,
/// with PlayerPrefs in a temporary file.
/// </summary>
public class Partida : IDisposable
{
    public readonly string prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");
    public Anfitrion anfitrion;

    public Partida() { anfitrion = new Anfitrion(prefs); }

    /// <summary>Starts the program again on the same saved preferences.</summary>
    public void reiniciarPrograma() { anfitrion = new Anfitrion(prefs); }

    public string jugar(params string[] pComandos)
    {
        var salida = new StringBuilder();
        foreach (string c in pComandos) salida.Append(anfitrion.ejecutar(c));
        return salida.ToString();
    }

    /// <summary>From the main menu to a game in progress, with the given explorer clicked.</summary>
    public void hastaJuego(string pExplorador = null)
    {
        jugar("esperar 3", "tecla Space", "esperar 5");
        if (pExplorador != null) jugar("clic " + pExplorador);
        jugar("tecla Space", "esperar 3", "tecla Return", "esperar 1");
    }

    public static GameObject objeto(string pNombre) { return Motor.darObjetos().FirstOrDefault(g => g.name == pNombre); }

    public static T componente<T>() { return Motor.darObjetos().Select(g => g.GetComponent<T>()).First(c => c != null); }

    public static GameObject jugador() { return Motor.darObjetos().FirstOrDefault(g => g.tag == "Player"); }

    public static string texto(string pNombre) { return objeto(pNombre).GetComponent<UnityEngine.UI.Text>().text; }

    public static string tema() { return objeto("Tema").GetComponent<AudioSource>().isPlaying ? objeto("Tema").GetComponent<AudioSource>().clip.name : null; }

    public void Dispose() { File.Delete(prefs); }
}
