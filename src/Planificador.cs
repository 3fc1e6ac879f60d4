/*
 * Generates the sequence of platform rows, one per pasarFila call, each described by a Fila placed
 * relative to the previous row. Every call draws one roll from 0 to 100 and switches zone once the
 * current zone has built its quota of rows. It then decides the red, coin and wormhole extras,
 * updates the difficulty from the previous row's Z, and picks the row's type and platform count
 * from the zone, the difficulty and the roll. calcularPosicionFilaActual then offsets the new row
 * by a step fixed for each pair of row types. Each row's platform count also goes into a Cola that
 * callers drain through hayFilas and eliminarFila.
 */
using UnityEngine;

/// <summary>
/// Holds the state that carries over between pasarFila calls: the current zone and its row quota,
/// the difficulty, the growing red threshold and the last two rows. The getters return whatever the
/// last call left.
/// </summary>
public class Planificador {

    //	CONSTANTES

    public enum TipoZona: byte{
                                /// <summary>
                                /// Member names matter beyond their values. hayPlatRoja tests the
                                /// text of ToString(), so a name beginning with ESPECIAL is what
                                /// keeps red platforms out of that zone.
                                /// </summary>
                                NORMAL_AZULES_LARGAS,  
                                NORMAL_AZULES, 
                                ESPECIAL_AZULES_VERTICALES,
                                ESPECIAL_AZULES_HORIZONTALES,
                                ESPECIAL_AZULES_GIRATORIAS,
                                ESPECIAL_VERDES
                              }

    /// <summary>
    /// Tiers in rising order. actualizarDificultad assigns FACIL_1 through LOCURA from Z, and
    /// IMPOSIBLE is set only through cambiarDificultadActual. When switching zones, pasarFila
    /// treats any member whose name starts with FACIL as the easy tier.
    /// </summary>
    public enum Dificultad : byte {
                          FACIL_1,
                          FACIL_2,
                          FACIL_3,
                          FACIL_4,
                          MEDIO,
                          DIFICIL,
                          MUY_DIFICIL,
                          LOCURA,
                          IMPOSIBLE
                         };

    /// <summary>
    /// Rolls from 0 to 30 give a coin, which is 31 of the 101 possible rolls, about 31 percent,
    /// wherever the row does not force a coin.
    /// </summary>
    private const int PROBABILIDAD_MONEDA = 30;

    // One generator for all rolls: generators made in the same instant can share a clock seed.
    private static readonly System.Random aleatorio = new System.Random();
    
    /// <summary>
    /// Z thresholds that bound each tier, compared against the previous row's Z truncated to int.
    /// They are public and mutable, and actualizarDificultad reads them on every call, so a change
    /// at runtime moves the boundaries at once. FACIL also sets the quarter points of the easy
    /// sub-tiers.
    /// </summary>
    public static int FACIL = 2000;
    public static int MEDIO = 4000;
    public static int DIFICIL = 6000;
    public static int MUY_DIFICIL = 8000;
    public static int LOCURA = 10000;

    // ATRIBUTOS

    private Dificultad dificultadAnterior;
    /// <summary>
    /// Used twice per pasarFila call. The zone switch sees the value left by the previous call, and
    /// the row choice sees the value refreshed by actualizarDificultad within the same call.
    /// </summary>
    private Dificultad dificultadActual;

    /// <summary>
    /// A roll at or below this threshold yields a red platform. It grows by aumentoPorFila after
    /// each row without red and drops back to probabilidadPlatRojaInicial after a red one.
    /// </summary>
    private int probabilidadPlatRoja;
    private int probabilidadPlatRojaInicial;
    private int aumentoPorFila;

    private TipoZona zonaActual;
    /// <summary>
    /// How many rows the current zone lasts. It is set when a zone starts, either directly in
    /// pasarFila or as a side effect inside darZonaEspecial.
    /// </summary>
    private int maxFilasZonaActual;
    /// <summary>
    /// Rows built in the current zone. It starts at 1 because the start row counts toward the first
    /// zone, is reset to 0 on each switch and is incremented at the end of pasarFila.
    /// </summary>
    private int filasConstruidas;

    /// <summary>
    /// filaAnterior is the row that positions and difficulty are measured from. filaActual is the
    /// row the last pasarFila built, or the start row before any call.
    /// </summary>
    private Fila filaAnterior;
    private Fila filaActual;

    /// <summary>
    /// Platform count of each row in build order, handed to the Cola through encolar and taken out
    /// by eliminarFila.
    /// </summary>
    private Cola<int> plataformasPorFila;

    //Indica si en la siguiente fila se debe de plataformaAgujeroGusano.
    private bool construirAgujeroGusano;


    #region Metodos, constructores y getter / setters.

    // CONSTRUCTOR

    public Planificador(int pProbaPlatRojaInicial)
    {
        this.dificultadActual = Dificultad.FACIL_1;

        // The run begins in the easiest tier and in a long-blue zone with a 5-row quota. Because
        // filasConstruidas starts at 1, the start row counts toward that quota, so four generated
        // rows follow before the first switch.
        this.zonaActual = TipoZona.NORMAL_AZULES_LARGAS; 
        this.maxFilasZonaActual = 5;
        this.filasConstruidas = 1;

        this.plataformasPorFila = new Cola<int>();
        //crear fila inicio
        this.filaActual = new Fila(Fila.TipoFila.AZUL_LARGA_X5, 1, 0f, 0f, -1.94144f, false, false, false, false, 80);

        // Two entries precede any generated row: a 0, like the one agregarFilaVacia adds, and a 1,
        // matching the single platform of the start row created just above at Z -1.94144.
        this.plataformasPorFila.encolar(0);
        this.plataformasPorFila.encolar(1);

        // Both take the given value, and hayPlatRoja later resets the working threshold to the
        // stored initial value after each red row. With an initial value of 10 and aumentoPorFila
        // 1, five rows without red raise the threshold to 15.
        this.probabilidadPlatRojaInicial = pProbaPlatRojaInicial;
        this.probabilidadPlatRoja = pProbaPlatRojaInicial;
        this.aumentoPorFila = 1;
        // No wormhole is pending until cambiarConstruirAgujeroGusano(true) is called.
        this.construirAgujeroGusano = false;

    }

    //	GETTER / SETTER
    public Dificultad darDificultadActual()
    {
        return this.dificultadActual;
    }

    /// <summary>
    /// Sets the tier directly and remembers the old one. pasarFila still runs actualizarDificultad
    /// afterwards, which overwrites this value whenever the previous row's Z is 10000 or less.
    /// </summary>
    public void cambiarDificultadActual(Dificultad pDificultad )
    {
        this.dificultadAnterior = this.dificultadActual;
        this.dificultadActual = pDificultad;
    }

    /// <summary>
    /// Returns the current row's Y. calcularPosicionFilaActual changes Y only when stepping away
    /// from a VERDE row, so this stays at the start row's 0 until then.
    /// </summary>
    public float darAlturaActual()
    {
        return this.filaActual.darPosicionY();
    }

    /// <summary>
    /// Requests a wormhole for the next row only. pasarFila consumes the request and clears it, so
    /// passing true twice before one call still gives a single wormhole row.
    /// </summary>
    public void cambiarConstruirAgujeroGusano(bool pConstruir)
    {
        this.construirAgujeroGusano = pConstruir;
    }

    // MÉTODOS

    public void pasarFila()
    {
        
        // Actualizar la filaAnterior
        this.filaAnterior = this.filaActual;
        // Generación aleatoria... [0 - 100]
        // Next's upper bound is exclusive, so this gives 0..100. The same roll is reused for the
        // red platform, the coin, the special-zone choice and the row variant. Because of that,
        // these choices are not independent. For example, outside special zones a roll of 20 with
        // a red chance of 30 yields both a red platform and a coin.
        int randomIteracion = aleatorio.Next(0, 101);

        // Actualización de la nueva zona.
        if ( this.filasConstruidas >= this.maxFilasZonaActual )
        {
            // This test sees the tier left by the previous call, because actualizarDificultad runs
            // later in this method. It also depends on the enum member names beginning with FACIL.
            if ((this.dificultadActual.ToString()).StartsWith("FACIL"))
            {
                this.zonaActual = TipoZona.NORMAL_AZULES_LARGAS;
                // Easy tiers keep repeating long-blue zones. Next excludes its upper bound, so the
                // quota is 4 or 5 rows.
                this.maxFilasZonaActual = aleatorio.Next(4, 6 );
            }
            else
            {
                // Outside the easy tiers, zones alternate: a plain blue zone is followed by a
                // special one, and any other zone is followed by a plain blue zone. That includes
                // the long-blue zone left over from the easy tiers. darZonaEspecial sets the new
                // quota itself and reuses this call's roll.
                if (this.zonaActual == TipoZona.NORMAL_AZULES )
                    this.zonaActual = darZonaEspecial(randomIteracion);
                else
                {
                    this.zonaActual = TipoZona.NORMAL_AZULES;
                    // Next(6, 8) gives 6 or 7. After the switch the counter returns to 0 and the
                    // row built below makes it 1, so a quota of 6 builds exactly six rows before
                    // the next switch.
                    this.maxFilasZonaActual = aleatorio.Next(6, 8 );
                }
            }
            // Se reinica a 0 el contador de filas de actitual (zona
            this.filasConstruidas = 0;
        }

        // Generración de las características de la fila actual EXTRAS.
        bool tienePlatRoja = this.hayPlatRoja( randomIteracion );
        // hayPlatRoja, just above, runs after the zone update, so it already sees a new special
        // zone and returns false there. It also moves the red threshold on every call. A coin
        // means the roll was at most 30, so in plain blue zones a coin row always falls in the
        // roll-up-to-40 band.
        bool tieneMoneda = this.hayMoneda( randomIteracion );
        bool tieneAgujeroGusano = false;

        // Revisa PETICIÓN a construir con agujero gusano para la sgte fila.
        if ( this.construirAgujeroGusano == true )
        {
            // Consume the pending request so that it marks exactly this row.
            tieneAgujeroGusano = true;
            this.construirAgujeroGusano = false; // Actualiza la peticion, es decir ya se construyó.
        }

        // Actualnizar la dificultad.
        this.dificultadAnterior = this.dificultadActual;
        // Runs after the zone choice but before the row choice, so a tier change shapes this row
        // at once but affects the zone only at a later switch. It reads filaAnterior's Z, which
        // was set at the top of this call.
        this.actualizarDificultad();    // Actualiza la this.dificultadActual;

        // Each easy sub-tier maps to its own long type: X5 for FACIL_1 down to X2 for FACIL_4 or
        // any later tier. All of them carry 5 platforms and no breakable one, and they use the
        // constructor without speed, so velocidad is -1.
        if ( this.zonaActual == TipoZona.NORMAL_AZULES_LARGAS )
        {
            if (this.dificultadActual == Dificultad.FACIL_1)
            {
                this.filaActual = new Fila(Fila.TipoFila.AZUL_LARGA_X5, 5, tienePlatRoja, tieneMoneda, false, tieneAgujeroGusano, 80);
                this.agregarFila(5);
            }
            else if (this.dificultadActual == Dificultad.FACIL_2)
            {
                this.filaActual = new Fila(Fila.TipoFila.AZUL_LARGA_X4, 5, tienePlatRoja, tieneMoneda, false, tieneAgujeroGusano, 80);
                this.agregarFila(5);
            }
            else if (this.dificultadActual == Dificultad.FACIL_3)
            {
                this.filaActual = new Fila(Fila.TipoFila.AZUL_LARGA_X3, 5, tienePlatRoja, tieneMoneda, false, tieneAgujeroGusano, 80);
                this.agregarFila(5);
            }
            else
            {
                this.filaActual = new Fila(Fila.TipoFila.AZUL_LARGA_X2, 5, tienePlatRoja, tieneMoneda, false, tieneAgujeroGusano, 80);
                this.agregarFila(5);
            }
        }
        else if (this.zonaActual == TipoZona.NORMAL_AZULES)
        {
            if (this.dificultadActual == Dificultad.MEDIO)
            {
                // MEDIO bands: a roll of 0 to 40 gives 5 platforms, 41 to 70 gives 5 with
                // tieneQuebradiza true, and 71 to 100 gives 4. For example, a roll of 55 builds
                // five with a breakable one. While the red threshold stays at or below 40, any red
                // row lands in the first band.
                if (randomIteracion <= 40)
                {
                    this.filaActual = new Fila(Fila.TipoFila.AZUL, 5, tienePlatRoja, tieneMoneda, false,  tieneAgujeroGusano, 80);
                    this.agregarFila(5);
                }
                else if (randomIteracion > 40 && randomIteracion <= 70)
                {
                    this.filaActual = new Fila(Fila.TipoFila.AZUL, 5, tienePlatRoja, tieneMoneda, true, tieneAgujeroGusano, 80);
                    this.agregarFila(5);
                }
                else
                {
                    this.filaActual = new Fila(Fila.TipoFila.AZUL, 4, tienePlatRoja, tieneMoneda, false, tieneAgujeroGusano, 80);
                    this.agregarFila(4);
                }
            }
            else if (this.dificultadActual == Dificultad.DIFICIL)
            {
                // DIFICIL keeps the same three bands with one platform fewer in each: 4, then 4
                // with a breakable one, then 3.
                if (randomIteracion <= 40)
                {
                    this.filaActual = new Fila(Fila.TipoFila.AZUL, 4, tienePlatRoja, tieneMoneda, false, tieneAgujeroGusano, 80);
                    this.agregarFila(4);
                }
                else if (randomIteracion > 40 && randomIteracion <= 70)
                {
                    this.filaActual = new Fila(Fila.TipoFila.AZUL, 4, tienePlatRoja, tieneMoneda, true, tieneAgujeroGusano, 80);
                    this.agregarFila(4);
                }
                else
                {
                    this.filaActual = new Fila(Fila.TipoFila.AZUL, 3, tienePlatRoja, tieneMoneda, false, tieneAgujeroGusano, 80);
                    this.agregarFila(3);
                }
            }
            else if (this.dificultadActual == Dificultad.MUY_DIFICIL)
            {
                if (randomIteracion <= 40)
                {
                    this.filaActual = new Fila(Fila.TipoFila.AZUL, 3, tienePlatRoja, tieneMoneda, false, tieneAgujeroGusano, 80);
                    this.agregarFila(3);
                }
                else if (randomIteracion > 40 && randomIteracion <= 70)
                {
                    this.filaActual = new Fila(Fila.TipoFila.AZUL, 3, tienePlatRoja, tieneMoneda, true, tieneAgujeroGusano, 80);
                    this.agregarFila(3);
                }
                else
                {
                    this.filaActual = new Fila(Fila.TipoFila.AZUL, 2, tienePlatRoja, tieneMoneda, false, tieneAgujeroGusano, 80);
                    this.agregarFila(2);
                }
            }
            else if (this.dificultadActual == Dificultad.LOCURA)
            {
                // LOCURA takes the bands down to 2, 2 with a breakable one, and a single platform
                // for rolls above 70.
                if (randomIteracion <= 40)
                {
                    this.filaActual = new Fila(Fila.TipoFila.AZUL, 2, tienePlatRoja, tieneMoneda, false, tieneAgujeroGusano, 80);
                    this.agregarFila(2);
                }
                else if (randomIteracion > 40 && randomIteracion <= 70)
                {
                    this.filaActual = new Fila(Fila.TipoFila.AZUL, 2, tienePlatRoja, tieneMoneda, true, tieneAgujeroGusano, 80);
                    this.agregarFila(2);
                }
                else
                {
                    this.filaActual = new Fila(Fila.TipoFila.AZUL, 1, tienePlatRoja, tieneMoneda, false, tieneAgujeroGusano, 80);
                    this.agregarFila(1);
                }
            }
            else
            {
                // Any tier not listed above, such as IMPOSIBLE, always builds a single AZUL
                // platform, whatever the roll.
                this.filaActual = new Fila(Fila.TipoFila.AZUL, 1, tienePlatRoja, tieneMoneda, false, tieneAgujeroGusano, 80);
                this.agregarFila(1);
            }
        }
        else if (this.zonaActual == TipoZona.ESPECIAL_VERDES)
        {
            // Green rows always get a coin whatever the roll, and never red, because hayPlatRoja
            // returns false in ESPECIAL zones. MEDIO always builds 4 platforms. From DIFICIL on, a
            // roll up to 60 keeps the larger count and a higher roll drops one platform.
            if (this.dificultadActual == Dificultad.MEDIO)
            {
                this.filaActual = new Fila(Fila.TipoFila.VERDE, 4, tienePlatRoja, true, false, tieneAgujeroGusano, 80);
                this.agregarFila(4);
            }
            else if (this.dificultadActual == Dificultad.DIFICIL)
            {
                if (randomIteracion <= 60)
                {
                    this.filaActual = new Fila(Fila.TipoFila.VERDE, 4, tienePlatRoja, true, false, tieneAgujeroGusano, 80);
                    this.agregarFila(4);
                }
                else
                {
                    this.filaActual = new Fila(Fila.TipoFila.VERDE, 3, tienePlatRoja, true, false, tieneAgujeroGusano, 80);
                    this.agregarFila(3);
                }
            }
            else if (this.dificultadActual == Dificultad.MUY_DIFICIL)
            {
                if (randomIteracion <= 60)
                {
                    this.filaActual = new Fila(Fila.TipoFila.VERDE, 3 , tienePlatRoja, true, false, tieneAgujeroGusano, 80);
                    this.agregarFila(3);
                }
                else
                {
                    this.filaActual = new Fila(Fila.TipoFila.VERDE, 2, tienePlatRoja, true, false, tieneAgujeroGusano, 80);
                    this.agregarFila(2);
                }
            }
            else if (this.dificultadActual == Dificultad.LOCURA)
            {
                if (randomIteracion <= 60)
                {
                    this.filaActual = new Fila(Fila.TipoFila.VERDE, 2, tienePlatRoja, true, false, tieneAgujeroGusano, 80);
                    this.agregarFila(2);
                }
                else
                {
                    this.filaActual = new Fila(Fila.TipoFila.VERDE, 1, tienePlatRoja, true, false, tieneAgujeroGusano, 80);
                    this.agregarFila(1);
                }
            }
            else
            {
                // Tiers without their own branch, IMPOSIBLE among them, build a single green
                // platform.
                this.filaActual = new Fila(Fila.TipoFila.VERDE, 1, tienePlatRoja, true, false, tieneAgujeroGusano,80);
                this.agregarFila(1);
            }
        }
        else if (this.zonaActual == TipoZona.ESPECIAL_AZULES_HORIZONTALES)
        {
            // Horizontal zones mix AZUL_HORIZONTAL rows, built with the speed-taking constructor
            // and a plataformaMV speed, with plain AZUL rows built without one. At MEDIO a roll up
            // to 50 gives the 3-platform AZUL_HORIZONTAL row, and any other roll gives a
            // 5-platform AZUL row.
            if (this.dificultadActual == Dificultad.MEDIO)
            {
                if (randomIteracion <= 50)
                {
                    this.filaActual = new Fila(Fila.TipoFila.AZUL_HORIZONTAL, 3, tienePlatRoja, tieneMoneda, false, tieneAgujeroGusano, plataformaMV.LENTO, 80);
                    this.agregarFila(3);
                }
                else
                {
                    this.filaActual = new Fila(Fila.TipoFila.AZUL, 5, tienePlatRoja, tieneMoneda, false, tieneAgujeroGusano, 80);
                    this.agregarFila(5);
                }
            }
            else if (this.dificultadActual == Dificultad.DIFICIL)
            {
                // The AZUL_HORIZONTAL share grows with the tier: rolls up to 60 at DIFICIL and up
                // to 70 at MUY_DIFICIL and LOCURA. Meanwhile the speed argument moves from
                // plataformaMV.LENTO through MEDIO to RAPIDO.
                if (randomIteracion <= 60)
                {
                    this.filaActual = new Fila(Fila.TipoFila.AZUL_HORIZONTAL, 3, tienePlatRoja, tieneMoneda, false, tieneAgujeroGusano, plataformaMV.MEDIO, 80);
                    this.agregarFila(3);
                }
                else
                {
                    this.filaActual = new Fila(Fila.TipoFila.AZUL, 4, tienePlatRoja, tieneMoneda, false, tieneAgujeroGusano, 80);
                    this.agregarFila(4);
                }
            }
            else if (this.dificultadActual == Dificultad.MUY_DIFICIL)
            {
                if (randomIteracion <= 70)
                {
                    this.filaActual = new Fila(Fila.TipoFila.AZUL_HORIZONTAL, 2, tienePlatRoja, tieneMoneda, false, tieneAgujeroGusano, plataformaMV.MEDIO, 80);
                    this.agregarFila(2);
                }
                else
                {
                    this.filaActual = new Fila(Fila.TipoFila.AZUL, 3, tienePlatRoja, tieneMoneda, false, tieneAgujeroGusano, 80);
                    this.agregarFila(3);
                }
            }
            else if (this.dificultadActual == Dificultad.LOCURA)
            {
                if (randomIteracion <= 70)
                {
                    this.filaActual = new Fila(Fila.TipoFila.AZUL_HORIZONTAL, 2, tienePlatRoja, tieneMoneda, false, tieneAgujeroGusano, plataformaMV.RAPIDO, 80);
                    this.agregarFila(2);
                }
                else
                {
                    this.filaActual = new Fila(Fila.TipoFila.AZUL, 2, tienePlatRoja, tieneMoneda, false, tieneAgujeroGusano, 80);
                    this.agregarFila(2);
                }
            }
            else
            {
                // Tiers not listed, such as IMPOSIBLE, split at 50 between one-platform
                // AZUL_HORIZONTAL and one-platform AZUL rows.
                if (randomIteracion <= 50)
                {
                    this.filaActual = new Fila(Fila.TipoFila.AZUL_HORIZONTAL, 1, tienePlatRoja, tieneMoneda, false, tieneAgujeroGusano, plataformaMV.RAPIDO, 80);
                    this.agregarFila(1);
                }
                else
                {
                    this.filaActual = new Fila(Fila.TipoFila.AZUL, 1, tienePlatRoja, tieneMoneda, false, tieneAgujeroGusano, 80);
                    this.agregarFila(1);
                }
            }
        }
        else if (this.zonaActual == TipoZona.ESPECIAL_AZULES_VERTICALES)
        {
            // Vertical zones follow the horizontal pattern with their own thresholds of 50, 55, 60
            // and 70, and their own platform counts.
            if (this.dificultadActual == Dificultad.MEDIO)
            {
                if (randomIteracion <= 50)
                {
                    this.filaActual = new Fila(Fila.TipoFila.AZUL_VERTICAL, 4, tienePlatRoja, tieneMoneda, false, tieneAgujeroGusano, plataformaMV.LENTO, 80);
                    this.agregarFila(4);
                }
                else
                {
                    this.filaActual = new Fila(Fila.TipoFila.AZUL, 5, tienePlatRoja, tieneMoneda, false, tieneAgujeroGusano, 80);
                    this.agregarFila(5);
                }
            }
            else if (this.dificultadActual == Dificultad.DIFICIL)
            {
                if (randomIteracion <= 55)
                {
                    this.filaActual = new Fila(Fila.TipoFila.AZUL_VERTICAL, 3, tienePlatRoja, tieneMoneda, false, tieneAgujeroGusano, plataformaMV.LENTO, 80);
                    this.agregarFila(3);
                }
                else
                {
                    this.filaActual = new Fila(Fila.TipoFila.AZUL, 4, tienePlatRoja, tieneMoneda, false, tieneAgujeroGusano, 80);
                    this.agregarFila(4);
                }
            }
            else if (this.dificultadActual == Dificultad.MUY_DIFICIL)
            {
                if (randomIteracion <= 60)
                {
                    this.filaActual = new Fila(Fila.TipoFila.AZUL_VERTICAL, 3, tienePlatRoja, tieneMoneda, false, tieneAgujeroGusano, plataformaMV.MEDIO, 80);
                    this.agregarFila(3);
                }
                else
                {
                    this.filaActual = new Fila(Fila.TipoFila.AZUL, 3, tienePlatRoja, tieneMoneda, false, tieneAgujeroGusano, 80);
                    this.agregarFila(3);
                }
            }
            else if (this.dificultadActual == Dificultad.LOCURA)
            {
                if (randomIteracion <= 70)
                {
                    this.filaActual = new Fila(Fila.TipoFila.AZUL_VERTICAL, 3, tienePlatRoja, tieneMoneda, false, tieneAgujeroGusano, plataformaMV.RAPIDO, 80);
                    this.agregarFila(3);
                }
                else
                {
                    this.filaActual = new Fila(Fila.TipoFila.AZUL, 2, tienePlatRoja, tieneMoneda, false, tieneAgujeroGusano, 80);
                    this.agregarFila(2);
                }
            }
            else
            {
                // Past the listed tiers, every roll gives a single AZUL_VERTICAL platform at
                // RAPIDO speed.
                this.filaActual = new Fila(Fila.TipoFila.AZUL_VERTICAL, 1, tienePlatRoja, tieneMoneda, false, tieneAgujeroGusano, plataformaMV.RAPIDO, 80);
                this.agregarFila(1);
            }
        }
        else if (this.zonaActual == TipoZona.ESPECIAL_AZULES_GIRATORIAS)
        {
            // Rotating rows always carry a coin and use the constructor without speed, so their
            // velocidad stays -1. From DIFICIL on, a roll above 70 drops one platform.
            if (this.dificultadActual == Dificultad.MEDIO)
            {
                this.filaActual = new Fila(Fila.TipoFila.AZUL_LARGA_GIRATORIA, 4, tienePlatRoja, true, false, tieneAgujeroGusano , 80);
                this.agregarFila(4);
            }
            else if (this.dificultadActual == Dificultad.DIFICIL)
            {
                if (randomIteracion <= 70)
                {
                    this.filaActual = new Fila(Fila.TipoFila.AZUL_LARGA_GIRATORIA, 4, tienePlatRoja, true, false, tieneAgujeroGusano, 80);
                    this.agregarFila(4);
                }
                else
                {
                    this.filaActual = new Fila(Fila.TipoFila.AZUL_LARGA_GIRATORIA, 3, tienePlatRoja, true, false, tieneAgujeroGusano, 80);
                    this.agregarFila(3);
                }
            }
            else if (this.dificultadActual == Dificultad.MUY_DIFICIL)
            {
                if (randomIteracion <= 70)
                {
                    this.filaActual = new Fila(Fila.TipoFila.AZUL_LARGA_GIRATORIA, 3, tienePlatRoja, true, false, tieneAgujeroGusano, 80);
                    this.agregarFila(3);
                }
                else
                {
                    this.filaActual = new Fila(Fila.TipoFila.AZUL_LARGA_GIRATORIA, 2, tienePlatRoja, true, false, tieneAgujeroGusano, 80);
                    this.agregarFila(2);
                }
            }
            else if (this.dificultadActual == Dificultad.LOCURA)
            {
                if (randomIteracion <= 70)
                {
                    this.filaActual = new Fila(Fila.TipoFila.AZUL_LARGA_GIRATORIA, 2, tienePlatRoja, true, false, tieneAgujeroGusano, 80);
                    this.agregarFila(2);
                }
                else
                {
                    this.filaActual = new Fila(Fila.TipoFila.AZUL_LARGA_GIRATORIA, 1, tienePlatRoja, true, false, tieneAgujeroGusano, 80);
                    this.agregarFila(1);
                }
            }
            else
            {
                // Tiers not listed build one rotating platform regardless of the roll.
                this.filaActual = new Fila(Fila.TipoFila.AZUL_LARGA_GIRATORIA, 1, tienePlatRoja, true, false, tieneAgujeroGusano, 80);
                this.agregarFila(1);
            }
        }



        // Must follow the row choice, because the Z step depends on the new row's type. The
        // increment after it counts this row toward the quota checked at the start of the next
        // call.
        this.calcularPosicionFilaActual();
        this.filasConstruidas++;

    }//------------------------------------------------|Método NUEVA FILA - (Fin) |----------------------------------------------

    /// <summary>
    /// Picks the special zone that follows a plain blue zone and, as a side effect, sets
    /// maxFilasZonaActual for it. pProb is the roll pasarFila already used for red and coin. For
    /// example, at MUY_DIFICIL a coin row, with a roll of at most 30, always leads into a rotating
    /// zone.
    /// </summary>
    public TipoZona darZonaEspecial(int pProb)
    {
        TipoZona retorno;

        switch (this.dificultadActual)
        {
            // MEDIO always picks a vertical zone lasting 1 or 2 rows.
            case Dificultad.MEDIO:
                retorno = TipoZona.ESPECIAL_AZULES_VERTICALES;
                this.maxFilasZonaActual = aleatorio.Next( 1 , 3 );
                break;
            case Dificultad.DIFICIL:
                // DIFICIL: rolls from 0 to 80 give a horizontal zone of 6 to 8 rows, and rolls
                // from 81 to 100 give a vertical zone of 1 or 2.
                if (pProb <= 80)
                {
                    retorno = TipoZona.ESPECIAL_AZULES_HORIZONTALES;
                    this.maxFilasZonaActual = aleatorio.Next(6, 9);
                }
                else
                {
                    retorno = TipoZona.ESPECIAL_AZULES_VERTICALES;
                    this.maxFilasZonaActual = aleatorio.Next(1, 3);
                }
                break;
            case Dificultad.MUY_DIFICIL:
                // MUY_DIFICIL: rolls up to 70 give a rotating zone of 5 to 8 rows, rolls from 71
                // to 90 a horizontal one of 6 to 8, and higher rolls a vertical one of 1 or 2.
                if (pProb <= 70)
                {
                    retorno = TipoZona.ESPECIAL_AZULES_GIRATORIAS;
                    this.maxFilasZonaActual = aleatorio.Next(5, 9);
                }
                else if (pProb > 70 && pProb <= 90)
                {
                    retorno = TipoZona.ESPECIAL_AZULES_HORIZONTALES;
                    this.maxFilasZonaActual = aleatorio.Next(6, 9);
                }
                else
                {
                    retorno = TipoZona.ESPECIAL_AZULES_VERTICALES;
                    this.maxFilasZonaActual = aleatorio.Next(1, 3); //No genera 3.
                }
                break;
                

            // IMPOSIBLE and LOCURA use the same table. Rolls up to 80 give rotating zones, short
            // ones of 2 or 3 rows up to 60 and long ones of 5 to 8 rows from 61 to 80. Rolls from
            // 81 to 90 give a horizontal zone and higher rolls a vertical one.
            case Dificultad.IMPOSIBLE:
                if (pProb <= 60)
                {
                    retorno = TipoZona.ESPECIAL_AZULES_GIRATORIAS;
                    this.maxFilasZonaActual = aleatorio.Next( 2 , 4 );
                }
                else if (pProb > 60 && pProb <= 80)
                {
                    retorno = TipoZona.ESPECIAL_AZULES_GIRATORIAS;
                    this.maxFilasZonaActual = aleatorio.Next( 5 , 9 );
                }
                else if (pProb > 80 && pProb <= 90)
                {
                    retorno = TipoZona.ESPECIAL_AZULES_HORIZONTALES;
                    this.maxFilasZonaActual = aleatorio.Next(6, 9);
                }
                else
                {
                    retorno = TipoZona.ESPECIAL_AZULES_VERTICALES;
                    this.maxFilasZonaActual = aleatorio.Next(1, 3); //No genera 3.
                }
                break;
            case Dificultad.LOCURA:
                if (pProb <= 60)
                {
                    retorno = TipoZona.ESPECIAL_AZULES_GIRATORIAS;
                    this.maxFilasZonaActual = aleatorio.Next(2, 4);
                }
                else if (pProb > 60 && pProb <= 80)
                {
                    retorno = TipoZona.ESPECIAL_AZULES_GIRATORIAS;
                    this.maxFilasZonaActual = aleatorio.Next(5, 9);
                }
                else if (pProb > 80 && pProb <= 90)
                {
                    retorno = TipoZona.ESPECIAL_AZULES_HORIZONTALES;
                    this.maxFilasZonaActual = aleatorio.Next(6, 9);
                }
                else
                {
                    retorno = TipoZona.ESPECIAL_AZULES_VERTICALES;
                    this.maxFilasZonaActual = aleatorio.Next(1, 3); //No genera 3.
                }
                break;
            // Only the easy tiers reach this branch, and pasarFila never calls this method while
            // in them. Here the result is a horizontal zone of 1 or 2 rows.
            default:
                retorno = TipoZona.ESPECIAL_AZULES_HORIZONTALES;
                this.maxFilasZonaActual = aleatorio.Next(1, 3); //No genera 3.
                break;
               
        }
        return retorno;
    }

    /// <summary>
    /// True while the Cola reports a nonzero size, so callers can test it before eliminarFila.
    /// </summary>
    public bool hayFilas()
    {
        bool retorno = false;
        if (this.plataformasPorFila.size() != 0)
            retorno = true;

        return retorno;
    }


    /// <summary>
    /// Red appears only when the roll is at or below the threshold and the zone name does not start
    /// with ESPECIAL. A hit resets the threshold, and every miss raises it by aumentoPorFila,
    /// including each special-zone row. With an initial value of 20 and three misses the threshold
    /// reaches 23, so a roll of 22 gives red and drops it back to 20.
    /// </summary>
    public bool hayPlatRoja( int pProb)
    {
        bool retorno = false;
        if ( pProb <= this.probabilidadPlatRoja && !(this.zonaActual.ToString()).StartsWith("ESPECIAL") )
        {
            this.probabilidadPlatRoja = this.probabilidadPlatRojaInicial;
            retorno = true;
        }
        else
        {
            this.probabilidadPlatRoja += this.aumentoPorFila;
        }

        return retorno;
    }

    /// <summary>
    /// Keeps no state: a roll from 0 to 30 gives a coin in any zone. Green and rotating rows ignore
    /// this result and force a coin.
    /// </summary>
    public bool hayMoneda( int pProb )
    {
        bool retorno = false;

        if (pProb <= PROBABILIDAD_MONEDA)
            retorno = true;

        return retorno;
    }

    /// <summary>
    /// Maps the previous row's Z, truncated toward zero by the int cast, to a tier. Z at or below
    /// FACIL, negatives included, splits into four easy sub-tiers. For example, Z 1203.7 becomes
    /// 1203 and gives FACIL_3. Above LOCURA no branch matches and the tier stays as it was.
    /// filaAnterior must already be set, which pasarFila does before calling this.
    /// </summary>
    public void actualizarDificultad()
    {
        int alturaFilaAnterior = (int)this.filaAnterior.darPosicionZ();

        if ( alturaFilaAnterior <= FACIL) 
        {
            // These are recomputed on each call from FACIL, so they follow any change to that
            // public field. Integer division keeps them whole, so 2000 gives 500, 1000 and 1500.
            int facilCuarto = FACIL / 4;
            int facilMitad = FACIL / 2;
            int facilTresCuartos = ( FACIL * 3 ) / 4;
            // Subdivisiones del Nivel Fácil
            if (alturaFilaAnterior <= facilCuarto)
                this.dificultadActual = Dificultad.FACIL_1;
            else if (alturaFilaAnterior > facilCuarto && alturaFilaAnterior <= facilMitad)
                this.dificultadActual = Dificultad.FACIL_2;
            else if (alturaFilaAnterior > facilMitad && alturaFilaAnterior <= facilTresCuartos)
                this.dificultadActual = Dificultad.FACIL_3;
            else
                this.dificultadActual = Dificultad.FACIL_4;
        }
        else if (alturaFilaAnterior > FACIL && alturaFilaAnterior <= MEDIO)
            this.dificultadActual = Dificultad.MEDIO;
        else if (alturaFilaAnterior > MEDIO && alturaFilaAnterior <= DIFICIL)
            this.dificultadActual = Dificultad.DIFICIL;
        else if (alturaFilaAnterior > DIFICIL && alturaFilaAnterior <= MUY_DIFICIL)
            this.dificultadActual = Dificultad.MUY_DIFICIL;
        else if (alturaFilaAnterior > MUY_DIFICIL && alturaFilaAnterior <= LOCURA)
            this.dificultadActual = Dificultad.LOCURA;
    }

    /// <summary>
    /// Starts from the previous row's position and adds a Z step chosen by the pair of previous and
    /// current types; X never changes. For example, an X5 row after the start row at Z -1.94144
    /// lands at 103.44144. Pairs without a listed step leave the new row at exactly the previous
    /// row's position.
    /// </summary>
    public void calcularPosicionFilaActual()
    {
        float posX = this.filaAnterior.darPosicionX();
        float posY = this.filaAnterior.darPosicionY();
        float posZ = this.filaAnterior.darPosicionZ();

        // Fila con tipo AZUL_LARGA X5
        if (this.filaAnterior.darTipo() == Fila.TipoFila.AZUL_LARGA_X5)
        {
            // Long types have steps only to the same type, to the next shorter one, or from X2 to
            // plain AZUL. For instance, an X4 row after an X5 row advances 98.28288.
            if ( this.filaActual.darTipo() == Fila.TipoFila.AZUL_LARGA_X5)
            {
                posZ += 105.38288f;
            }            
            else if (this.filaActual.darTipo() == Fila.TipoFila.AZUL_LARGA_X4)
            {
                posZ += 98.28288f;
            }
        }
        // Fila con tipo AZUL_LARGA X4
        else if (this.filaAnterior.darTipo() == Fila.TipoFila.AZUL_LARGA_X4)
        {
            if (this.filaActual.darTipo() == Fila.TipoFila.AZUL_LARGA_X4)
            {
                posZ += 91.18288f;
            }
            else if (this.filaActual.darTipo() == Fila.TipoFila.AZUL_LARGA_X3)
            {
                posZ += 86.46576f;
            }
        }
        // Fila con tipo AZUL_LARGA X3
        else if (this.filaAnterior.darTipo() == Fila.TipoFila.AZUL_LARGA_X3)
        {
            if (this.filaActual.darTipo() == Fila.TipoFila.AZUL_LARGA_X3)
            {
                posZ += 79.36576f;
            }
            else if (this.filaActual.darTipo() == Fila.TipoFila.AZUL_LARGA_X2)
            {
                posZ += 84.76576f;
            }
        }
        // Fila con tipo AZUL_LARGA X2
        else if (this.filaAnterior.darTipo() == Fila.TipoFila.AZUL_LARGA_X2)
        {
            if (this.filaActual.darTipo() == Fila.TipoFila.AZUL_LARGA_X2)
            {
                posZ += 85.16576f;
            }
            else if (this.filaActual.darTipo() == Fila.TipoFila.AZUL)
            {
                posZ += 60.72432f;
            }
        }
        // Fila con tipo AZUL ESPECIAL
        else if (this.filaAnterior.darTipo() == Fila.TipoFila.AZUL)
        {
            // From a plain AZUL row, the blue, horizontal and vertical types share one step, while
            // rotating and green rows each get their own.
            if ( (this.filaActual.darTipo() == Fila.TipoFila.AZUL) || (this.filaActual.darTipo() == Fila.TipoFila.AZUL_HORIZONTAL) || (this.filaActual.darTipo() == Fila.TipoFila.AZUL_VERTICAL) )
            {
                posZ += 39.43288f;
            }
            else if (this.filaActual.darTipo() == Fila.TipoFila.AZUL_LARGA_GIRATORIA)
                posZ += 69.68288f;
            else if (this.filaActual.darTipo() == Fila.TipoFila.VERDE)
                posZ += 38.00f;
        }
        else if (this.filaAnterior.darTipo() == Fila.TipoFila.AZUL_HORIZONTAL || this.filaAnterior.darTipo() == Fila.TipoFila.AZUL_VERTICAL )
        {
            if (this.filaActual.darTipo() == Fila.TipoFila.AZUL_HORIZONTAL || this.filaActual.darTipo() == Fila.TipoFila.AZUL_VERTICAL || this.filaActual.darTipo() == Fila.TipoFila.AZUL)
            {
                posZ += 39.43288f;
            }
        }
        else if (this.filaAnterior.darTipo() == Fila.TipoFila.AZUL_LARGA_GIRATORIA)
        {
            // Rotating after rotating advances 99.93288. Rotating to AZUL uses the same 69.68288
            // step as AZUL to rotating.
            if (this.filaActual.darTipo() == Fila.TipoFila.AZUL_LARGA_GIRATORIA)
            {
                posZ += 99.93288f;
            }
            else if (this.filaActual.darTipo() == Fila.TipoFila.AZUL)
                posZ += 69.68288f;
        }
        else if (this.filaAnterior.darTipo() == Fila.TipoFila.VERDE)
        {
            // Leaving a green row is the only transition that also raises Y, by 22.56, so each
            // green-to-blue or green-to-green step climbs as well as advances.
            if (this.filaActual.darTipo() == Fila.TipoFila.AZUL || this.filaActual.darTipo() == Fila.TipoFila.VERDE)
            {
                posZ += 50.30f;
                posY += 22.56f;
            }
        }
        // Writes the result into the row pasarFila just built and leaves filaAnterior untouched.
        this.filaActual.cambiarPosicionX(posX);
        this.filaActual.cambiarPosicionY(posY);
        this.filaActual.cambiarPosicionZ(posZ);

    }

    /// <summary>
    /// Returns the row built by the last pasarFila call, already positioned by
    /// calcularPosicionFilaActual.
    /// </summary>
    public Fila darFilaActual()
    {
        return this.filaActual;
    }

    public int darFilasConstruidas()
    {
        return this.filasConstruidas;
    }

    public int darMaxFilasZonaActual()
    {
        return this.maxFilasZonaActual;
    }

    /// <summary>
    /// Enqueues a count of 0 without building a Fila or touching the zone counters.
    /// </summary>
    public void agregarFilaVacia()
    {
        this.plataformasPorFila.encolar(0);
    }

    /// <summary>
    /// pasarFila calls this once per row with the same count it gave the new Fila, keeping the Cola
    /// in step with the rows built.
    /// </summary>
    public void agregarFila(int pNumPlataformas)
    {
        this.plataformasPorFila.encolar(pNumPlataformas);
    }

    /// <summary>
    /// Returns whatever the Cola's desencolar yields; hayFilas tells whether any entry remains to
    /// take.
    /// </summary>
    public int eliminarFila()
    {
        return this.plataformasPorFila.desencolar();
    }

         /// <summary>
         /// Builds inspection text: the zone, progress as rows built over maxFilasZonaActual, and
         /// then the current row's own ToString.
         /// </summary>
         public string darInformacionFilaActual()
    {
        return "Zona actual: " + zonaActual +
               "\n Fila " + filasConstruidas + "/" + maxFilasZonaActual + " actual: \n" +
                filaActual.ToString();
    }

    #endregion

}
