using UnityEngine;

[System.Serializable]
public class Mundo {
    private CreadorObjetos.TipoEsfera esferaActual;
    private int mayorDistancia;
    private float enfriamientoPoder;
    private float duracionPoder;
    private bool sonidoActivo;

    public Mundo() {
        
    }

    ///<summary>Devuelve el nombre de la esfera actual.</summary>
    public CreadorObjetos.TipoEsfera darEsferaActual() {
        return esferaActual;
    }

    ///<summary>Cambia el nombre de la esfera actual a pEsferaActual.</summary>
    public void cambiarEsferaActual(CreadorObjetos.TipoEsfera pEsferaActual) {
        this.esferaActual = pEsferaActual;
        // Cooldown and duration are recomputed before saving, so they always match the sphere just
        // selected.
        cargarTiemposEsfera(this.esferaActual);
        guardarEsferaActual();
    }

    ///<summary>Devuelve la mayor distancia recorrida.</summary>
    public int darMayorDistancia() {
        return mayorDistancia;
    }

    ///<summary>Cambia la mayor distancia recorrida a pMayorPuntaje.</summary>
    public void cambiarMayorDistancia(int pMayorPuntaje) {
        this.mayorDistancia = pMayorPuntaje;
        guardarMayorDistanciaRecorrida();
    }

    ///<summary>Devuelve el enfriamiento del poder.</summary>
    public float darEnfriamientoPoder() {
        return enfriamientoPoder;
    }

    ///<summary>Devuelve la duración del poder.</summary>
    public float darDuracionPoder() {
        return duracionPoder;
    }

    ///<summary>Devuelve si el sonido es activo.</summary>
    public bool darSonido() {
        return sonidoActivo;
    }

    ///<summary>Valida si la última longitud recorrida es el nuevo puntaje máximo y actualiza.</summary>
    ///<param name="pDistancia">la longitud recorrida.</param>
    public bool evaluarNuevoPuntajeMaximo(int pDistancia) {
        bool result = false;
        // Only a strictly greater distance counts; equal to the best leaves it and returns false.
        if (pDistancia > mayorDistancia) {
            cambiarMayorDistancia (pDistancia);
            result = true;
        }
        return result;
    }

    ///<summary>Alterna si el sonido debe estar activo o no.</summary>
    public void guardarSonido() {
        // Toggles sonidoActivo and saves the new state: 0 means sound on, 1 means off.
        sonidoActivo = !sonidoActivo;
        int sonido = 0;
        if (!sonidoActivo) {
            sonido = 1;
        }
        PlayerPrefs.SetInt("sonidoActivo",sonido);
        PlayerPrefs.Save();
    }

    ///<summary>Devuelve si el sonido es activo y actualiza si el sonido es activo.</summary>
    public bool cargarSonido() {
        // GetInt returns 0 when the key is missing, so a new install starts with sound on.
        int sonido = PlayerPrefs.GetInt("sonidoActivo");
        if (sonido == 0) sonidoActivo = true;
        else sonidoActivo = false;
        return sonidoActivo;
    }

    ///<summary>Carga de manera persistente los valores de esfera actual y mayor distancia recorrida.</summary>
    public void cargarInformacion() {
        esferaActual = cargarEsferaActual();
        mayorDistancia = cargarMayorDistanciaRecorrida();
        cargarSonido();
    }

    ///<summary>Guarda de manera persistente el valor de esfera actual.</summary>
    public void guardarEsferaActual() {
        PlayerPrefs.SetString("esferaActual", esferaActual.ToString());
        PlayerPrefs.Save();
    }

    ///<summary>Carga de manera persistente el valor de esfera actual.</summary>
    public CreadorObjetos.TipoEsfera cargarEsferaActual() {
        CreadorObjetos.TipoEsfera result = CreadorObjetos.TipoEsfera.BASIC;
        string es = PlayerPrefs.GetString("esferaActual");
        // With no key saved it stays BASIC; a saved name that is not in the enum makes Enum.Parse
        // throw.
        if (!es.Equals(""))  {
            result = (CreadorObjetos.TipoEsfera)System.Enum.Parse(typeof (CreadorObjetos.TipoEsfera), es);
        }
        // Also sets the power timings, so after cargarInformacion they match the loaded sphere.
        cargarTiemposEsfera(result);
        return result;
    }

    ///<summary>Carga de manera persistente el valor de distancia máxima recorrida.</summary>
    public int cargarMayorDistanciaRecorrida() {
        return PlayerPrefs.GetInt("mayorDistancia");
    }

    ///<summary>Guarda de manera persistente el valor de distancia máxima recorrida.</summary>
    public void guardarMayorDistanciaRecorrida() {
        PlayerPrefs.SetInt("mayorDistancia", mayorDistancia);
        PlayerPrefs.Save();
    }

    ///<summary>Actualiza el enfriamiento del poder y su duración de acuerdo con la esfera seleccionada.</summary>
    public void cargarTiemposEsfera (CreadorObjetos.TipoEsfera pEsfera) {
        switch (pEsfera) {
            case CreadorObjetos.TipoEsfera.SLIMAX: enfriamientoPoder = 100f; duracionPoder = 10f; break;
            case CreadorObjetos.TipoEsfera.XHINY: enfriamientoPoder = 80f; duracionPoder = 8f; break;
            case CreadorObjetos.TipoEsfera.XTONE: enfriamientoPoder = 75f; duracionPoder = 7f; break;
            // BASIC and any other sphere get zero cooldown and zero duration.
            default: enfriamientoPoder = 0;  duracionPoder = 0f; break;
        }
    }

    ///<summary> Elimina todos los datos del juego.</summary>
    public void eliminarDatos() {
        // Clears every PlayerPrefs key, not only these ones; the fields in memory keep their
        // values until they are loaded again.
        PlayerPrefs.DeleteAll();
    }
}
