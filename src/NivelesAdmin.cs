/*
 * Level manager that keeps the run's state (distance, coins, coin multiplier, challenge flag) and
 * hands all scene building to the Constructor on the same GameObject. A Planificador picks which
 * rows come next. Row flow runs through both: the Planificador removes or advances a row, and the
 * Constructor deletes or builds it by index. Start must fetch the Constructor, and
 * inicializarPartidaDescubrimiento must create the Planificador before any method that uses it
 * runs.
 */
using UnityEngine;

public class NivelesAdmin : MonoBehaviour {

	private int distancia;
	
	private int monedas;

	private int multiplicadorMonedas;

	/// <summary>
	/// Null until inicializarPartidaDescubrimiento runs, so row, height or difficulty calls made
	/// before then throw a NullReferenceException.
	/// </summary>
	private Planificador planificador;

	private Constructor constructor;

	private bool enReto;

	/// <summary>
	/// Z position for the next asteroid obstacle; it starts at 100 and grows by 50 per obstacle.
	/// </summary>
	private int zRetoAsteroides;

	private GameObject[] monedasObjetos;

	void Start () {
		constructor = GetComponent<Constructor> ();
		enReto = false;
	}

	public GameObject darJugador(){
		return constructor.darJugador ();
	}

	public bool darProteccionMorir(){
		return constructor.darProteccionMorir ();
	}

	public void cambiarProteccionMorir(bool pProteccion){
		constructor.cambiarProteccionMorir (pProteccion);
	}

	public void construirJugador(CreadorObjetos.TipoEsfera pTipoEsfera){
		constructor.crearJugador(pTipoEsfera, new Vector3(0f,18f,-7f));
	}

	public void impulsoRojo(float pVelocidad, float pTiempoEspera, float pAlturaEscenario){
		constructor.impulsoRojo (pVelocidad,pTiempoEspera,pAlturaEscenario);
	}

	public void activarPuntajeMaxEsfera(){
		constructor.activarAnimacionElectrocucion ();
	}

	public void salvarMuerte(){
		constructor.salvarMuerte ();
	}

	public void multiplicarSaltoJugador(float pMultiplicador){
		constructor.multiplicarSalto(pMultiplicador);
	}

	public void transladarJugadorZonaDesafio(){
		constructor.transladarJugadorZonaDesafio ();
	}

	public void iniciarDesafio(int pCuentaRegresiva){
		constructor.iniciarDesafio (pCuentaRegresiva);
	}

	public void activarZonaSiguiente(){
		// The oldest row is removed before advancing, so the number of live rows stays the same as
		// the player moves forward.
		int indFilaBorrar=planificador.eliminarFila ();
		constructor.borrarFila (indFilaBorrar);//Se le envía el índice de la fila a eliminar
		planificador.pasarFila ();
		Fila filaActual = planificador.darFilaActual ();
		constructor.construirFila (filaActual);
		// Extra ZV pieces are added only when the new row is green and the Planificador reports
		// exactly one built row.
		if ((filaActual.darTipo ()==Fila.TipoFila.VERDE)&& planificador.darFilasConstruidas ()==1) {
			constructor.construirZV (new Vector3 (filaActual.darPosicionX (), filaActual.darPosicionY (), filaActual.darPosicionZ () - 80), true);
			// One piece goes 80 units behind the row and one goes past the zone's end; with 10 max
			// rows the offset is 20 + 300 = 320.
			constructor.construirZV (new Vector3 (filaActual.darPosicionX (), filaActual.darPosicionY (), filaActual.darPosicionZ () + 20 + 30*planificador.darMaxFilasZonaActual()), false);
		}
	}

	public void cambiarDificultad(Planificador.Dificultad pDificultad){
		planificador.cambiarDificultadActual (pDificultad);
	}

	public void cambiarConstruirAgujeroGusano(bool pConstruir){
		planificador.cambiarConstruirAgujeroGusano (pConstruir);
	}

	//Getters y Setters de las variables principales

	public int darDistancia(){
		return distancia;
	}

	public void cambiarPuntaje (int pPuntaje){
		// Score and distance share this one field.
		distancia = pPuntaje;
	}

	public float alturaEscenarioActual(){
		return planificador.darAlturaActual ();
	}

	public bool darEnReto(){
		return enReto;
	}

	public void cambiarEnReto(bool pEnReto){
		enReto = pEnReto;
	}


	//Método que prepara las variables del nivel para iniciarlo
	public void inicializarRetoAsteroides(){
		enReto = true;
		// Three obstacles are placed at z 100, 150 and 200, which leaves zRetoAsteroides at 250
		// for the next call.
		zRetoAsteroides = 100;
		construirObstaculoRetoAsteroides ();
		construirObstaculoRetoAsteroides ();
		construirObstaculoRetoAsteroides ();
	}

	public void construirObstaculoRetoAsteroides(){
		constructor.construirObstaculoRetoAsteroides (zRetoAsteroides);
		zRetoAsteroides += 50;
	}

	public void finalizarRetoAsteroides(){
		enReto = false;
		// Resetting here means the next challenge starts again at z 100.
		zRetoAsteroides = 100;
		constructor.eliminarTodosObstaculosRetoAsteroides();
	}

	public void inicializarPartidaDescubrimiento(){

		distancia = 0;
		monedas = 0;
		multiplicadorMonedas = 1;
		// Each run gets a new Planificador, so row state from the previous run is dropped.
		planificador = new Planificador (10);
		constructor.pintarFilaPlataformaInicio ();
	}

	public void iniciarPartidaDescubrimiento(){
		// Three rows are built before the player is active, so there is ground ahead on the first
		// frame.
		planificador.pasarFila ();
		Fila filaActual = planificador.darFilaActual ();
		constructor.construirFila (filaActual);
		planificador.pasarFila ();
		filaActual = planificador.darFilaActual ();
		constructor.construirFila (filaActual);
		planificador.pasarFila ();
		filaActual = planificador.darFilaActual ();
		constructor.construirFila (filaActual);

		Camera.main.GetComponent<camaraContr> ().seguirObjetivo (constructor.darJugador ().transform, 0f, 5f, -4f, 5f);
		Camera.main.GetComponent<camaraContr> ().verAbajo();

		// The player is activated last, after its rows and the camera target exist.
		constructor.activarJugador ();	
	}

	public void duplicarMultiplicadorMonedas(){
		// Doubling and incrementing stack in call order: 1 → 2 → 3 → 6.
		multiplicadorMonedas = multiplicadorMonedas*2;
	}

	public void aumentarMultiplicadorMonedas(){
		multiplicadorMonedas = multiplicadorMonedas + 1;
	}

	public void eliminarFilas(){
		// Rows are removed until the Planificador reports none, and each index is passed to the
		// Constructor.
		while (planificador.hayFilas()) {
			int indFilaBorrar = planificador.eliminarFila ();
			constructor.borrarFila (indFilaBorrar);			
		}
	}

	public void eliminaZonaMuerte(){
		constructor.borrarZonaM ();
	}

	public void pintarMonedasPlataformaRoja(GameObject pPlataforma, Vector3 pPosicion,plataforma2Contr.Potencia pPotencia){
		// The current row's width limits where the coins are spread.
		constructor.crearMonedasPlataformaRoja (pPosicion,pPlataforma, pPotencia,planificador.darFilaActual().darAnchoFila());
	}

	public int darMonedas(){
		return monedas;
	}
	
	public int darMultiplicadorMonedas(){
		return multiplicadorMonedas;
	}

	public Cola<GameObject> darPlataformas() {
		return constructor.darPlataformas ();
	}
	public void agregarMonedas(int pCantidad){
		// The multiplier applies at pickup, so 5 coins at multiplier 3 add 15, and later changes
		// don't touch coins already counted.
		monedas = monedas + pCantidad*multiplicadorMonedas;
	}

	public void eliminarJugador(){
		constructor.borrarJugador ();
	}

	public void eliminarHighScore(){
		constructor.borrarHighScore ();
	}
	
	public void subirHighScore(float pDistancia){
		constructor.elevarHighScore (pDistancia);				
	}
	
}
