using System;
using UnityEngine;

[System.Serializable]
public class Usuario : IComparable<Usuario> {

    public enum Controles : byte { ACELEROMETRO, BOTONES } //Controles a disposición para el usuario.
    public enum Xpheres : byte { XPHERE, XTONE, SLIMAX, XHINY } //Esferas a disposición para el usuario.
    private string nombre;
    private int puntajeMax;
    private int monedas;
    private bool musica;
    private bool efectos;
    private Controles control;
    private ListaEncadenadaCiclica<SystemLanguage> idioma;
    private Xpheres xphere;

    ///<summary>Construye un usuario con nombre pNombre, ninguno puntaje máximo, sin monedas y
    ///preferencias de sonido activadas y control inicial acelerometro.</summary>
    public Usuario(string pNombre) {
        this.nombre = pNombre;
        this.puntajeMax = 0;
        this.monedas = 0;
        this.musica = true;
        this.efectos = true;
        this.control = Controles.ACELEROMETRO;
        this.xphere = Xpheres.XPHERE;
        // addFirst puts each language at the front, so English, added last, comes first and the
        // cycle order is English, Russian, Portuguese, Japanese, Chinese, German, Italian, French,
        // Spanish.
        this.idioma = new ListaEncadenadaCiclica<SystemLanguage>();
        this.idioma.addFirst(SystemLanguage.Spanish);
        this.idioma.addFirst(SystemLanguage.French);
        this.idioma.addFirst(SystemLanguage.Italian);
        this.idioma.addFirst(SystemLanguage.German);
        this.idioma.addFirst(SystemLanguage.Chinese);
        this.idioma.addFirst(SystemLanguage.Japanese);
        this.idioma.addFirst(SystemLanguage.Portuguese);
        this.idioma.addFirst(SystemLanguage.Russian);
        this.idioma.addFirst(SystemLanguage.English);
        // If the system language is not in the list the search stops after one full turn and
        // English stays selected.
        avanzarIdiomaHasta(Application.systemLanguage);
    }

    ///<summary>Devuelve el nombre del usuario.</summary>
    public String darNombre() {
        return nombre;
    }

    ///<summary>Devuelve la cantidad de monedas del usuario.</summary>
    public int darMonedas() {
        return monedas;
    }

    ///<summary>Devuelve el puntaje máximo del usuario.</summary>
    public int darPuntajeMax() {
        return puntajeMax;
    }

    ///<summary>Devuelve el true si la musica del juego está activa, false si no.</summary>
    public bool darMusicPref() {
        return musica;
    }

    ///<summary>Devuelve el true si los efectos del juego están activos, false si no.</summary>
    public bool darEfectosPref() {
        return efectos;
    }

    ///<summary>Devuelve el tipo de control del usuario.</summary>
    public Controles darControl() {
        return control;
    }

    ///<summary>Devuelve la lista de idiomas del usuario.</summary>
    public ListaEncadenadaCiclica<SystemLanguage> darIdiomas() {
        return idioma;
    }

    ///<summary>Devuelve el idioma actual del usuario.</summary>
    public SystemLanguage darIdioma() {
        // The current language is whichever item is first in the cycle; advancing the list changes
        // it.
        return idioma.primero();
    }

    ///<summary>Devuelve la xphere.</summary>
    public Xpheres darXphere() {
        return this.xphere;
    }

    ///<summary>Cambia el nombre del usuario a pNombre.</summary>
    public void cambiarNombre(string pNombre) {
        nombre = pNombre;
    }

    ///<summary>Determina si el puntaje pPuntaje es mayor al máximo actual del usuario. En caso afirmativo, lo actualiza.</summary>
    public bool nuevoPuntaje(int pPuntaje) {
        bool retorno = false;
        if (pPuntaje>puntajeMax) {
            retorno = true;
            puntajeMax=pPuntaje;
        }
        return retorno;
    }

    ///<summary>Asigna la cantidad pMoneda.</summary>
    public void cambiarMonedas(int pMoneda) {
        monedas = pMoneda;
    }

    ///<summary>Activa o desactiva las música según el caso.</summary>
    public void actDesMusica() {
        if (musica) {
            musica=false;
        } else {
            musica=true;
        }
    }

    ///<summary>Activa o desactiva los efectos según el caso.</summary>
    public void actDesEfectos() {
        if (efectos) {
            efectos=false;
        } else {
            efectos=true;
        }
    }

    ///<summary>Cambia el control del usuario a pControl.</summary>
    public void cambiarControl(Controles pControl) {
        control = pControl;
    }

    ///<summary> Avanza el idioma al siguiente en la lista.</summary>
    public void avanzarIdioma() {
        idioma.advance();
    }

    ///<summary> Avanza el idioma hasta el idioma indicado.</summary>
    public void avanzarIdiomaHasta(SystemLanguage pIdioma) {
        SystemLanguage inicio = darIdioma();
        // Stops after one full cycle back to the start language, so a missing language cannot loop
        // forever.
        while (darIdioma() != pIdioma) {
            idioma.advance();
            if (darIdioma() == inicio) break;
        }
    }

    ///<summary>Cambia la xphere a pXphere.</summary>
    public void cambiarXphere(Xpheres pXphere) {
        this.xphere = pXphere;
    }

    ///<summary> Restablce los valores del usuario como están de forma predeterminada.</summary>
    public void borrarDatos() {
        puntajeMax = 0;
        monedas = 0;
        musica = true;
        efectos = true;
        control = Controles.ACELEROMETRO;
        // Only searches for the system language; if it is not in the list, the language stays
        // where it was instead of going back to English.
        avanzarIdiomaHasta(Application.systemLanguage);
        this.xphere = Xpheres.XPHERE;
    }

    public int CompareTo (Usuario other) {
        // Compares by name, so a user whose name is null throws, and other being null throws as
        // well.
        return nombre.CompareTo(other.darNombre());
    }
}
