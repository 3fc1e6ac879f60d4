using System.Runtime.CompilerServices;
using UnityEngine;
using static CreadorObjetos;

//Maneja el escenario (todos los objetos que no son los propios de cada modo de juego)
public class EntornoAdmin : MonoBehaviour
{
    //Letrero X-HINY WORLD del menu principal
    public GameObject Xphere;
    //Letrero SELECCIONA TU EXPLORADOR
    public GameObject Exploradores;
    //Barida invisible que avisa que te estas alejando mucho del sitio de partida
    public GameObject zonaMayorDistancia;
    //Objeto de estrella
    public GameObject Estrellas;
    //Barrera virtual de 10x10
    public GameObject ZonaLimite;
    //Objetos propios del sistema solar que existen en el juego
    public GameObject[] SistemaSolar;
    //Sistemas de particulas de nebulosa
    public ParticleSystem[] Nebulosas;
    //Textos en el menu de exploradores
    public GameObject[] MenuExploradores;
    //Control de las estrellas tanto del menu principal como de la generacion aleatoria
    private estrellasContr estrellas;
    //Control de la barrera virtual de 10x10, la zona para poder moverse libremente
    private zonaDificultadContr dificultad;
    //Control de los planetas menu principal
    public GameObject Planetas;
    private Planetas planetas;

    // Start is called before the first frame update
    void Start()
    {
        // Components are cached once; Estrellas, ZonaLimite and Planetas must carry these
        // controllers before Start runs.
        estrellas = Estrellas.GetComponent<estrellasContr>();
        dificultad = ZonaLimite.GetComponent<zonaDificultadContr>();
        planetas = Planetas.GetComponent<Planetas>();
    }

    //Entorno del menu principal
    public void pintarEscenarioMenuPrincipal()
    {
        // 150 stars, placed at random within the box given.
        construirEstrellas(150, -300f, 300f, -180f, 0f, 200f, 400f);
        construirPlanetasMenuPrincipal();
        activarLetreroXphere();
    }

    public void quitarEscenarioMenuPrincipal()
    {
        guardarPlanetasMenuPrincipal();
        desactivarLetreroXphere();
    }

    //Entorno del menu exploradores
    public void pintarMenuExploradores(CreadorObjetos.TipoEsfera pEsfera)
    {
        Exploradores.SetActive(true);
        activarExplorador(pEsfera);
    }

    public void quitarMenuExploradores()
    {
        Exploradores.SetActive(false);
    }

    public void activarLetreroXphere()
    {
      Xphere.SetActive(true);
    }
    public void desactivarLetreroXphere()
    {
        Xphere.SetActive(false);
    }

    public void enfocarExploradores()
    {
        // Camera.main must carry a camaraContr component.
        Camera.main.GetComponent<camaraContr>().seguirObjetivo(Exploradores.transform, 0f, 1f, -10f, 1.5f);
    }
    public void activarExplorador(CreadorObjetos.TipoEsfera pJugador)
    {
        // The selected explorer's text gets its own colour and the other two are greyed; anything
        // that is not XHINY or BASIC lights entry 2.
        switch (pJugador)
        {
            case TipoEsfera.XHINY:
                // MenuExploradores must have three entries in the order XHINY, BASIC, then the
                // third explorer.
                MenuExploradores[0].GetComponent<TextMesh>().color = new Color(0.88235f, 0.25490f, 0.55294f);
                MenuExploradores[1].GetComponent<TextMesh>().color = new Color(0.28627f, 0.28627f, 0.28627f);
                MenuExploradores[2].GetComponent<TextMesh>().color = new Color(0.28627f, 0.28627f, 0.28627f);
                break;
            case TipoEsfera.BASIC:
                MenuExploradores[1].GetComponent<TextMesh>().color = new Color(0.25490f, 0.83137f, 0.88235f);
                MenuExploradores[0].GetComponent<TextMesh>().color = new Color(0.28627f, 0.28627f, 0.28627f);
                MenuExploradores[2].GetComponent<TextMesh>().color = new Color(0.28627f, 0.28627f, 0.28627f);
                break;
            default:
                MenuExploradores[2].GetComponent<TextMesh>().color = new Color(1f, 0.36470f, 0.08235f);
                MenuExploradores[0].GetComponent<TextMesh>().color = new Color(0.28627f, 0.28627f, 0.28627f);
                MenuExploradores[1].GetComponent<TextMesh>().color = new Color(0.28627f, 0.28627f, 0.28627f);
                break;
        }
    }

    //Generarlas
    public void construirEstrellas(int pCantidad, float pLimiteInfX, float pLimiteSupX, float pLimiteInfY, float pLimiteSupY, float pLimiteInfZ, float pLimiteSupZ)
    {
        estrellas.crearEstrellas(pCantidad, pLimiteInfX, pLimiteSupX, pLimiteInfY, pLimiteSupY, pLimiteInfZ, pLimiteSupZ);
    }

    public void activarMovimientoEstrellas()
    {
        estrellas.cambiarMoviendose(true);
    }

    public void desactivarMovimientoEstrellas()
    {
        estrellas.cambiarMoviendose(false);
    }

    public void eliminarEstrellas()
    {
        // Stops movement before destroying so the controller is not left moving stars that are
        // gone.
        estrellas.cambiarMoviendose(false);
        estrellas.destruirEstrellas();
    }

    //Zona superior sistema solar del descubrimiento
    public void activarZonaMayorDistancia(int pDistancia)
    {
        // The warning zone is placed on the z axis at the given distance and 25 units up, so its
        // label matches where it sits.
        zonaMayorDistancia.transform.position = new Vector3(0, 25f, pDistancia);
        zonaMayorDistancia.GetComponent<zonaMayorDistanciaContr>().cambiarTexto(pDistancia + "\n LIGHT YEARS");
        zonaMayorDistancia.SetActive(true);
    }

    public void desactivarZonaMayorDistancia()
    {
        zonaMayorDistancia.SetActive(false);
        // Reset to the origin after hiding so a later activation always sets a fresh position.
        zonaMayorDistancia.transform.position = Vector3.zero;
    }

    //Barrera virtual alrededor del jugador y descubrimiento, para que no se pierda en el juego
    public void inicializarZonaLimite(int pMaxDistance)
    {
        // The zone is configured before it is shown so it never appears with stale limits.
        dificultad.inicializarZona(pMaxDistance);
        ZonaLimite.SetActive(true);
    }

    public void cambiarTextoBarrera(string pTexto)
    {
        dificultad.actualizarTexto(pTexto);
    }

    public void desactivarZonaLimite()
    {
        ZonaLimite.SetActive(false);
    }

    //Nebulosas
    public void activarNebulosasAleatoriamente(CreadorObjetos.TipoEsfera pEsfera)
    {
        // Picks two different nebulae out of four, so Nebulosas must hold at least four systems or
        // the index goes out of range.
        int rdm1 = UnityEngine.Random.Range(0, 4);
        int rdm2 = UnityEngine.Random.Range(0, 4);
        // Redraws until the second index differs from the first, so the same nebula is never
        // chosen twice.
        while (rdm2 == rdm1)
            rdm2 = UnityEngine.Random.Range(0, 4);
        //Cambiar color
        Gradient g = new Gradient();
        // Alpha fades in over the first 5% of lifetime and out over the last 10%, fully opaque in
        // between.
        GradientAlphaKey[] ga = new GradientAlphaKey[] {new GradientAlphaKey(0f, 0f),new GradientAlphaKey(1f,0.05f),new GradientAlphaKey(1f,0.9f), new GradientAlphaKey(0f,1f)};
        // An explorer type not listed here leaves the gradient at its default colours.
        switch(pEsfera)
        {
            case TipoEsfera.BASIC:
                g.SetKeys(new GradientColorKey[] { new GradientColorKey(new Color(0.7294f, 0.8941f, 0.898f), 0.25f), new GradientColorKey(new Color(0f,0.706f,0.8f), 0.5f),new GradientColorKey(new Color(0.0157f,0.7686f,0.7333f), 0.9f) },ga);
                break;
            case TipoEsfera.XHINY:
                g.SetKeys(new GradientColorKey[] { new GradientColorKey(new Color(0.95686f, 0.04313f, 0.7411f), 0.25f), new GradientColorKey(new Color(0.5294f, 0f, 1f), 0.5f), new GradientColorKey(new Color(0f, 0.874509f, 1f), 0.9f) },ga);
                break;
            case TipoEsfera.SLIMAX:
                g.SetKeys(new GradientColorKey[] { new GradientColorKey(new Color(0.3529f, 0.1843f, 0f), 0.25f), new GradientColorKey(new Color(1f, 0.8784f, 0f), 0.5f), new GradientColorKey(new Color(0.99215f, 0.9764f, 0.47450f), 0.9f) },ga);
                break;
            case TipoEsfera.XTONE:
                g.SetKeys(new GradientColorKey[] { new GradientColorKey(new Color(1f, 0.2274f, 0f), 0.25f), new GradientColorKey(new Color(1f,0.5568f,0f), 0.9f) },ga);
                break;
        }
        // The colour module is a handle onto the particle system, so assigning to cmodule.color
        // changes that nebula directly.
        Nebulosas[rdm1].Play();
        ParticleSystem.ColorOverLifetimeModule cmodule = Nebulosas[rdm1].colorOverLifetime;
        cmodule.color = g;
        Nebulosas[rdm2].Play();
        cmodule = Nebulosas[rdm2].colorOverLifetime;
        cmodule.color = g;
    }

    public void desactivarNebulosas()
    {
        for(int i = 0; i < Nebulosas.Length; i++)
            Nebulosas[i].Stop();
    }

    //Planetas
    public void construirPlanetasDescubrimientoSistemaSolar(int pPuntajeMaximo)
    {
        planetas.construirPlanetasDescubrimientoSistemaSolar(pPuntajeMaximo);
    }
    public void guardarPlanetasDescubrimientoSistemaSolar(int pPuntajeMaximo)
    {
        planetas.guardarPlanetasDescubrimientoSistemaSolar(pPuntajeMaximo);
    }

    public void construirPlanetasMenuPrincipal()
    {
        planetas.construirPlanetasMenuPrincipal();
    }

    public void guardarPlanetasMenuPrincipal()
    {
        planetas.guardarPlanetasMenuPrincipal();
    }

    public void nuevaZonaAlcanzada()
    {
        planetas.nuevaZonaAlcanzada();
    }

}
