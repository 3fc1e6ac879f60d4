using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/** Encargado de administrar la interfaz gráfica del juego.
  * Permite navegar por los distintos menus.
  * Administra los menus para inicio del juego, exploradores y descubrimiento.
  * Administra el menú final
  * Asimismo, administra el despliegue y edición del HUD. */
public class InterfazAdmin : MonoBehaviour {
    public Camera cam;
    public GameObject NivelesAdmin;
    public GameObject Entrada;
    public GameObject SonidoAdmin;
    public GameObject[] menuPrincipal;
    public GameObject[] menuExploradores;
    public GameObject[] menuDescubrimiento;
    public GameObject[] interfazHUD;
    public GameObject[] menuFinal;

    private NivelesAdmin niveles;
    private SonidoAdmin sonido;
    private EntradaAdmin entrada;

    void Start() {
        sonido = SonidoAdmin.GetComponent<SonidoAdmin>();
        niveles = NivelesAdmin.GetComponent<NivelesAdmin>();
        entrada = Entrada.GetComponent<EntradaAdmin>();
    }

    //******************MENU PRINCIPAL******************

    ///<summary>Despliega el menu principal. Muestra la escena del menu principal junto con las opciones para novel y exploradores.
    ///Indica en el estado del Entrada como MENU_PRINCIPAL.</summary>
    public void pintarMenuPrincipal(int pHighScore) {
        StartCoroutine(rutinaMenuPrincipal(pHighScore));
    }

    ///<summary>Coroutina para mostrar el menu principal.</summary> 
    private IEnumerator rutinaMenuPrincipal(int pHighScore) {
        // Flashes the camera, then waits 3 s before any menu element appears, so the flash plays
        // on an empty screen and input stays in its previous state until the menu is fully shown.
        cam.GetComponent<camaraContr>().destello();
        yield return new WaitForSeconds(3f);
        // The best-distance label and its frame appear only once a positive best exists; on a
        // first run (0) only the buttons and sound toggle are shown.
        if (pHighScore > 0) {
            actualizarDistanciaMax(pHighScore);
            menuPrincipal[0].SetActive(true);
            menuPrincipal[1].SetActive(true);
        }
        // Runs before menuPrincipal[2] is enabled so the correct sound icon (3 or 4) is already
        // chosen when the menu appears.
        actualizarSonido();
        menuPrincipal[2].SetActive(true);
        // The input state changes last, so taps during the 3 s wait are not handled as main-menu
        // input.
        entrada.cambiarEstado(EntradaAdmin.Estados.MENU_PRINCIPAL);
    }

    ///<summary> Actualiza el highscore en el homescreen.</summary>
    public void actualizarDistanciaMax(int pHighscore) {
        menuPrincipal[1].GetComponent<Text>().text = " " + pHighscore + " ";
    }

    ///<summary> Habilita o deshabilita el botón de sonido en el home screen.</summary>
    public void actualizarSonido() {
        if (sonido.darActivo()) {
            menuPrincipal[3].SetActive(true);
            menuPrincipal[4].SetActive(false);
        } else {
            menuPrincipal[4].SetActive(true);
            menuPrincipal[3].SetActive(false);
        }
    }

    ///<summary> Elimina totalmente el menú principal.</summary>
    public void borrarMenuPrincipal() {
        // Disables every entry, including sound icons 3 and 4, so a later pintarMenuPrincipal must
        // call actualizarSonido again to show one of them.
        for (int i = 0; i < menuPrincipal.Length; i++) {
            menuPrincipal[i].SetActive(false);
        }
    }

    //******************MENÚ DE EXPLORADOR******************

    ///<summary>Despliega el menú de exploración de la tribu de un usuario.
    ///Indica en el estado del Entrada como MENU_EXPLORADOR.</summary>
    public void pintarMenuExploradores() {
        StartCoroutine(rutinaMenuExploradores());
    }

    ///<summary>Coroutina para mostrar el menu de exploradores.</summary> 
    public IEnumerator rutinaMenuExploradores() {
        yield return new WaitForSeconds(3f);
        menuExploradores[0].SetActive(true);
        menuExploradores[1].SetActive(true);
        entrada.cambiarEstado(EntradaAdmin.Estados.MENU_EXPLORADOR);
    }

    ///<summary> Elimina totalmente el menú de explorador.</summary>
    public void borrarMenuExploradores() {
        for (int i = 0; i < menuExploradores.Length; i++) {
            menuExploradores[i].SetActive(false);
        }
    }

    //*******************MENÚ DE DESCUBRIMIENTO****************

    ///<summary>Despliega el menu de descubrimiento.
    ///Inicializa el nivel de descubrimiento y construye al jugador con la esfera indicada.
    ///Indica en el estado del Entrada como MENU_DESCUBRIMIENTO.</summary>
    ///<param name="pTipo">El tipo de esfera del jugador.</param>
    public void pintarMenuDescubrimiento(CreadorObjetos.TipoEsfera pTipo) {
        StartCoroutine(rutinaMenuDescubrimiento(pTipo));
    }

    ///<summary>Coroutina para mostrar el menú de descubrimiento.</summary> 
    public IEnumerator rutinaMenuDescubrimiento(CreadorObjetos.TipoEsfera pTipo) {
        // The discovery level is set up before the player sphere is built; the 1 s and 2 s waits
        // space out the level, the sphere and the music and menu.
        niveles.inicializarPartidaDescubrimiento();
        yield return new WaitForSeconds(1f);
        niveles.construirJugador(pTipo);
        yield return new WaitForSeconds(2f);
        // Background tracks are 0, 2, 4 and 6 by sphere; any other sphere type plays no new track.
        // Track 5 is used by the final menu.
        switch (pTipo) {
            case CreadorObjetos.TipoEsfera.BASIC:
                sonido.reproducirTemaFondo(0);
                break;
            case CreadorObjetos.TipoEsfera.XHINY:
                sonido.reproducirTemaFondo(2);
                break;
            case CreadorObjetos.TipoEsfera.XTONE:
                sonido.reproducirTemaFondo(4);
                break;
            case CreadorObjetos.TipoEsfera.SLIMAX:
                sonido.reproducirTemaFondo(6);
                break;
        }
        menuDescubrimiento[0].SetActive(true);
        // Like the other menus, the input state changes only after the menu is visible.
        entrada.cambiarEstado(EntradaAdmin.Estados.MENU_DESCUBRIMIENTO);
    }

    ///<summary> Elimina totalmente el menú de descubrimiento.</summary>
    public void borrarMenuDescubrimiento() {
        for (int i = 0; i < menuDescubrimiento.Length; i++) {
            menuDescubrimiento[i].SetActive(false);
        }
    }

    //*********************HUD******************************

    ///<summary>Despliega la interfaz del HUD, al inicio del nivel. Utiliza el enfriamiento y tipo del poder
    ///para inicializarlo.</summary>
    ///<param name="pTipoEsfera">La esfera cuyo poder se utiliza.</param>
    ///<param name="pEnfriamiento">El enfriamiento para este poder.</param>
    public void pintarHUD(CreadorObjetos.TipoEsfera pTipoEsfera, float pEnfriamiento) {
        StartCoroutine(rutinaHUD(pTipoEsfera, pEnfriamiento));
    }

    ///<summary>Coroutina para desplegar el HUD.</summary>
    private IEnumerator rutinaHUD(CreadorObjetos.TipoEsfera pTipoEsfera, float pEnfriamiento) {
        //habilitar scoreboard
        interfazHUD[0].SetActive(true);
        // The score is reset after its panel is enabled, so the value shown starts from zero on
        // every run.
        reiniciarPuntaje();
        //habilitar moneda
        interfazHUD[1].SetActive(true);
        actualizarMonedas();
        //habilitar indicador de multiplicador
        interfazHUD[2].SetActive(true);
        actualizarMultiplicadorMonedas();
        //Inicializar y habilitar input de usuario
        interfazHUD[3].GetComponent<poderContr>().inicializarPoder(pTipoEsfera,pEnfriamiento);
        interfazHUD[3].SetActive(true);
        //Habilitar parte conductora
        interfazHUD[4].SetActive(true);
        //Habilitar parte medidor de hipervelocidad
        interfazHUD[5].SetActive(true);
        // Yields a zero-second wait so the method can run as a coroutine; all the HUD work happens
        // in the first frame.
        yield return new WaitForSeconds(0f);
    }

    ///<summary>Elimina la interfaz del HUD.</summary>
    public void borrarHUD() {
        //elimina todos los elementos del HUD
        for (int i = 0; i < interfazHUD.Length; i++) {
            interfazHUD[i].SetActive(false);
        }
        //además reinicia el medidor de hipervelocidad
        reiniciarBarraHiper();
    }

    /// <summary>
    /// Same as the regular HUD but without index 3, so challenges show no power button and leave
    /// its cooldown state untouched.
    /// </summary>
    public void activarHUDReto() {
        //Activa solo el HUD necesario para los retos
        interfazHUD[0].SetActive(true);
        interfazHUD[1].SetActive(true);
        interfazHUD[2].SetActive(true);
        interfazHUD[4].SetActive(true);
        interfazHUD[5].SetActive(true);
    }

    /// <summary>
    /// Hides only the elements activarHUDReto showed; index 3 keeps its current active state.
    /// </summary>
    public void ocultarHUDReto() {
        //Oculta el HUD necesario para los retos
        interfazHUD[0].SetActive(false);
        interfazHUD[1].SetActive(false);
        interfazHUD[2].SetActive(false);
        interfazHUD[4].SetActive(false);
        interfazHUD[5].SetActive(false);
    }

    ///<summary>Actualiza el panel de puntaje gradualmente de ser necesario.</summary>
    public void actualizarProgresivamentePuntaje(int pPuntajeObjetivo) {
        // Animates toward the target over 0.5 s instead of jumping to it the way actualizarPuntaje
        // does.
        interfazHUD[0].GetComponent<puntajeContr>().cambiarPuntajeProgresivamenteObjetivo(pPuntajeObjetivo, 0.5f);
    }

    ///<summary>Actualiza el panel de puntaje de acuerdo con el puntaje actual.</summary>
    public void actualizarPuntaje(int pPuntaje) {
        interfazHUD[0].GetComponent<puntajeContr>().cambiarPuntaje(pPuntaje);
    }

    ///<summary>Reinicia el contador de puntaje de distancia.</summary>
    public void reiniciarPuntaje() {
        interfazHUD[0].GetComponent<puntajeContr>().reiniciarPuntaje();
    }

    ///<summary>Actualiza el contador de moneda.</summary>
    public void actualizarMonedas() {
        // Text comes from NivelesAdmin, so the coin count must be updated there before this is
        // called.
        interfazHUD[1].GetComponent<Text>().text = niveles.darMonedas().ToString();
    }

    ///<summary>Actualiza el multiplicador de moneda.</summary>
	public void actualizarMultiplicadorMonedas() {
        interfazHUD[2].GetComponent<Text>().text = "x" + niveles.darMultiplicadorMonedas().ToString();
    }

    ///<summary> Activa el enfriamiento del poder.</summary>
    public void activarEnfriamientoPoder() {
        interfazHUD[3].GetComponent<poderContr>().activarEnfriamientoPoder();
    }

    ///<summary> Activa el poder.</summary>
    public void activarPoder() {
        interfazHUD[3].GetComponent<poderContr>().cambiarHabilitado(true);
    }

    ///<summary> Desactiva el poder.</summary>
    public void desactivarPoder() {
        interfazHUD[3].GetComponent<poderContr>().cambiarHabilitado(false);
    }

    ///<summary>Devuelve si el poder está disponible.</summary>
    public bool esActivablePoder() {
        return interfazHUD[3].GetComponent<poderContr>().darHabilitado();
    }

    ///<summary>Desplega el medidor de hipervelocidad después de X segundos.</summary>
    public void desplegarBarraHiper(float pEspera) {
        // Delays the meter by pEspera seconds; calling again before it appears starts a second
        // coroutine and desplegar runs twice.
        StartCoroutine(desplegarBarraHiperRutina(pEspera));
    }

    ///<summary>Rutina para desplegar el medidor de hipervelocidad. </summary> 
    private IEnumerator desplegarBarraHiperRutina(float pEspera) {
        yield return new WaitForSeconds(pEspera);
        interfazHUD[5].GetComponent<medidorHipervelocidadContr>().desplegar();
    }

    ///<summary>Reinicia la barra de hipervelocidad.</summary>
    public void reiniciarBarraHiper() {
        interfazHUD[5].GetComponent<medidorHipervelocidadContr>().reiniciar();
    }

    ///<summary>Retrocede la barra de hipervelocidad.</summary>
    public void retrocesoBarraHiper() {
        interfazHUD[5].GetComponent<medidorHipervelocidadContr>().retroceso();
    }

    ///<summary>Incrementa la barra de hipervelocidad.</summary>
    public void barraAgregarMoneda() {
        interfazHUD[5].GetComponent<medidorHipervelocidadContr>().aumentarMoneda();
    }

    ///<summary>Muestra un mensaje de texto en el centro de la pantalla.</summary>
    public void mostrarMensaje(hud06Contrl.TipoMensaje pTipo, string pMensajePrincipal, string pMensajeSecundario) {
        // Activates the message panel before picking the style; any type other than ALERTA or
        // MISION is shown as information.
        interfazHUD[6].SetActive(true);
        switch(pTipo) {
            case hud06Contrl.TipoMensaje.ALERTA: interfazHUD[6].GetComponent<hud06Contrl>().mostrarAlerta(pMensajePrincipal,pMensajeSecundario); break;
            
            case hud06Contrl.TipoMensaje.MISION: interfazHUD[6].GetComponent<hud06Contrl>().mostrarMision(pMensajePrincipal,pMensajeSecundario); break;
            default: interfazHUD[6].GetComponent<hud06Contrl>().mostrarInformacion(pMensajePrincipal,pMensajeSecundario); break;
        }
    }

    ///<summary>Activa una cuenta regresiva desde pCantidad.</summary>
    public void activarCuentaRegresiva(int pCantidad) {
        interfazHUD[7].GetComponent<hud07Contr>().activarCuentaRegresiva(pCantidad);
    }

    //*************************Menú final**************************

    ///<summary>Pinta el menú final del jugador.</summary>
    public void pintarMenuFinal(int pHighscore, int pScore) {
        StartCoroutine(rutinaMenuFinal(pHighscore,pScore));
    }
    ///<summary>Coroutina para desplegar el menú final.</summary>
    private IEnumerator rutinaMenuFinal(int pHighscore, int pScore) {
        // The pauses stagger the panels: 0, 1, 1.3 and 1.8 s, then 2.3 and 2.8 s.
        sonido.reproducirTemaFondo(5);
        menuFinal[0].SetActive(true);
        yield return new WaitForSeconds(1f);
        menuFinal[2].SetActive(true);
        yield return new WaitForSeconds(0.3f);
        menuFinal[6].SetActive(true);
        menuFinal[7].SetActive(true);
        yield return new WaitForSeconds(0.5f);
        // The best score is shown at once, while entry 8 counts up from zero through
        // aumentarPuntaje.
        menuFinal[5].GetComponent<Text>().text = pHighscore.ToString();
        menuFinal[5].SetActive(true);
        menuFinal[8].SetActive(true);
        // Started as a separate coroutine so the remaining panels keep appearing on their own
        // timing while the count runs.
        StartCoroutine(aumentarPuntaje(pScore));
        yield return new WaitForSeconds(0.5f);
        menuFinal[1].SetActive(true);
        yield return new WaitForSeconds(0.5f);
        menuFinal[3].SetActive(true);
        menuFinal[4].SetActive(true);
    }

    ///<summary>Eliminar el menú final desplegado.</summary>
    public void borrarMenuFinal() {
        for (int i = 0; i<menuFinal.Length; i++) {
            menuFinal[i].SetActive(false);
        }
    }

    //Coroutina para animar un texto numérico desde 0 a pScore.
    private IEnumerator aumentarPuntaje(int pScore) {
        Debug.Log("Puntaje: "+pScore);
        float time = 1f;
        // The count takes about 100 steps of 0.01 s each, about 1 s whatever the score; since each
        // wait lasts at least one frame, it is slower at low frame rates.
        float smoothness = time/100f;  
        //incremento del contador en cada retorno.
        float exitCount = pScore/100f;  
        //valor actual del contador.
        float counter = 0f;  
        // With pScore 0 or negative the loop is skipped and pScore is written straight away.
        while (counter < pScore) {              
           menuFinal[8].GetComponent<Text>().text = ((int)counter) + "";
           //aumentar el contador en exitCount.
           counter += exitCount;  
           //tiempo de espera entre cada paso.
           yield return new WaitForSeconds(smoothness);  
        }
        // Writes the exact score at the end, since the last counter value is truncated and may
        // stop short.
        menuFinal[8].GetComponent<Text>().text = pScore + "";
    }
}
