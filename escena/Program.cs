using System;

/// <summary>
/// Starts the game: loads its scene and plays it from commands read on standard input, one a line.
/// PlayerPrefs live in prefs.txt unless the environment variable PREFS names another file.
/// </summary>
public static class Program
{
    public static int Main()
    {
        var anfitrion = new Anfitrion(Environment.GetEnvironmentVariable("PREFS") ?? "prefs.txt");
        string linea;
        while (!anfitrion.terminado && (linea = Console.ReadLine()) != null)
            Console.Write(anfitrion.ejecutar(linea));
        return 0;
    }
}
