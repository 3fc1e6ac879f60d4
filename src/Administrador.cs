/*
 * Drives the game's flow from the main menu through explorer choice, discovery, play, the wormhole
 * challenge and death to the end menu. Start resolves the camera, loads saved data through Mundo,
 * sets frame rate and gravity, fetches the helper components from the assigned GameObjects and
 * paints the main menu, so the event methods depend on Start having run. Other scripts call the
 * public event methods, which hand the work to the interface, sound, level, environment, particle
 * and camera components in the order each screen needs. Time.timeScale and Time.fixedDeltaTime are
 * shared state: powers, the record speed-up and the challenge raise or lower them, and death puts
 * them back to 1 and .02.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Administrador : MonoBehaviour
{
    public GameObject Entrada;
    public GameObject Interfaz;
    public GameObject SonidoAdmin;
    public GameObject NivelesAdmin;
    public GameObject EntornoAdmin;
    public GameObject CreadorAdmin;
    public GameObject ParticulasAdmin;
    public Camera cam;

    private Mundo mundo;
    private EntradaAdmin entrada;
    private InterfazAdmin interfaz;
    private SonidoAdmin sonido;
    private NivelesAdmin niveles;
    private EntornoAdmin entorno;
    private CreadorObjetos creador;
    private camaraContr camara;
    private ParticulasAdmin particulas;
    /// <summary>
    /// Handle of the record speed-up coroutine, kept so eventoJuegoMuere can stop it; it stays null
    /// until the record zone is first reached.
    /// </summary>
    private Coroutine aumentoVelocidadHighScoreActual;

    // Use this for initialization
    void Start ()
    {
        // Falls back to the main camera when none is assigned, and that camera must carry a
        // camaraContr for the camera effects used below.
        if(cam == null)
            cam = Camera.main;
        camara = cam.GetComponent<camaraContr>();

        mundo = new Mundo();
        mundo.cargarInformacion();

        Application.targetFrameRate = 60;

        // The kinematic helpers read Physics.gravity.y, so the predicted coin arcs follow this
        // value.
        Physics.gravity = new Vector3(0, -36, 0);

        interfaz = Interfaz.GetComponent<InterfazAdmin>();
        entrada = Entrada.GetComponent<EntradaAdmin>();
        sonido = SonidoAdmin.GetComponent<SonidoAdmin>();
        niveles = NivelesAdmin.GetComponent<NivelesAdmin>();
        entorno = EntornoAdmin.GetComponent<EntornoAdmin>();
        creador = CreadorAdmin.GetComponent<CreadorObjetos>();
        particulas = ParticulasAdmin.GetComponent<ParticulasAdmin>();
        eventoInicialMenuPrincipal();
        // The saved sound setting stops the theme chosen above in the same frame, before it is heard.
        if (!mundo.darSonido())
            sonido.desactivarSonido();
    }

    public void actualizarPuntaje(int pPuntaje)
    {
        niveles.cambiarPuntaje(pPuntaje);
        interfaz.actualizarProgresivamentePuntaje(pPuntaje);
    }

    public Cola<GameObject> darPlataformasNiveles()
    {
        return niveles.darPlataformas();
    }

    /// <summary>
    /// The vertical speed reaches zero at t = -v0 / g; with v0 = 36 and g = -36 that is 1 second.
    /// </summary>
    public float hallarTiempoParaAlturaMax(float pVelYIni)
    {
        return -(pVelYIni / Physics.gravity.y);
    }
    /// <summary>
    /// Height under constant gravity, y0 + v0·t + g·t²/2; with y0 = 0, v0 = 36, t = 1 and g = -36
    /// the apex is 36 - 18 = 18.
    /// </summary>
    public float hallarAlturaMaxima(float pVelYIni, float pPosYIni, float pTiempo)
    {
        return (pPosYIni) + pVelYIni * (pTiempo) + Physics.gravity.y / 2f * Mathf.Pow(pTiempo, 2);
    }
    /// <summary>
    /// Depth moves at constant speed because no horizontal acceleration is applied, so z = z0 +
    /// vz·t.
    /// </summary>
    public float hallarDistanciaAlturaMaxima(float pVelZIni, float pPosZIni, float pTiempo)
    {
        return pPosZIni + pVelZIni * pTiempo;
    }

    public void borrarDatos()
    {
        // Saved data is erased before the application quits.
        mundo.eliminarDatos();
        Application.Quit();
    }

    
    public void eventoInicialMenuPrincipal()
    {
        entrada.cambiarEstado(EntradaAdmin.Estados.APAGADO);
        // Random.Range with integer bounds excludes the upper bound, so this draws 0 or 1 with
        // equal odds, choosing theme 6 or 7.
        switch (Random.Range(0, 2))
        {
            case 0:
                sonido.reproducirTemaFondo(6);
                break;
            case 1:
                sonido.reproducirTemaFondo(7);
                break;
            default:
                sonido.reproducirTemaFondo(9);
                break;
        }
        // The camera is put back at the origin with no rotation so the menu scenery is framed from
        // a fixed point.
        cam.transform.rotation = Quaternion.identity;
        cam.transform.position = Vector3.zero;
        entorno.pintarEscenarioMenuPrincipal();
        interfaz.pintarMenuPrincipal(mundo.darMayorDistancia());
    }

    public void eventoMenuPrincipalActivarSonido()
    {
        sonido.activar();
        // The setting is saved after the sound state changes, so the stored value matches what is
        // now playing.
        mundo.guardarSonido();
        interfaz.actualizarSonido();
    }

    public void eventoMenuPrincipalDesactivarSonido()
    {
        sonido.desactivarSonido();
        mundo.guardarSonido();
        interfaz.actualizarSonido();
    }

    public void eventoMenuExplorador()
    {
        StartCoroutine(eventoMenuExploradoresRutina());
    }

    /// <summary>
    /// Input is switched off while the explorers scene is painted and focused; the main menu
    /// scenery is removed and the explorers interface shown only after 2 seconds of scaled time.
    /// </summary>
    public IEnumerator eventoMenuExploradoresRutina()
    {
        entrada.cambiarEstado(EntradaAdmin.Estados.APAGADO);
        interfaz.borrarMenuPrincipal();
        entorno.pintarMenuExploradores(mundo.darEsferaActual());
        entorno.enfocarExploradores();
        yield return new WaitForSeconds(2);
        entorno.quitarEscenarioMenuPrincipal();
        interfaz.pintarMenuExploradores();
    }

    public void cambiarEsfera(int pEsfera)
    {
        // Index 1 picks SLIMAX, 2 XHINY, 3 XTONE and any other value BASIC; only the SLIMAX branch
        // does not call activarExplorador.
        switch (pEsfera)
        {
            case 1:
                mundo.cambiarEsferaActual(CreadorObjetos.TipoEsfera.SLIMAX);
                break;
            case 2:
                mundo.cambiarEsferaActual(CreadorObjetos.TipoEsfera.XHINY);
                entorno.activarExplorador(CreadorObjetos.TipoEsfera.XHINY);
                break;
            case 3:
                mundo.cambiarEsferaActual(CreadorObjetos.TipoEsfera.XTONE);
                entorno.activarExplorador(CreadorObjetos.TipoEsfera.XTONE);
                break;
            default:
                mundo.cambiarEsferaActual(CreadorObjetos.TipoEsfera.BASIC);
                entorno.activarExplorador(CreadorObjetos.TipoEsfera.BASIC);
                break;
        }
    }

    public void eventoMenuDescubrimiento()
    {
        entrada.cambiarEstado(EntradaAdmin.Estados.APAGADO);

        // The camera stops following its current target and follows the environment object's
        // transform instead.
        Camera.main.GetComponent<camaraContr>().pararSeguirObjeto();
        Camera.main.GetComponent<camaraContr>().seguirObjetivo(EntornoAdmin.transform, 0, 5, -30, 3);

        interfaz.borrarMenuExploradores();
        entorno.quitarMenuExploradores();
        entorno.activarNebulosasAleatoriamente(mundo.darEsferaActual());
        entorno.construirPlanetasDescubrimientoSistemaSolar(mundo.darMayorDistancia());
        interfaz.pintarMenuDescubrimiento(mundo.darEsferaActual());
    }

    public void eventoDescubrimientoJugar()
    {
        // Input stays off while the HUD and zones are set up and is switched to JUEGO only as the
        // last step.
        entrada.cambiarEstado(EntradaAdmin.Estados.APAGADO);
        interfaz.borrarMenuDescubrimiento();
        interfaz.pintarHUD(mundo.darEsferaActual(),mundo.darEnfriamientoPoder());
        // A record above 4000 opens the hyper bar at once, and a record of at least 1000 places
        // the record zone; a record of 2500 gets the zone but not the bar.
        if (mundo.darMayorDistancia() > 4000)
        {
            interfaz.desplegarBarraHiper(1);
        }
        if (mundo.darMayorDistancia() >= 1000)
        {
            entorno.activarZonaMayorDistancia(mundo.darMayorDistancia());
        }
        entorno.inicializarZonaLimite(mundo.darMayorDistancia());
        niveles.iniciarPartidaDescubrimiento();

        entrada.cambiarEstado(EntradaAdmin.Estados.JUEGO);
    }

    public void eventoJuegoZonaMayorDistanciaAlcanzada()
    {
        sonido.reproducirTemaFondo(1);
        camara.activarVibracion(.9f);
        // The coroutine raises the time scale toward 2 and the handle lets death stop it.
        aumentoVelocidadHighScoreActual = StartCoroutine(aumentoVelocidadHighScore());
        niveles.duplicarMultiplicadorMonedas();

        interfaz.actualizarMultiplicadorMonedas();
        niveles.activarPuntajeMaxEsfera();
        entorno.desactivarZonaMayorDistancia();
    }

    public void eventoJuegoPoder()
    {
        // A power fires only when the interface reports it ready. XTONE only disables the power and
        // starts the cooldown here, and BASIC does nothing.
        if (interfaz.esActivablePoder())
        {
            switch (mundo.darEsferaActual())
            {
                case CreadorObjetos.TipoEsfera.XHINY:
                    StartCoroutine(poderXhiny());
                    break;
                case CreadorObjetos.TipoEsfera.SLIMAX:
                    StartCoroutine(poderSlimax());
                    break;
                case CreadorObjetos.TipoEsfera.XTONE:
                    interfaz.desactivarPoder();
                    interfaz.activarEnfriamientoPoder();
                    break;
            }
        }
    }

    /// <summary>
    /// The power picks the sound and the impulse arguments, which rise from 40,2 for the default
    /// case to 60,4 for MEDIO and 80,6 for FUERTE; only FUERTE adds the extra camera effects.
    /// </summary>
    public void eventoJuegoImpulsoPlataformaRoja(plataforma2Contr.Potencia pPotencia)
    {
        camara.montarEfectoCamaraEfectos(1);
        switch (pPotencia) {
            case plataforma2Contr.Potencia.MEDIO:
                sonido.reproducirEfectoSonido(1);
                niveles.impulsoRojo(60,4, niveles.alturaEscenarioActual());
                break;
            case plataforma2Contr.Potencia.FUERTE:
                sonido.reproducirEfectoSonido(2);
                niveles.impulsoRojo(80, 6, niveles.alturaEscenarioActual());
                camara.miniHipervelocidad();
                camara.plataformaRojaRetraso(10,0.5f,20);
                break;
            default:
                sonido.reproducirEfectoSonido(0);
                niveles.impulsoRojo(40, 2, niveles.alturaEscenarioActual());
                break;
        }
    }

    public void eventoPintarMonedasPlatRoja(GameObject pPlataforma, GameObject pEsfera)
    {
        // The sphere's current velocity and position are used to predict the top of its jump, with
        // 20 added to the depth speed before the prediction.
        float vYIni = pEsfera.GetComponent<Rigidbody>().velocity.y;
        float pYIni = pEsfera.transform.position.y;

        float vZIni = pEsfera.GetComponent<Rigidbody>().velocity.z + 20;
        float pZIni = pEsfera.transform.position.z;

        // Example: vy = 36, y = 0, vz = 10 and z = 100 give t = 1, apex height 18 and depth 100 +
        // (10 + 20)·1 = 130, so coins go at height 18 and depth 180.
        float segundos = hallarTiempoParaAlturaMax(vYIni);
        float alturaMax = hallarAlturaMaxima(vYIni, pYIni, segundos);
        float distanciaMax = hallarDistanciaAlturaMaxima(vZIni, pZIni, segundos);

        // Only MEDIO and FUERTE platforms get a coin trail; any other power places no coins.
        switch (pPlataforma.GetComponent<plataforma2Contr>().darPotencia()) {
            case plataforma2Contr.Potencia.MEDIO:
                niveles.pintarMonedasPlataformaRoja(pPlataforma, new Vector3(pPlataforma.transform.position.x, alturaMax, distanciaMax + 50), plataforma2Contr.Potencia.MEDIO);
                break;
            case plataforma2Contr.Potencia.FUERTE:
                niveles.pintarMonedasPlataformaRoja(pPlataforma, new Vector3(pPlataforma.transform.position.x, alturaMax, distanciaMax+50), plataforma2Contr.Potencia.FUERTE);
                break;
        }
    }

    public void eventoJuegoZonaDificultad()
    {
        particulas.activarRayoCieloEsfera(niveles.darJugador().transform);
        niveles.aumentarMultiplicadorMonedas();
        interfaz.actualizarMultiplicadorMonedas();
        interfaz.reiniciarBarraHiper();
    }

    public void eventoJuegoActivarBarraMisiones()
    {
        interfaz.desplegarBarraHiper(1);
    }

    public void eventoJuegoZonaSiguiente()
    {
        niveles.activarZonaSiguiente();
    }

    public void eventoJuegoNuevaZonaDificultad(Planificador.Dificultad pDificultad)
    {
        entorno.nuevaZonaAlcanzada();
        niveles.aumentarMultiplicadorMonedas();
        interfaz.actualizarMultiplicadorMonedas();
        interfaz.reiniciarBarraHiper();
    }

    public void eventoJuegoMoneda(GameObject pMoneda)
    {
        sonido.reproducirEfectoSonido(3);
        // The coin is handed back before the count and both interface counters are updated.
        pMoneda.GetComponent<monedaContr>().devolverMoneda();
        niveles.agregarMonedas(1);
        interfaz.actualizarMonedas();
        interfaz.barraAgregarMoneda();
    }

    public void eventoJuegoMuere()
    {
        // While death protection is on, as during the SLIMAX power, the run continues through
        // salvarMuerte instead of ending.
        if (niveles.darProteccionMorir())
        {
            niveles.salvarMuerte();
        }
        else
        {
            entrada.cambiarEstado(EntradaAdmin.Estados.APAGADO);
            // Input and the camera controller are turned off before the player and level rows are
            // removed.
            cam.GetComponent<camaraContr>().enabled = false;

            // The distance is read before the player is removed, and the record is evaluated
            // before the planets and end menu read darMayorDistancia.
            int puntaje = niveles.darDistancia();
            bool nuevoMaxPuntaje = mundo.evaluarNuevoPuntajeMaximo(puntaje);

            interfaz.borrarHUD();
            niveles.eliminarFilas();
            niveles.eliminaZonaMuerte();
            entorno.desactivarNebulosas();
            niveles.eliminarJugador();
            entorno.desactivarZonaMayorDistancia();
            entorno.desactivarZonaLimite();
            entorno.guardarPlanetasDescubrimientoSistemaSolar(mundo.darMayorDistancia());
            interfaz.pintarMenuFinal(mundo.darMayorDistancia(), puntaje);
            // The time scale and physics step are reset to normal for the end menu, whatever powers
            // or speed-ups set them to, and the record speed-up stops if it was started.
            if (aumentoVelocidadHighScoreActual != null) StopCoroutine(aumentoVelocidadHighScoreActual);
            Time.timeScale = 1;
            Time.fixedDeltaTime = .02f;
        }
    }

    public void eventoJuegoConstruirWormHole()
    {
        interfaz.mostrarMensaje(hud06Contrl.TipoMensaje.ALERTA, "SPACE AND TIME SHORCUT", "get into the hole");
        // Flags the level component to build the wormhole once the alert is shown.
        niveles.cambiarConstruirAgujeroGusano(true);
    }

    public void eventoJuegoagujeroGusanoPerdido()
    {
        // A missed wormhole steps the hyper bar back and clears the build flag.
        interfaz.retrocesoBarraHiper();
         niveles.cambiarConstruirAgujeroGusano(false);
    }

    public void eventoJuegoagujeroGusanoActivado()
    {
        StartCoroutine(agujeroGusanoActivadoRutina());
    }

    /// <summary>
    /// Starts the asteroid challenge, flashes the camera and moves the player, then waits 3
    /// seconds, picks a theme (0 for SLIMAX, otherwise 9), waits 3 more seconds and starts the
    /// countdown, the challenge and its speed-up.
    /// </summary>
    IEnumerator agujeroGusanoActivadoRutina()
    {
        niveles.inicializarRetoAsteroides();
        camara.destello();
        interfaz.ocultarHUDReto();
        sonido.pararReproduccionTema();
        niveles.transladarJugadorZonaDesafio();
        yield return new WaitForSeconds(3);
        CreadorObjetos.TipoEsfera esfera = mundo.darEsferaActual();
        switch(esfera){
            case CreadorObjetos.TipoEsfera.SLIMAX:
                sonido.reproducirTemaFondo(0);
                break;
            default:
                sonido.reproducirTemaFondo(9);
                break;
        }
        sonido.activarReproduccionTema();
        yield return new WaitForSeconds(3);
        interfaz.activarCuentaRegresiva(3);
        niveles.iniciarDesafio(3);
        StartCoroutine(aumentoVelocidadRetoRutina());
    }

    public void eventoRetoPasoObstaculo()
    {
        niveles.construirObstaculoRetoAsteroides();
    }

    /// <summary>
    /// After a lost challenge the theme switches to 0 unless the sphere is SLIMAX, the normal HUD
    /// returns and the hyper bar is reset, redeployed and refilled.
    /// </summary>
    public void eventoRetoPerdido()
    {
        CreadorObjetos.TipoEsfera esfera = mundo.darEsferaActual();
        switch (esfera)
        {
            case CreadorObjetos.TipoEsfera.SLIMAX:
                break;
            default:
                sonido.reproducirTemaFondo(0);
                break;
        }
        niveles.finalizarRetoAsteroides();
        interfaz.activarHUDReto();
        interfaz.reiniciarBarraHiper();
        interfaz.desplegarBarraHiper(1);
        StartCoroutine(rellenarBarraHiperRutina());
        niveles.salvarMuerte();
        // Each lost challenge raises the time scale by 0.01 and scales the physics step with it;
        // from 1.2 this gives 1.21 and a fixedDeltaTime of 0.0242.
        Time.timeScale += 0.01f;
        Time.fixedDeltaTime = Time.timeScale * .02f;
    }

    IEnumerator rellenarBarraHiperRutina()
    {
        // The bar is deployed one second later and takes coins only then.
        yield return new WaitForSeconds(1);
        yield return null;
        interfaz.barraAgregarMoneda();
        interfaz.barraAgregarMoneda();
        interfaz.barraAgregarMoneda();
    }

    /// <summary>
    /// Adds 0.01 to the time scale every second of scaled time while it is under 2 and the
    /// challenge is running; fixedDeltaTime is set from the final scale only once the loop ends.
    /// </summary>
    IEnumerator aumentoVelocidadRetoRutina()
    {
        while(Time.timeScale < 2 && niveles.darEnReto())
        {
            Time.timeScale += 0.01f;
            yield return new WaitForSeconds(1);
        }
        Time.fixedDeltaTime = Time.timeScale * .02f;
    }

    public void eventoMenuFinalReiniciar()
    {
        // Reloading the current scene rebuilds every object, so Start runs again and the main menu
        // returns.
        Application.LoadLevel(Application.loadedLevel);
    }

    /// <summary>
    /// Same step as the challenge speed-up but with no challenge condition; it runs until the time
    /// scale reaches 2 or death stops it.
    /// </summary>
    IEnumerator aumentoVelocidadHighScore()
    {
        while (Time.timeScale < 2)
        {
            Time.timeScale += 0.01f;
            yield return new WaitForSeconds(1);
        }
        Time.fixedDeltaTime = Time.timeScale * .02f;
    }

    IEnumerator poderXhiny()
    {
        interfaz.desactivarPoder();
        // Half speed with the physics step halved to 0.01 keeps the number of physics steps per
        // scaled second unchanged.
        Time.timeScale = 0.5f;
        Time.fixedDeltaTime = Time.timeScale * .02f;
        niveles.multiplicarSaltoJugador(2);
        sonido.activarSonidoLento();
        camara.activarCamaraLenta();
        // WaitForSeconds counts scaled time, so at 0.5 a duration of 5 lasts about 10 real
        // seconds.
        yield return new WaitForSeconds(mundo.darDuracionPoder());
        camara.normalizarPerfil();
        sonido.activarSonidoRapido();
        niveles.multiplicarSaltoJugador(1);
        // Speed and physics step go back to 1 and .02 whatever value the record speed-up had
        // reached, and the cooldown starts only then.
        Time.fixedDeltaTime = .02f;
        Time.timeScale = 1;
        interfaz.activarEnfriamientoPoder();
    }

    IEnumerator poderSlimax()
    {
        interfaz.desactivarPoder();
        // Protection stays on for the power's duration, during which eventoJuegoMuere saves the
        // player instead of ending the run.
        niveles.cambiarProteccionMorir(true);
        yield return new WaitForSeconds(mundo.darDuracionPoder());
        niveles.cambiarProteccionMorir(false);
        interfaz.activarEnfriamientoPoder();
    }

    public void cambiarVelocidadJuego(float pVelocidad)
    {
        // Only the time scale changes; fixedDeltaTime keeps its current value.
        Time.timeScale = pVelocidad;
    }
}
