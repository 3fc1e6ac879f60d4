using UnityEngine;
using System.Collections;

/// <summary>
/// Esta clase se encarga de controlar la construcción del escenario
/// con un número indefinido de plataformas.
/// </summary>
public class Constructor : MonoBehaviour
{        
    public enum TipoPlataforma : byte
    {
        /// <summary>
        /// The numeric values are fixed and stored as a byte. AZUL_LARGA_X6_G is the six-long
        /// rotating platform that only construirFilaAzulLargaGira builds.
        /// </summary>
        AZUL_LARGA_X6_G = 0,
        AZUL_LARGA_X5 = 1,
        AZUL_LARGA_X4 = 2,
        AZUL_LARGA_X3 = 3,
        AZUL_LARGA_X2 = 4,
        AZUL = 5,
        AZUL_MV = 6,
        AZUL_MH = 7,
        ROJA = 8,
        QUEBRADIZA = 9,
        VERDE = 10      
    };

    /// <summary>
    /// Guarda el objeto que administra la creación de todo el juego.
    /// </summary>
    public GameObject creadorAdmin;     

    /// <summary>
    /// Esta es la varaible utilizada para guardar el objeto del jugador que se encuentra en escena.
    /// </summary>
    private GameObject jugador;
    
    // Variables utilizadas para administrar el escenario, el jugador y los premios
    private CreadorObjetos creador;    

    /// <summary>
    /// This queue holds every platform on screen in build order. borrarFila removes from the front,
    /// and darPlataformas exposes the same instance.
    /// </summary>
    private Cola<GameObject> plataformas;
    private Cola<GameObject> obstaculos;

    /// <summary>
    /// Esta variable guarda la zona de muerte que se encuentra en escena.
    /// </summary>
    private GameObject zonaM;

    /// <summary>
    /// Esta variable guarda el high score que se encuentra en escena.
    /// </summary>
    private GameObject highScore;

    /// <summary>
    /// Método de inicialización de la clase Constructor.
    /// </summary>
    private void Start()
    {
        // creadorAdmin must carry a CreadorObjetos, because every pooled platform and coin comes
        // from it.
        creador = creadorAdmin.GetComponent<CreadorObjetos>();
        plataformas = new Cola<GameObject>();
        obstaculos = new Cola<GameObject>();
    }

    #region Constructores jugador, zonas y demás

    /// <summary>
    /// Metodo para construir el jugador en la posición dada.
    /// </summary>
    /// <param name="pTipo">El tipo de círculo que se pintará en escena.</param>
    /// <param name="pPosicion">La posición donde aparecerá el jugador al instanciarse.</param>
    public void crearJugador(CreadorObjetos.TipoEsfera pTipo, Vector3 pPosicion)
    {
        // The player has to exist before the death zone, because the zone is told to follow the
        // player's transform on the next lines.
        jugador = creador.crearEsfera(pTipo, pPosicion);	        

	    zonaM = creador.crearZM();
	    // The death zone tracks this transform. Once borrarJugador destroys the player, the target
	    // no longer exists.
	    zonaM.GetComponent<zonaMuerteContr>().objetivo = jugador.transform;
    }

    /// <summary>
    /// Método que crea la zona siguiente.
    /// </summary>
    /// <param name="pPosicion">La posición donde se creará la zona siguiente.</param>
    public void crearZS(Vector3 pPosicion)
    {
        // Each call instantiates a new copy of the "zonaSiguiente" resource, and this class keeps
        // no reference to it.
        GameObject zonaS = (GameObject)Instantiate(Resources.Load("zonaSiguiente", typeof(GameObject)));
        zonaS.GetComponent<Transform>().position = pPosicion;
    }

    /// <summary>
    /// Este método se utiliza para eliminar la zona de muerte del juego.
    /// </summary>
    public void borrarZonaM() {
        // The death zone keeps its reference after it is destroyed. A second call, or a call to
        // subirZM, needs crearJugador to run again first.
        Destroy(zonaM.gameObject);
    }

    #endregion Constructores jugador, zonas y demás

    #region Métodos para borrar fila de la cola (se utiliza el shifhting)

    /// <summary>
    /// Este método se utiliza para eliminar plataformas del juego. Las saca de la cola con la que se administran y las devuelve al pool de plataformas.
    /// </summary>
    /// <param name="pNumFila">El número de plataformas que se van a eliminar del juego</param>
    public void borrarFila(int pNumFila)
    {
        // Platforms leave the queue oldest first, in the order the construirFila methods enqueued
        // them. pNumFila should therefore equal the number of platforms one row added, or the next
        // call starts partway into a row.
        for (int k = 1; k <= pNumFila;k++)
        {
            GameObject plataformaD = plataformas.desencolar();  // se desencola la plataforma a borrar.

            // Long and rotating platforms come out of crearPlataforma with a stretched Z scale.
            // The scale is reset here so the pooled object is a plain-size platform the next time
            // it is handed out.
            plataformaD.GetComponent<Transform>().localScale = Vector3.one;

            // The tag on the first child is what crearPlataforma wrote for each TipoPlataforma. It
            // is the only record of the platform's kind, so every tag set there needs a branch
            // here.
            string tag = plataformaD.transform.GetChild(0).tag;

            // These tags cover the five-, four-, three- and two-length long platforms and the
            // plain blue one. All of them go back to the same blue pool.
            if (tag.Equals("PltSlt.00") || tag.Equals("PltSlt.01"))  // si el tipo de la plataforma es 0 o 1 ... (azul delgada)
            {
                creador.devolverPlataforma(CreadorObjetos.TipoPlataforma.AZUL, plataformaD);

            }
            else if (tag.Equals("PltSlt.02"))   // si el tipo de la plataforma es 2 ... (azul horizontal)
            {

                // The rail has to be removed while the plataformaMH component still exists,
                // because its removal is called through that component, which is destroyed on the
                // next line.
                plataformaD.GetComponent<plataformaMH>().eliminarRiel();

                // The movement component is added on demand by crearPlataforma. It is destroyed so
                // the object can rejoin the blue pool as a static platform.
                Destroy(plataformaD.GetComponent<plataformaMH>());

                creador.devolverPlataforma(CreadorObjetos.TipoPlataforma.AZUL, plataformaD);

            }
            else if (tag.Equals("PltSlt.03"))   // si el tipo de la plataforma es 3 ... (azul vertical)
            {
                Destroy(plataformaD.GetComponent<plataformaMV>());

                creador.devolverPlataforma(CreadorObjetos.TipoPlataforma.AZUL, plataformaD);

            }
            else if (tag.Equals("PltSlt.04"))   // si el tipo de la plataforma es 4 ... (azul giratoria)
            {
                // The rotating platform's component is dropped and its rotation cleared. Otherwise
                // the next blue row built from the pool would keep the tilt applied in
                // construirFilaAzulLargaGira.
                Destroy(plataformaD.GetComponent<plataformaG>());

                plataformaD.transform.rotation = Quaternion.identity;

                creador.devolverPlataforma(CreadorObjetos.TipoPlataforma.AZUL, plataformaD);

            }
            else if (tag.Equals("PltQue.00"))   // si el tipo de la plataforma es 5 ... (quebradiza)
            {
                creador.devolverPlataforma(CreadorObjetos.TipoPlataforma.QUEBRADIZA, plataformaD);

            }
            else if (tag.Equals("PltImp.00"))   // si el tipo de la plataforma es 6 ... (roja)
            {
                //se reestablece la plataforma antes de desactivarla.
                plataformaD.GetComponent<plataforma2Contr>().iniciarColor();
                // The red platform is restored to its colour, its "Default" layer and its inactive
                // state before pooling. crearPlataforma calls activarPlataforma again when the
                // platform is handed out.
                plataformaD.GetComponent<plataforma2Contr>().cambiarCapa("Default");
                plataformaD.GetComponent<plataforma2Contr>().activarDesactivarPlataforma(false);

                creador.devolverPlataforma(CreadorObjetos.TipoPlataforma.ROJA, plataformaD);
            }
            else if (tag.Equals("PltUp.00") || tag.Equals("PltUp.01"))  // si el tipo de la plataforma es 7 ... (verde)
            {
                creador.devolverPlataforma(CreadorObjetos.TipoPlataforma.VERDE, plataformaD);

            }
            else
            {
                // An unknown tag is only logged. That platform is never returned to any pool.
                Debug.Log("Tag (" + tag + ") de plataforma no encontrado");
            }
        }
    }

    #endregion Métodos para borrar fila de la cola (se utiliza el shifhting)

    #region Métodos para construir fila de plataformas

    /// <summary>
    /// Método que construye una fila de plataformas en el juego con base a la fila que recibe como parámetro
    ///  dependiendo del tipo de la fila enviada recibida.
    /// </summary>
    /// <param name="pFila">La fila que contiene la información con la cuál se construirá una nueva fila de plataformas en escena.</param>
    public void construirFila(Fila pFila)
    {	
	    // Row types not listed here build nothing and add no next-zone trigger.
	    if (pFila.darTipo() == Fila.TipoFila.AZUL_LARGA_X5 || pFila.darTipo() == Fila.TipoFila.AZUL_LARGA_X4
         || pFila.darTipo() == Fila.TipoFila.AZUL_LARGA_X3 || pFila.darTipo() == Fila.TipoFila.AZUL_LARGA_X2)
		{
		    construirFilaLarga(pFila);		    
		}
        else if (pFila.darTipo() == Fila.TipoFila.AZUL)
        {
            construirFilaAzul(pFila);
        }
        else if (pFila.darTipo() == Fila.TipoFila.AZUL_HORIZONTAL)
        {
            construirFilaAzulMovimientoHorizontal(pFila);
        }
        else if (pFila.darTipo() == Fila.TipoFila.AZUL_VERTICAL)
        {
            construirFilaAzulMovimientoVertical(pFila);
        }
        else if (pFila.darTipo() == Fila.TipoFila.AZUL_LARGA_GIRATORIA)
        {
            construirFilaAzulLargaGira(pFila);
        }
        else if (pFila.darTipo() == Fila.TipoFila.VERDE)
        {
            construirFilaVerdeEstatica(pFila);
        }
    }

    /// <summary>
    /// Este método construye la fila de plataformas al inicio del juego.
    /// </summary>
    public void pintarFilaPlataformaInicio() {
        // The opening row is one five-length blue platform at z = 20 with no coins, followed by
        // the next-zone trigger at the same point.
        plataformas.encolar(crearPlataforma(Constructor.TipoPlataforma.AZUL_LARGA_X5, new Vector3(0, 0, 20), false));
        crearZS(new Vector3(0, 0, 20));
    }

    /// <summary>
    /// Este método se utiliza para dibujar una fila de plataformas largas o normales.
    /// Lo que determina si una fila es larga o no es el ancho de fila.
    /// </summary>
    /// <param name="pFila">La fila que se va a construir en la escena.</param>
    public void construirFilaLarga(Fila pFila)
    {

        Fila.TipoFila tipo = pFila.darTipo();
        float anchoFila = pFila.darAnchoFila();
        int numPlataformas = pFila.darNumPlataformas();
        Vector3 posicionFila = new Vector3(pFila.darPosicionX(), pFila.darPosicionY(), pFila.darPosicionZ());
        int[] posicionesEspeciales = pFila.darPosiciones();
        bool tieneMoneda = pFila.darTieneMoneda();
        int posMoneda = -1;
        if (tieneMoneda) posMoneda = pFila.darPosMoneda();
        bool tieneRoja = pFila.darTieneRoja();
        int posRoja = -1;
        if (tieneRoja) posRoja = pFila.darPosRoja();

        // These defaults belong to the five-length row. profundidadPista and anchoPista set how
        // far along Z a platform in the row may be placed.
        float profundidadPista = 104.38288f;
        float anchoPista = 60.5f;
	    float offset = 4.05f;
	
	    if (tipo == Fila.TipoFila.AZUL_LARGA_X4)
	    {
            profundidadPista = 90.18288f;
            anchoPista = 48.4f;
	    }
	    else if (tipo == Fila.TipoFila.AZUL_LARGA_X3)
	    {
            profundidadPista = 75.98288f;
            anchoPista = 36.3f;
	    }
	    else if(tipo == Fila.TipoFila.AZUL_LARGA_X2)
	    {
            profundidadPista = 66.78288f;
            anchoPista = 24.2f;		
	    }
	
	    float anchoPlataforma = anchoFila/numPlataformas;	
	    // The row is centred on darPosicionX(), so the left edge sits half of anchoFila to the
	    // left of it.
	    float limiteIzquierdo = posicionFila.x - anchoFila/2;
	
	    // cotaZMin and cotaZMax form the Z band for the platform centres. For the five-length row
	    // at z = 100, the band is 100 - 52.19 + 30.25 = 78.06 up to 100 + 52.19 - 30.25 = 121.94.
	    float cotaZMin = posicionFila.z - profundidadPista*0.5f + anchoPista*0.5f;
	    float cotaZMax = posicionFila.z + profundidadPista*0.5f - anchoPista*0.5f;
	
	    GameObject plataformaL = null;      

	    for(int k=0; k < numPlataformas; k++)
	    {	
            tieneMoneda = false;
            if (k == posMoneda) tieneMoneda = true;
		
		    // Each platform gets its own X slot of width anchoPlataforma, and offset keeps it away
		    // from the slot edges. For example, anchoFila 60 with 3 platforms gives slots of 20,
		    // and slot 0 spans x - 30 + 4.05 to x - 10 - 4.05. The range leaves room only while
		    // anchoPlataforma is greater than 2 * 4.05 = 8.1.
		    float posX = Random.Range ((limiteIzquierdo + anchoPlataforma*k) + offset, (limiteIzquierdo + anchoPlataforma*(k+1)) - offset);
		    float posZ = 0.0f;
            // Indices 0, 2, 3 and 4 of darPosiciones() are read, so the array needs at least five
            // entries. Those platforms are pinned to the near or far end of the Z band, and all
            // the others land at a random point inside it.
            if (k == posicionesEspeciales[0] || k == posicionesEspeciales[2]) posZ = cotaZMin;
            else if (k == posicionesEspeciales[3] || k == posicionesEspeciales[4]) posZ = cotaZMax;
            else posZ = Random.Range(cotaZMin, cotaZMax);

            if (tieneRoja && k == posRoja)
            {
                // A red platform takes the place of the blue one at its index and sits 5 units
                // higher.
                plataformaL = crearPlataforma(TipoPlataforma.ROJA, new Vector3(posX, posicionFila.y + 5, posZ), tieneMoneda);

            }
            else
            {
                switch (tipo) {
                    case Fila.TipoFila.AZUL_LARGA_X5:

                        plataformaL = crearPlataforma(Constructor.TipoPlataforma.AZUL_LARGA_X5, new Vector3(posX, posicionFila.y, posZ), tieneMoneda);

                        // The wormhole goes 7 units above the platform. Its Z offset grows by 6
                        // per length step: 30, 24, 18 and 12 for lengths five down to two, 6 for
                        // the one-length platforms and 36 for the rotating six-length ones.
                        if (pFila.darTieneAgujeroGusano() == true) creador.crearAgujeroGusano(new Vector3(posX, posicionFila.y + 7, posZ + 30));

                        break;

                    case Fila.TipoFila.AZUL_LARGA_X4:

                        plataformaL = crearPlataforma(Constructor.TipoPlataforma.AZUL_LARGA_X4, new Vector3(posX, posicionFila.y, posZ), tieneMoneda);

                        if (pFila.darTieneAgujeroGusano() == true) creador.crearAgujeroGusano(new Vector3(posX, posicionFila.y + 7, posZ + 24));

                        break;

                    case Fila.TipoFila.AZUL_LARGA_X3:

                        plataformaL = crearPlataforma(Constructor.TipoPlataforma.AZUL_LARGA_X3, new Vector3(posX, posicionFila.y, posZ), tieneMoneda);

                        if (pFila.darTieneAgujeroGusano() == true) creador.crearAgujeroGusano(new Vector3(posX, posicionFila.y + 7, posZ + 18));

                        break;

                    default:

                        plataformaL = crearPlataforma(Constructor.TipoPlataforma.AZUL_LARGA_X2, new Vector3(posX, posicionFila.y, posZ), tieneMoneda);

                        if (pFila.darTieneAgujeroGusano() == true) creador.crearAgujeroGusano(new Vector3(posX, posicionFila.y + 7, posZ + 12));

                        break;
                }
            }
		
		    // Every platform is enqueued, including a red one, so borrarFila later sees as many
		    // entries as this row built.
		    plataformas.encolar (plataformaL);
	    };

        // A next-zone trigger goes at the row's centre after all its platforms have been placed.
        crearZS(posicionFila);

	}

    /// <summary>
    /// Este método se utiliza para construir filas de plataformas estáticas de forma horizontal.
    /// </summary>
    /// <param name="pFila">La fila a partir de la cuál se construyen las plataformas.</param>
    public void construirFilaAzul(Fila pFila)
    {

        Fila.TipoFila tipo = pFila.darTipo();
        float anchoFila = pFila.darAnchoFila();
        int numPlataformas = pFila.darNumPlataformas();
        Vector3 posicionFila = new Vector3(pFila.darPosicionX(), pFila.darPosicionY(), pFila.darPosicionZ());
        int[] posicionesEspeciales = pFila.darPosiciones();
        bool tieneMoneda = pFila.darTieneMoneda();
        int posMoneda = -1;
        if (tieneMoneda) posMoneda = pFila.darPosMoneda();
        bool tieneRoja = pFila.darTieneRoja();
        int posRoja = -1;
        if (tieneRoja) posRoja = pFila.darPosRoja();
        bool tieneQuebradiza = pFila.darTieneQuebradiza();
        int posQuebradiza = -1;
        if (tieneQuebradiza) posQuebradiza = pFila.darPosQuebradiza();

        float anchoPlataforma = anchoFila / numPlataformas;
        float limiteIzquierdo = posicionFila.x - anchoFila / 2;

        // offset creado para evitar que dos plataformas queden pegadas
        float offset = 4.05f;

        GameObject plataformaL;
        

        for (int k = 0; k < numPlataformas; k++)
        {
            tieneMoneda = false;
            if (k == posMoneda) tieneMoneda = true;

            float posX = Random.Range((limiteIzquierdo + anchoPlataforma * k) + offset, (limiteIzquierdo + anchoPlataforma * (k + 1)) - offset);

            if (tieneRoja && k == posRoja)
            {
                // The red platform is raised 5 and pushed 5 forward from the row's line. Red takes
                // priority over breakable if both fall on the same index.
                plataformaL = crearPlataforma(TipoPlataforma.ROJA, new Vector3(posX, posicionFila.y + 5, posicionFila.z + 5), tieneMoneda);
            }
            else if (tieneQuebradiza && k == posQuebradiza)
            {
                // crearPlataforma later shifts breakable platforms 4 units forward along Z.
                plataformaL = crearPlataforma(Constructor.TipoPlataforma.QUEBRADIZA, new Vector3(posX, posicionFila.y, posicionFila.z), tieneMoneda);
            }
            else
            {
                plataformaL = crearPlataforma(Constructor.TipoPlataforma.AZUL, new Vector3(posX, posicionFila.y, posicionFila.z), tieneMoneda);
            }

            if (pFila.darTieneAgujeroGusano() == true) creador.crearAgujeroGusano(plataformaL.transform.position + new Vector3(0, 7, 6));
            plataformas.encolar(plataformaL);
        };

        crearZS(posicionFila);

    }

    /// <summary>
    /// Este método se utiliza para construir filas de plataformas que se mueven de forma horizontal.
    /// </summary>
    /// <param name="pFila">La fila a partir de la cuál se construyen las plataformas.</param>
    public void construirFilaAzulMovimientoHorizontal(Fila pFila)
    {

        Fila.TipoFila tipo = pFila.darTipo();
        float anchoFila = pFila.darAnchoFila();
        int numPlataformas = pFila.darNumPlataformas();
        Vector3 posicionFila = new Vector3(pFila.darPosicionX(), pFila.darPosicionY(), pFila.darPosicionZ());
        int[] posicionesEspeciales = pFila.darPosiciones();
        bool tieneMoneda = pFila.darTieneMoneda();
        int posMoneda = -1;
        if (tieneMoneda) posMoneda = pFila.darPosMoneda();

        float velocidad = pFila.darVelocidad();

        float anchoPlataforma = anchoFila / numPlataformas;
        float limiteIzquierdo = posicionFila.x - anchoFila / 2;

        float offset = 4.05f;   // offset creado para evitar que dos plataformas queden pegadas    

        GameObject plataformaL;
        plataformaMH componente;

        for (int k = 0; k < numPlataformas; k++)
        {

            Vector3 posA;
            Vector3 posB;

            // posA and posB are the two edges of this platform's X slot, trimmed by offset. The
            // platform travels the width of its slot.
            posA = new Vector3((limiteIzquierdo + anchoPlataforma * k) + offset, posicionFila.y, posicionFila.z);
            posB = new Vector3((limiteIzquierdo + anchoPlataforma * (k + 1)) - offset, posicionFila.y, posicionFila.z);

            // elegir aleatoriamente con cuál punto iniciará la plataforma y con cuál 
            // punto terminará debido a la velocidad de movilidad de las plataformas.
            if (Random.Range(0, 2) == 1)
            {                
                // Horizontal movers never carry coins.
                plataformaL = crearPlataforma(TipoPlataforma.AZUL_MH, posA, false);

                componente = plataformaL.GetComponent<plataformaMH>();

                componente.cambiarPuntoA(posA);
                componente.cambiarPuntoB(posB);

            }
            else
            {                
                plataformaL = crearPlataforma(TipoPlataforma.AZUL_MH, posB, false);

                componente = plataformaL.GetComponent<plataformaMH>();

                componente.cambiarPuntoA(posB);
                componente.cambiarPuntoB(posA);
            }            

            // Speed is set before the rail is drawn and movement starts, so mover() runs at the
            // row's speed.
            componente.cambiarVelocidad(velocidad);
            componente.pintarRiel();
            componente.mover();

            if (pFila.darTieneAgujeroGusano() == true) creador.crearAgujeroGusano(plataformaL.transform.position + new Vector3(0, 7, 6));
            plataformas.encolar(plataformaL);
        };

        crearZS(posicionFila);

    }

    /// <summary>
    /// Este método se utiliza para construir filas de plataformas que se mueven en dirección vertical.
    /// </summary>
    /// <param name="pFila">La fila a partir de la cuál se construyen las plataformas.</param>
    public void construirFilaAzulMovimientoVertical(Fila pFila)
    {

        Fila.TipoFila tipo = pFila.darTipo();
        float anchoFila = pFila.darAnchoFila();
        int numPlataformas = pFila.darNumPlataformas();
        Vector3 posicionFila = new Vector3(pFila.darPosicionX(), pFila.darPosicionY(), pFila.darPosicionZ());
        int[] posicionesEspeciales = pFila.darPosiciones();
        bool tieneMoneda = pFila.darTieneMoneda();
        int posMoneda = -1;
        if (tieneMoneda) posMoneda = pFila.darPosMoneda();

        float velocidad = pFila.darVelocidad();

        float anchoPlataforma = anchoFila / numPlataformas;
        float limiteIzquierdo = posicionFila.x - anchoFila / 2;

        float offset = 4.05f;   // offset creado para evitar que dos plataformas queden pegadas

        GameObject plataformaL;        
        float posX;

        Vector3 posA;
        Vector3 posB;

        plataformaMV component;

        for (int k = 0; k < numPlataformas; k++)
        {

            posX = Random.Range((limiteIzquierdo + anchoPlataforma * k) + offset, (limiteIzquierdo + anchoPlataforma * (k + 1)) - offset);
            
            // Vertical movers swing 4 units above and 4 units below the row height, at a random X
            // within their slot.
            posA = new Vector3(posX, posicionFila.y + 4, posicionFila.z);
            posB = new Vector3(posX, posicionFila.y - 4, posicionFila.z);

            // elegir aleatoriamente con cuál punto iniciará la plataforma y con cuál 
            // punto terminará debido a la velocidad de movilidad de las plataformas.
            if (Random.Range(0, 2) == 1)
            {                
                plataformaL = crearPlataforma(TipoPlataforma.AZUL_MV, posA, false);

                component = plataformaL.GetComponent<plataformaMV>();
                component.cambiarPuntoA(posA);
                component.cambiarPuntoB(posB);
                component.cambiarVelocidad(velocidad);
                component.mover();
            }
            else
            {                
                plataformaL = crearPlataforma(TipoPlataforma.AZUL_MV, posB, false);

                component = plataformaL.GetComponent<plataformaMV>();
                component.cambiarPuntoA(posB);
                component.cambiarPuntoB(posA);
                component.cambiarVelocidad(velocidad);
                component.mover();
            }            

            if (pFila.darTieneAgujeroGusano() == true) creador.crearAgujeroGusano(plataformaL.transform.position + new Vector3(0, 7, 6));
            plataformas.encolar(plataformaL);
        };

        crearZS(posicionFila);        

    }

    /// <summary>
    /// Este método se utiliza para construir filas de plataformas largas giratorias.
    /// </summary>
    /// <param name="pFila">La fila a partir de la cuál se construyen las plataformas.</param>
    public void construirFilaAzulLargaGira(Fila pFila)
    {

        Fila.TipoFila tipo = pFila.darTipo();
        float anchoFila = pFila.darAnchoFila();
        int numPlataformas = pFila.darNumPlataformas();
        Vector3 posicionFila = new Vector3(pFila.darPosicionX(), pFila.darPosicionY(), pFila.darPosicionZ());
        int[] posicionesEspeciales = pFila.darPosiciones();
        bool tieneMoneda = pFila.darTieneMoneda();
        int posMoneda = -1;
        if (tieneMoneda) posMoneda = pFila.darPosMoneda();

        float anchoPlataforma = anchoFila / numPlataformas;
        float limiteIzquierdo = posicionFila.x - anchoFila / 2;

        float offset = 4.05f; // offset creado para evitar que dos plataformas queden pegadas

        GameObject plataformaL;

        float posX;
        float angulo = 0.0f;
        
        for (int k = 0; k < numPlataformas; k++)
        {

            posX = Random.Range((limiteIzquierdo + anchoPlataforma * k) + offset, (limiteIzquierdo + anchoPlataforma * (k + 1)) - offset);
            // Rotating platforms are six long and never carry coins.
            plataformaL = crearPlataforma(TipoPlataforma.AZUL_LARGA_X6_G, new Vector3(posX, posicionFila.y, posicionFila.z), false);
            // Each platform in the row is turned a further 90° about Z: 0, 90, 180, 270 and so on.
            // Rotations above 360 repeat earlier ones.
            plataformaL.transform.Rotate(new Vector3(0, 0, angulo));
            angulo += 90;
        
            if (pFila.darTieneAgujeroGusano() == true) creador.crearAgujeroGusano(plataformaL.transform.position + new Vector3(0, 7, 36));
            plataformas.encolar(plataformaL);
        };

        crearZS(posicionFila);

    }

    /// <summary>
    /// Este método se utiliza para construir filas de plataformas verdes estáticas.
    /// </summary>
    /// <param name="pFila">La fila a partir de la cuál se construyen las plataformas.</param>
    public void construirFilaVerdeEstatica(Fila pFila) {

        Fila.TipoFila tipo = pFila.darTipo();
        float anchoFila = pFila.darAnchoFila();
        int numPlataformas = pFila.darNumPlataformas();
        Vector3 posicionFila = new Vector3(pFila.darPosicionX(), pFila.darPosicionY(), pFila.darPosicionZ());
        int[] posicionesEspeciales = pFila.darPosiciones();
        bool tieneMoneda = pFila.darTieneMoneda();
        int posMoneda = -1;
        if (tieneMoneda) posMoneda = pFila.darPosMoneda();

        float anchoPlataforma = anchoFila / numPlataformas;
        float limiteIzquierdo = posicionFila.x - anchoFila / 2;
       
        float offset = 4.05f;   // offset creado para evitar que dos plataformas queden pegadas        

        GameObject plataformaL;

        float posX;        

        for (int k = 0; k < numPlataformas; k++)
        {
            tieneMoneda = false;     
            if (k == posMoneda) tieneMoneda = true;

            posX = Random.Range((limiteIzquierdo + anchoPlataforma * k) + offset, (limiteIzquierdo + anchoPlataforma * (k + 1)) - offset);
            // Each green platform carries the row's coins only at index posMoneda. Those coins
            // follow the fixed arc set in crearMonedas.
            plataformaL = crearPlataforma(TipoPlataforma.VERDE, new Vector3(posX, posicionFila.y, posicionFila.z), tieneMoneda);
            
            if (pFila.darTieneAgujeroGusano() == true) creador.crearAgujeroGusano(plataformaL.transform.position + new Vector3(0, 7, 6));
            plataformas.encolar(plataformaL);
        };

        crearZS(posicionFila);

    }
	
	#endregion Métodos para construir fila de plataformas

    #region Administración del jugador
	/// <summary>
	/// Este método retorna el jugador.
	/// </summary>
	/// <returns>El jugador.</returns>
	public GameObject darJugador()
	{
		return jugador;
	}

    /// <summary>
    /// Este método se utiliza para obtener el estado actual de la propiedad del jugador.
    /// </summary>
    /// <returns>Verdadero si el jugador está actualmente protegido y falso si no es así.</returns>
    public bool darProteccionMorir() {

        return jugador.GetComponent<sphereContr>().darProtegidaMorir();

    }

    /// <summary>
    /// Este método se utiliza para establecer el estado actual de la propiedad del jugador.
    /// </summary>
    /// <param name="pProteccion">Verdadero si el jugador está actualmente protegido y falso si no es así.</param>
    public void cambiarProteccionMorir(bool pProteccion)
    {
        jugador.GetComponent<sphereContr>().cambiarProtegidaMorir(pProteccion);
    }

    /// <summary>
    /// Este método se utiliza para detonar la animación de electrocución en el jugador.
    /// </summary>
    public void activarAnimacionElectrocucion() {

        // The "puntajeMax" trigger on the player's Animator plays the electrocution animation.
        jugador.GetComponent<Animator>().SetTrigger("puntajeMax");
    }

    /// <summary>
    /// Este método se utiliza para salvar al jugador de morir.
    /// </summary>
    public void salvarMuerte() {

        // The player is returned to the last platform it stood on instead of dying.
        jugador.GetComponent<sphereContr>().volverUltimaPlat();
    }

    /// <summary>
    /// Este método activa al jugador para que pueda detectar desplazamientos.
    /// </summary>
    public void activarJugador()
	{
	
		sphereContr controlador = jugador.GetComponent<sphereContr> ();
		controlador.enabled = true;		
		// The controller is enabled at once, but its state becomes EN_MOVIMIENTO only 0.1 s later,
		// from the coroutine.
		StartCoroutine (activarEstadoMovimiento(controlador));
	}

    /// <summary>
    /// Este método se utiliza para cambiar el estado del controlador del jugador a EN_MOVIMIENTO.
    /// </summary>
    /// <param name="pControlador">El controlador del jugador.</param>
    private IEnumerator activarEstadoMovimiento(sphereContr pControlador)
    {
        // This short pause comes between enabling the controller and letting the player move.
        yield return new WaitForSeconds(0.1f);

        pControlador.cambiarEstado(sphereContr.Estado.EN_MOVIMIENTO);
    }

    /// <summary>
    /// Este método se utiliza para establecer el impluso hacia arriba que el jugador recibirá en la plataforma 
    /// roja, modificando las variables necesarias en el controlador del jugador.
    /// </summary>
    /// <param name="pVelocidad">La velocidad de impulso.</param>
    /// <param name="pTiempoEspera">El tiempo de espera para cambiar el estado del controlador del jugador.</param>
    /// <param name="pAlturaEscenario">La altura a la cuál el jugador será transportado.</param>
    public void impulsoRojo(float pVelocidad, float pTiempoEspera, float pAlturaEscenario)
    {
        jugador.GetComponent<sphereContr>().impulsoRojo(pVelocidad, pTiempoEspera, pAlturaEscenario);
    }

    /// <summary>
    /// Este método se utiliza para multiplicar la fuerza de salto del jugador
    /// por el parámetro que recibe.
    /// </summary>
    /// <param name="pMultiplicador">El multiplicador de salto.</param>
    public void multiplicarSalto(float pMultiplicador)
    {
        jugador.GetComponent<sphereContr>().multiplicarFuerzaSalto(pMultiplicador);
    }

    /// <summary>
    /// Este método simplemente desactiva al usuario y lo reposiciona en la zona de desafío.
    /// </summary>
    public void transladarJugadorZonaDesafio()
    {
        // The state is set to DESACTIVADA before the player is moved, so the move is not treated
        // as the player's own. (1000, 5, 5) is where the challenge zone begins.
        jugador.GetComponent<sphereContr>().cambiarEstado(sphereContr.Estado.DESACTIVADA);
        jugador.transform.position = new Vector3(1000, 5, 5);
    }    

    /// <summary>
    /// Este método se utiliza para iniciar el reto: cambiar el estado del jugador a estado EN_MOVIMIENTO después de la 
    /// cuenta regresiva para que pueda moverse por el escenario.
    /// </summary>
    /// <param name="pCuentaRegresiva">Los segundos a esperar para cambiar el estado del jugador.</param>
    public void iniciarDesafio(int pCuentaRegresiva)
    {
        StartCoroutine(iniciarDesafioRutina(pCuentaRegresiva));
    }

    /// <summary>
    /// Este método espera los segundos de pCuentaRegresiva para cambiar el estado del jugador a EN_MOVIMIENTO y que pueda 
    /// desplazarse por el escenario.
    /// </summary>
    /// <param name="pCuentaRegresiva">Los segundos a esperar antes de cambiar el estado del jugador</param>
    private IEnumerator iniciarDesafioRutina(int pCuentaRegresiva)
    {
        // pCuentaRegresiva is in whole seconds. A value of 0 still waits one frame before the
        // state changes.
        yield return new WaitForSeconds(pCuentaRegresiva);

        jugador.GetComponent<sphereContr>().cambiarEstado(sphereContr.Estado.EN_MOVIMIENTO);
    }

    #endregion Administración del jugador

    #region Constructores retos

    /// <summary>
    /// Este método se utiliza para construir un asteroide en el reto de asteroides.
    /// </summary>
    /// <param name="pPosicion">La posición en la que aperecerá el asteroide.</param>
    public void construirObstaculoRetoAsteroides(float pPosicion) {

        GameObject asteroide = creador.crearObstaculoRetoAsteroides(pPosicion);
        // Asteroids go into their own queue, so eliminarObstaculoRetoAsteroides always destroys
        // the oldest one.
        obstaculos.encolar(asteroide);

    }

    /// <summary>
    /// Este método se utiliza para eliminar un asteroide del reto de asteroides.
    /// </summary>
    public void eliminarObstaculoRetoAsteroides() {

        // This call expects at least one asteroid in the queue.
        GameObject asteroide = obstaculos.desencolar();
        Destroy(asteroide);

    }

    /// <summary>
    /// Este método se utiliza para eliminar todos los asteroides actuales del reto de asteroides.
    /// </summary>
    public void eliminarTodosObstaculosRetoAsteroides() {

        // The queue is drained until empty, so calling this with no asteroids does nothing.
        while (!obstaculos.isEmpty()) {

            GameObject asteroide = obstaculos.desencolar();
            Destroy(asteroide);
        }
    }

    #endregion Constructores retos

    #region Constructores otros
    /// <summary>
    /// Este método retorna la cola de plataformas que se está pintando en escena.
    /// </summary>
    /// <returns>La cola de plataformas actual.</returns>
    public Cola<GameObject> darPlataformas()
    {        
        return plataformas;
    }

    /// <summary>
    /// Este método se utiliza para lograr un efecto de que el Highscore asciende.
    /// </summary>
    /// <param name="pDistancia">La distancia a la que el Highscore ascenderá.</param>
    public void elevarHighScore(float pDistancia)
    {
        // Every rise takes one second in total. Calls that overlap each run their own coroutine,
        // and their movements add up.
        StartCoroutine(elevarHighScore(pDistancia, 1));        
    }

    /// <summary>
    /// Este método se utiliza para lograr un efecto de que el Highscore asciende de forma gradual.
    /// </summary>
    /// <param name="pDistancia">La distancia a la que el Highscore ascenderá.</param>
    /// <param name="pTiempo">El tiempo que tardará el Highscore en subir.</param>
    private IEnumerator elevarHighScore(float pDistancia, float pTiempo)
    {
        int cantidadPartes = 100;
        // The rise is split into 100 equal steps. pDistancia 5 with pTiempo 1 gives 0.05 units
        // every 0.01 s.
        float distanciaParte = pDistancia / cantidadPartes;
        float tiempoParte = pTiempo / cantidadPartes;

        Vector3 desplazamiento = Vector3.up * distanciaParte;

        int cont = 0;

        while (cont < cantidadPartes)
        {
            highScore.transform.Translate(desplazamiento);
            cont++;
            yield return new WaitForSeconds(tiempoParte);
        }
    }    

    #endregion Constructores otros

    #region Constructores objetos
	    
    /// <summary>
    /// Este método se encarga de crear una plataforma en una posición. Los parámetros de creación se basan estrictamente
    /// en las constantes definidas en el enumerado TipoPlataforma.
    /// </summary>
    /// <param name="pTipo">El tipo de la plataforma que se quiere construir. Es un valor del enumerado TipoPlataforma.</param>
    /// <param name="pPosicion">La posición donde se construiŕa la plataforma.</param>
    public GameObject crearPlataforma(TipoPlataforma pTipo, Vector3 pPosicion, bool pTieneMoneda = true)
    {
        GameObject plataforma = null;

        switch (pTipo)
        {           

            case TipoPlataforma.AZUL_LARGA_X5:

                // All blue variants, including the long, moving and rotating ones, come from the
                // same blue pool. The tag, scale and added component are what tell them apart.
                plataforma = creador.darPlataforma(CreadorObjetos.TipoPlataforma.AZUL);
				// Every long length shares tag "PltSlt.00", and borrarFila relies on that to
				// return them to the blue pool.
				plataforma.transform.GetChild(0).gameObject.tag = "PltSlt.00";
                plataforma.GetComponent<Transform>().localScale = new Vector3(1, 1, 5);

                break;

            case TipoPlataforma.AZUL_LARGA_X4:

                plataforma = creador.darPlataforma(CreadorObjetos.TipoPlataforma.AZUL);
                plataforma.transform.GetChild(0).gameObject.tag = "PltSlt.00";
                plataforma.GetComponent<Transform>().localScale = new Vector3(1, 1, 4);

                break;

            case TipoPlataforma.AZUL_LARGA_X3:

                plataforma = creador.darPlataforma(CreadorObjetos.TipoPlataforma.AZUL);
                plataforma.transform.GetChild(0).gameObject.tag = "PltSlt.00";
                plataforma.GetComponent<Transform>().localScale = new Vector3(1, 1, 3);

                break;

            case TipoPlataforma.AZUL_LARGA_X2:

                plataforma = creador.darPlataforma(CreadorObjetos.TipoPlataforma.AZUL);
                plataforma.transform.GetChild(0).gameObject.tag = "PltSlt.00";
                plataforma.GetComponent<Transform>().localScale = new Vector3(1, 1, 2);

                break;

            case TipoPlataforma.AZUL:

                plataforma = creador.darPlataforma(CreadorObjetos.TipoPlataforma.AZUL);
				plataforma.transform.GetChild(0).gameObject.tag = "PltSlt.01";

                break;

            case TipoPlataforma.AZUL_MH:

                plataforma = creador.darPlataforma(CreadorObjetos.TipoPlataforma.AZUL);
				plataforma.transform.GetChild(0).gameObject.tag = "PltSlt.02";
                // The movement component is added here on every hand-out and destroyed again in
                // borrarFila, so the pooled object never keeps two of them.
                plataforma.AddComponent<plataformaMH>();

                break;

            case TipoPlataforma.AZUL_MV:

                plataforma = creador.darPlataforma(CreadorObjetos.TipoPlataforma.AZUL);
				plataforma.transform.GetChild(0).gameObject.tag = "PltSlt.03";
                plataforma.AddComponent<plataformaMV>();

                break;

            case TipoPlataforma.AZUL_LARGA_X6_G:

                plataforma = creador.darPlataforma(CreadorObjetos.TipoPlataforma.AZUL);
				plataforma.transform.GetChild(0).gameObject.tag = "PltSlt.04";
                plataforma.GetComponent<Transform>().localScale = new Vector3(1, 1, 6);
                plataforma.AddComponent<plataformaG>();

                break;

            case TipoPlataforma.QUEBRADIZA:

                plataforma = creador.darPlataforma(CreadorObjetos.TipoPlataforma.QUEBRADIZA);
				plataforma.transform.GetChild(0).gameObject.tag = "PltQue.00";

                break;

            case TipoPlataforma.ROJA:

                plataforma = creador.darPlataforma(CreadorObjetos.TipoPlataforma.ROJA);
				plataforma.transform.GetChild(0).gameObject.tag = "PltImp.00";
                // Red platforms are switched back on whenever they leave the pool, matching the
                // deactivation done in borrarFila.
                plataforma.GetComponent<plataforma2Contr>().activarPlataforma();

                break;

            case TipoPlataforma.VERDE:

                plataforma = creador.darPlataforma(CreadorObjetos.TipoPlataforma.VERDE);
				plataforma.transform.GetChild(0).gameObject.tag = "PltUp.00";
				break;
        }

        // Coins are placed from pPosicion, not from the platform's transform. They are created
        // before the platform is moved and stay where they were placed even if the platform later
        // shifts.
        if (pTieneMoneda) crearMonedas(pTipo, pPosicion, plataforma);

        plataforma.GetComponent<Transform>().position = pPosicion;
        // Breakable platforms sit 4 units further along Z than requested. No coin case exists for
        // them, so nothing needs to move with them.
        if (pTipo == TipoPlataforma.QUEBRADIZA) plataforma.GetComponent<Transform>().position = pPosicion + Vector3.forward*4;

        return plataforma;
    }

    /// <summary>
    /// Este método se encarga de crear la moneda o monedas sobre la plataforma a partir de las constantes 
    /// definidas en el enumerado TipoPlataforma.
    /// </summary>
    /// <param name="pTipoPlataforma">El tipo de la plataforma sobre la cuál se creará la moneda o las monedas.</param>
    /// <param name="pPosicion">La posición de la plataforma para poder situar las monedas sobre ella.</param>
    /// <param name="pPlataforma">La plataforma a partir de la cuál se encuentran las coordenadas para crear las monedas.</param>
    public void crearMonedas(TipoPlataforma pTipoPlataforma, Vector3 pPosicion, GameObject pPlataforma)
    {
        GameObject moneda;

        // Se construyen las monedas según el tipo de la plataforma sobre la cuál deben aparecer en la anchura (x), la altura (y)
        // se mantienen constantes para todas las plataformas, de forma que solo varía la profundidad (z), determinada por la posición
        // de su padre (pPosicion)
        switch (pTipoPlataforma)
        {

            case TipoPlataforma.AZUL:

                moneda = creador.darMoneda();
                moneda.GetComponent<Transform>().position = new Vector3(pPosicion.x, pPosicion.y + 2, pPosicion.z);
                // Blue coins get a countdown of 30. Green and red-launch coins get 10.
                moneda.GetComponent<monedaContr>().cuentaRegresiva(30);

                break;

            case Constructor.TipoPlataforma.AZUL_LARGA_X5:

                for (int n = 0; n < 5; n++)
                {
                    moneda = creador.darMoneda();
                    // The coins are spaced 10 apart and centred on the platform. For five-length
                    // that gives z - 20, -10, 0, +10 and +20, and for four-length z - 15 to +15.
                    moneda.GetComponent<Transform>().position = new Vector3(pPosicion.x, pPosicion.y + 2, pPosicion.z - 20 + n * 10);
                    moneda.GetComponent<monedaContr>().cuentaRegresiva(30);
                }

                break;

            case Constructor.TipoPlataforma.AZUL_LARGA_X4:

                for (int n = 0; n < 4; n++)
                {
                    moneda = creador.darMoneda();
                    moneda.GetComponent<Transform>().position = new Vector3(pPosicion.x, pPosicion.y + 2, pPosicion.z - 15 + n * 10);
                    moneda.GetComponent<monedaContr>().cuentaRegresiva(30);
                }

                break;

            case Constructor.TipoPlataforma.AZUL_LARGA_X3:

                for (int n = 0; n < 3; n++)
                {
                    moneda = creador.darMoneda();
                    moneda.GetComponent<Transform>().position = new Vector3(pPosicion.x, pPosicion.y + 2, pPosicion.z - 10 + n * 10);
                    moneda.GetComponent<monedaContr>().cuentaRegresiva(30);
                }

                break;

            case Constructor.TipoPlataforma.AZUL_LARGA_X2:

                for (int n = 0; n < 2; n++)
                {
                    moneda = creador.darMoneda();
                    moneda.GetComponent<Transform>().position = new Vector3(pPosicion.x, pPosicion.y + 2, pPosicion.z - 5 + n * 10);
                    moneda.GetComponent<monedaContr>().cuentaRegresiva(30);
                }

                break;
            
            case Constructor.TipoPlataforma.VERDE:

                //Las monedas que dependen de la plataforma verde son independientes de su anchura y profundidad.
        
                moneda = creador.darMoneda();
                // The five green coins rise along an arc ahead of the platform, 5 units apart
                // along Z from +12.83 to +32.83. They are meant to trace the path of the player's
                // launch.
                moneda.GetComponent<Transform>().position = new Vector3(pPosicion.x, pPosicion.y + 31.0472f, pPosicion.z + 32.83333f);
                moneda.GetComponent<monedaContr>().cuentaRegresiva(10);

                moneda = creador.darMoneda();
                moneda.GetComponent<Transform>().position = new Vector3(pPosicion.x, pPosicion.y + 30.3272f, pPosicion.z + 27.83333f);
                moneda.GetComponent<monedaContr>().cuentaRegresiva(10);

                moneda = creador.darMoneda();
                moneda.GetComponent<Transform>().position = new Vector3(pPosicion.x, pPosicion.y + 28.1672f, pPosicion.z + 22.83333f);
                moneda.GetComponent<monedaContr>().cuentaRegresiva(10);

                moneda = creador.darMoneda();
                moneda.GetComponent<Transform>().position = new Vector3(pPosicion.x, pPosicion.y + 24.3672f, pPosicion.z + 17.83333f);
                moneda.GetComponent<monedaContr>().cuentaRegresiva(10);

                moneda = creador.darMoneda();
                moneda.GetComponent<Transform>().position = new Vector3(pPosicion.x, pPosicion.y + 19.5272f, pPosicion.z + 12.83333f);
                moneda.GetComponent<monedaContr>().cuentaRegresiva(10);

                break;
        }
    }

    /// <summary>
    /// Este método se utiliza para crear las plataformas rojas y las monedas que estarán sobre este tipo
    /// de plataforma.
    /// </summary>
    /// <param name="pPosicion">La posición de la plataforma.</param>
    /// <param name="pPlataforma">La plataforma sobre la que se creará la moneda o monedas.</param>
    /// <param name="pImpulso">El impulso de la plataforma: mínimo o medio.</param>
    /// <param name="pAnchoFila">El ancho de plataforma actual</param>
    public void crearMonedasPlataformaRoja(Vector3 pPosicion, GameObject pPlataforma, plataforma2Contr.Potencia pImpulso, float pAnchoFila)
    {
        GameObject moneda;                  

        // si el impulso de la plataforma roja es medio se construyen 12 monedas en una sola dirección sobre la plataforma.
        if (pImpulso == plataforma2Contr.Potencia.MEDIO)
        {    
            // Twelve coins are placed in a straight line 20 apart, covering z + 0 to z + 220 at
            // the platform's X.
            for (int n = 0; n < 12; n++)
            {
                moneda = creador.darMoneda();
                moneda.GetComponent<Transform>().position = new Vector3(pPosicion.x, pPosicion.y, pPosicion.z + n * 20);
                moneda.GetComponent<monedaContr>().cuentaRegresiva(10);
            }            
        }
        else    // en caso de que la plataforma tenga sólo impulso mínimo (el menor valor que hay)
        {
            
            int[] ordenCarriles;

            // Random.Range with ints leaves out the upper bound, so this picks 1 to 6. Each
            // pattern lists three lanes, and consecutive lanes differ by exactly one.
            switch(UnityEngine.Random.Range(1, 7))
            {
                case 1:
                    ordenCarriles = new int[] { 1, 2, 1 };
                    break;

                case 2:
                    ordenCarriles = new int[] { 1, 2, 3 };
                    break;

                case 3:
                    ordenCarriles = new int[] { 2, 1, 2};
                    break;

                case 4:
                    ordenCarriles = new int[] { 2, 3, 2};
                    break;

                case 5:
                    ordenCarriles = new int[] { 3, 2, 1};
                    break;

                default:
                    ordenCarriles = new int[] { 3, 2, 3 };                 
                break;
            }
            for (int k = 0; k < ordenCarriles.Length; k++)
            {
                // Lanes 1, 2 and 3 are absolute X positions -20, 0 and +20. That equals -40 + 20 ×
                // lane, and pPosicion.x is not used.
                if (ordenCarriles[k] == 2)
                {
                    for (int n = 0; n < 7; n++)
                    {
                        moneda = creador.darMoneda();
                        // Lane segment k holds 7 coins from z + 180k to z + 180k + 120. This
                        // leaves a 60-unit gap before the next segment.
                        moneda.GetComponent<Transform>().position = new Vector3(0, pPosicion.y, pPosicion.z + 180 * k + n * 20);
                        moneda.GetComponent<monedaContr>().cuentaRegresiva(10);
                    }
                }
                else if (ordenCarriles[k] == 1)
                {
                    for (int n = 0; n < 7; n++)
                    {
                        moneda = creador.darMoneda();
                        moneda.GetComponent<Transform>().position = new Vector3(-20, pPosicion.y, pPosicion.z + 180 * k + n * 20);
                        moneda.GetComponent<monedaContr>().cuentaRegresiva(10);
                    }
                }
                else
                {
                    for (int n = 0; n < 7; n++)
                    {
                        moneda = creador.darMoneda();
                        moneda.GetComponent<Transform>().position = new Vector3(20, pPosicion.y, pPosicion.z + 180 * k + n * 20);
                        moneda.GetComponent<monedaContr>().cuentaRegresiva(10);
                    }
                }
            }

            // Two coins bridge each gap, at +140 and +160 past the segment start. They step a
            // third and two thirds of the 20-unit lane width toward the next lane. For example,
            // going from lane 1 to lane 2 puts them at x = -13.33 and -6.67.
            for (int k = 0; k < ordenCarriles.Length - 1; k++)
            {
                if (ordenCarriles[k] < ordenCarriles[k + 1])
                {
                    moneda = creador.darMoneda();
                    moneda.GetComponent<Transform>().position = new Vector3(-40 + 20 * ordenCarriles[k] + 6.66660f, pPosicion.y, pPosicion.z + 120 + 180 * k + 20);
                    moneda.GetComponent<monedaContr>().cuentaRegresiva(10);
                    moneda = creador.darMoneda();
                    moneda.GetComponent<Transform>().position = new Vector3(-40 + 20 * ordenCarriles[k] + 13.33330f, pPosicion.y, pPosicion.z + 120 + 180 * k + 40);
                    moneda.GetComponent<monedaContr>().cuentaRegresiva(10);
                }
                else
                {
                    moneda = creador.darMoneda();
                    moneda.GetComponent<Transform>().position = new Vector3(-40 + 20 * ordenCarriles[k] - 6.66660f, pPosicion.y, pPosicion.z + 120 + 180 * k + 20);
                    moneda.GetComponent<monedaContr>().cuentaRegresiva(10);
                    moneda = creador.darMoneda();
                    moneda.GetComponent<Transform>().position = new Vector3(-40 + 20 * ordenCarriles[k] - 13.33330f, pPosicion.y, pPosicion.z + 120 + 180 * k + 40);
                    moneda.GetComponent<monedaContr>().cuentaRegresiva(10);
                }
            }         
        }
    }

    /// <summary>
    /// Este método se utiliza para construir una zona verde en la posición indicada.
    /// </summary>
    /// <param name="pPosicion">La posición en donde se construirá la zona verde.</param>
    /// <param name="pLlegada">El valor que indica si la zona verde es de inicio.</param>
    public void construirZV(Vector3 pPosicion, bool pLlegada)
    {
        GameObject zonaV = (GameObject)Instantiate(Resources.Load("zonaVerde", typeof(GameObject)));
        zonaV.GetComponent<Transform>().position = pPosicion;
        // The inicio flag receives pLlegada as passed in.
        zonaV.GetComponent<zonaVerde>().inicio = pLlegada;
    }

    /// <summary>
    /// Este método se utiliza para subir la zona de muerte en la distancia indicada.
    /// </summary>
    /// <param name="pDistancia">La distancia a la que se subirá la zona de muerte</param>
    public void subirZM(float pDistancia)
    {
        StartCoroutine(subirZMRutina(pDistancia));
    }

    /// <summary>
    /// Este método se encarga de subir la zona de muerte en la distancia indicada luego de 3 segundos.
    /// </summary>
    /// <param name="pDistancia">La distancia a la que se subirá la zona de muerte.</param>
    private IEnumerator subirZMRutina(float pDistancia)
    {
        // The death zone rises only 3 s after the call, by adding to its target height. Several
        // calls add up.
        yield return new WaitForSeconds(3);

        zonaM.GetComponent<zonaMuerteContr>().posicionY += pDistancia;
    }
    #endregion Constructores objetos	

    #region Métodos para borrar objetos usados una sola vez

    /// <summary>
    /// Este método se utiliza para eliminar el jugador.
    /// </summary>
    public void borrarJugador()
    {
        Destroy(jugador.gameObject);
        // The reference is cleared so that callers of darJugador see null. Any player method
        // called after this needs a new crearJugador first.
        jugador = null;
    }

    /// <summary>
    /// Método utilizado para eliminar el recordatorio al jugador del highscore.
    /// </summary>
    public void borrarHighScore() {

        // The null check lets this be called more than once. Only the first call destroys
        // anything.
        if (highScore != null) {

            Destroy(highScore);
            highScore = null;
        }
    }

    #endregion Métodos para borrar objetos usados una sola vez
}
