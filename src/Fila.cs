using UnityEngine;

/// <summary>
/// A single row of platforms: its type, how many platforms it has, where it sits, and which extras
/// it carries. Every constructor except the empty one shuffles the platform slots at once, so the
/// extras already have fixed places when the row is created.
/// </summary>
public class Fila
{
    //	CONSTANTES
    
    // Tipos de filas que se poesn construir mediante el planificador de filas.
    public enum TipoFila : byte
    {
        AZUL_LARGA_X5,
        AZUL_LARGA_X4,
        AZUL_LARGA_X3,
        AZUL_LARGA_X2,
        AZUL_LARGA_GIRATORIA,
        AZUL,
        VERDE,
        AZUL_VERTICAL,
        AZUL_HORIZONTAL
    }

    // ATRIBUTOS

    private float posicionX; // 'posx'
    private float posicionY; // 'posy'
    private float posicionZ; // 'posz'
    private TipoFila tipo; // Dice el tipo de fila creada, se pasa por parámetro.
    private byte numPlataformas; // Número de plataformas que se van a construir.
    private bool tieneRoja; // Determina si la fila tiene o no, una plataforma roja(explosión).
    private bool tieneMoneda; // Determina si la fila tiene o no, una moneda.
    private bool tieneQuebradiza;
    private bool tieneAgujeroGusano;
    private int[] posiciones; // Arreglo que almacena los posibles números de plataformas para ubicar las plataformas naranjas y las normales; Ejemplo: Si hay 2 plataformas este arreglo tendrá 2 posiciones, una por plataforma, ambas posiciones tendran aleatoriamente un valor entre 0 y 1.
    private float anchoFila; // Ancho en el eje X
    private float velocidad;
    // One generator for all rows: generators made in the same instant can share a clock seed.
    private static readonly System.Random aleatorio = new System.Random();

    // CONSTRUCTORES

    public Fila()
    {
    }

    // Creación de filas para las plataformas NORMALES (Quieras o no en el eje X).
    public Fila(TipoFila pTipo, byte pNumPlataformas, bool pTieneRoja, bool pTieneMoneda, bool pTieneQuebradiza, bool pTieneAgujeroGusano, float pAnchoFila)
    {
        this.posicionX = 0;
        this.posicionY = 0;
        this.posicionZ = 0;
        this.tipo = pTipo;
        this.numPlataformas = pNumPlataformas;
        this.anchoFila = pAnchoFila;
        this.tieneRoja = pTieneRoja;
        this.tieneQuebradiza = pTieneQuebradiza;
        this.tieneMoneda = pTieneMoneda;
        this.tieneAgujeroGusano = pTieneAgujeroGusano;
        // A speed of -1 marks a row whose platforms do not move. Only the moving and rotating
        // constructors take a real speed.
        this.velocidad = -1;

        this.inicializarPosiciones();
    }

    // Creación de filas para las plataformas NORMALES (Con posiciones base)(X,Y,Z)).
    public Fila(TipoFila pTipo, byte pNumPlataformas, float pPosicionX, float pPosicionY, float pPosicionZ, bool pTieneRoja, bool pTieneMoneda, bool pTieneQuebradiza, bool pTieneAgujeroGusano, float pAnchoFila)
    {
        this.posicionX = pPosicionX;
        this.posicionY = pPosicionY;
        this.posicionZ = pPosicionZ;
        this.tipo = pTipo;
        this.numPlataformas = pNumPlataformas;
        this.tieneRoja = pTieneRoja;
        this.tieneQuebradiza = pTieneQuebradiza;
        this.tieneMoneda = pTieneMoneda;
        this.tieneAgujeroGusano = pTieneAgujeroGusano;
        this.anchoFila = pAnchoFila;
        this.velocidad = -1;

        this.inicializarPosiciones();
    }

    // Creación de filas para las plataformas Móviles y Gilatorias (quieras o no en el eje X).
    public Fila(TipoFila pTipo, byte pNumPlataformas, bool pTieneRoja, bool pTieneMoneda, bool pTieneQuebradiza, bool pTieneAgujeroGusano, float pVelocidad, float pAnchoFila)
    {
        this.posicionX = 0;
        this.posicionY = 0;
        this.posicionZ = 0;
        this.tipo = pTipo;
        this.numPlataformas = pNumPlataformas;
        this.tieneRoja = pTieneRoja;
        this.tieneQuebradiza = pTieneQuebradiza;
        this.tieneMoneda = pTieneMoneda;
        this.tieneAgujeroGusano = pTieneAgujeroGusano;
        this.velocidad = pVelocidad;
        this.anchoFila = pAnchoFila;

        this.inicializarPosiciones();
    }

    // Creación de filas para las plataformas Móviles y Gilatorias (Con posiciones base)(X,Y,Z)).
    public Fila(TipoFila pTipo, byte pNumPlataformas, float pPosicionX, float pPosicionY, float pPosicionZ, bool pTieneRoja, bool pTieneMoneda, bool pTieneAgujeroGusano, bool pTieneQuebradiza, float pVelocidad, float pAnchoFila)
    {
        this.posicionX = pPosicionX;
        this.posicionY = pPosicionY;
        this.posicionZ = pPosicionZ;
        this.tipo = pTipo;
        this.numPlataformas = pNumPlataformas;
        this.tieneRoja = pTieneRoja;
        this.tieneQuebradiza = pTieneQuebradiza;
        this.tieneMoneda = pTieneMoneda;
        this.tieneAgujeroGusano = pTieneAgujeroGusano;
        this.velocidad = pVelocidad;
        this.anchoFila = pAnchoFila;

        this.inicializarPosiciones();
    }

    // GETTERS

    public TipoFila darTipo()
    {
        return this.tipo;
    }

    public byte darNumPlataformas()
    {
        return this.numPlataformas;
    }

    public float darPosicionX()
    {
        return this.posicionX;
    }

    public float darPosicionY()
    {
        return this.posicionY;
    }

    public float darPosicionZ()
    {
        return this.posicionZ;
    }

    public float darAnchoFila()
    {
        return this.anchoFila;
    }

    public float darVelocidad()
    {
        return this.velocidad;
    }

    public bool darTieneQuebradiza()
    {
        return this.tieneQuebradiza;
    }

    public bool darTieneRoja()
    {
        return this.tieneRoja;
    }

    public bool darTieneMoneda()
    {
        return this.tieneMoneda;
    }

    public bool darTieneAgujeroGusano()
    {
        return this.tieneAgujeroGusano;
    }

    // SETTERS

    public void cambiarPosicionX(float pPosicionX)
    {
        this.posicionX = pPosicionX;
    }

    public void cambiarPosicionY(float pPosicionY)
    {
        this.posicionY = pPosicionY;
    }

    public void cambiarPosicionZ(float pPosicionZ)
    {
        this.posicionZ = pPosicionZ;
    }

    public int[] darPosiciones()
    {
        return this.posiciones;
    }

    /// <summary>
    /// Slot 0 always exists once a row has at least one platform. A Fila built with the empty
    /// constructor has no array, so this must not be called on one.
    /// </summary>
    public int darPosMoneda()
    {
        return this.posiciones[0];
    }

    /// <summary>
    /// Returns the platform index for the red platform, or -1 when the row has a single platform.
    /// Index 1 of the shuffled array exists only when there are at least two slots.
    /// </summary>
    public int darPosRoja()
    {
        int retorno = -1;
        if (this.numPlataformas > 1)
            retorno = this.posiciones[1];

        return retorno;
    }

    /// <summary>
    /// Returns the breakable platform's index, or -1 below three platforms, since it reads slot 2
    /// of the shuffled array.
    /// </summary>
    public int darPosQuebradiza()
    {
        int retorno = -1;
        if (this.numPlataformas > 2)
            retorno = this.posiciones[2];

        return retorno;
    }

    // MÉTODOS

    public void inicializarPosiciones()
    {
        // The size equals the platform count. With 0 platforms the array is empty, and
        // darPosMoneda would index past its end.
        this.posiciones = new int[this.numPlataformas]; // El tamaño del arreglo es el # de plataformas de la fila.

        for (int i = 0; i < this.posiciones.Length; i++)        //inicializa el arreglo de posiciones ordenadamente.
        {
            this.posiciones[i] = i;
        }

        // Each slot is swapped with a random slot anywhere in the array. The array stays a
        // permutation of 0..n-1, so the coin, red and breakable slots read from indices 0, 1 and 2
        // never share a platform. For example, with 3 platforms the result could be {2,0,1}: coin
        // on platform 2, red on 0, breakable on 1.
        for (int i = 0; i < this.posiciones.Length; i++)        // Intercambia aleatoriamente las posiciones del arreglo.
        {
            int posRandom = aleatorio.Next(0, this.posiciones.Length);
            int temporal = this.posiciones[i];
            this.posiciones[i] = this.posiciones[posRandom];
            this.posiciones[posRandom] = temporal;
        }
    }

    public override string ToString()
    {
        // Uses the getters for the extras, so a row with fewer platforms shows -1 for the red and
        // breakable slots.
        return "Tipo: " + this.tipo + "\n" +
                " # Plataformas: " + numPlataformas + "\n" +
                " Ubicación: (" + this.posicionX + "," + this.posicionY + "," + this.posicionZ + ")\n" +
                " Tiene roja: " + this.tieneRoja + "/" + this.darPosRoja() + "\n" +
                " Tiene quebradiza: " + this.tieneQuebradiza + "/" + this.darPosQuebradiza() + "\n" +
                " Tiene moneda: " + this.tieneMoneda + "/" + this.darPosMoneda();
    }
}
