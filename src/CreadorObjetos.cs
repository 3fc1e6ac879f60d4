/*
 * Pools platforms and coins, and instantiates one-off scene objects from Resources prefabs. At
 * Start, crearPlataformas and crearMonedas fill one Cola per platform type plus one for coins,
 * parking each instance at local zero under a fixed child of piscina: indices 0 to 3 for the
 * platform types in enum order, and 4 for coins. darPlataforma and darMoneda take instances out of
 * those queues, and devolverPlataforma and devolverMoneda park them again under the same children,
 * so pooled objects are reused rather than instantiated again. The remaining crear methods load,
 * place and return fresh instances, or move the scene-assigned wormhole object, without pooling.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CreadorObjetos : MonoBehaviour
{

    /*************************
     *      ENUMERACIONES
     * ***********************/

    public enum TipoEsfera : byte { BASIC, XTONE, SLIMAX, XHINY }; //el nombre como van los prefabs

    /// <summary>
    /// Each value selects both a queue and a holder under piscina (AZUL child 0, ROJA 1, VERDE 2,
    /// QUEBRADIZA 3), and crearPlataformas and devolverPlataforma must keep that same mapping.
    /// </summary>
    public enum TipoPlataforma : byte { AZUL, ROJA, VERDE, QUEBRADIZA };

    /*************************
     *      ATRIBUTOS
     * ***********************/

    public GameObject piscina;
    /// <summary>
    /// A single scene object that crearAgujeroGusano moves and switches on instead of
    /// instantiating, so every call reuses the same instance.
    /// </summary>
    public GameObject AgujeroGusano;
    /// <summary>
    /// crearObstaculoRetoAsteroides sets each obstacle's local z relative to this transform.
    /// </summary>
    public GameObject RetoAsteroides;   // GameObject contenedor de objetos del reto

    /// <summary>
    /// Idle platforms of each type wait in their own queue, filled by crearPlataformas and
    /// devolverPlataforma and drained by darPlataforma.
    /// </summary>
    private Cola<GameObject> piscinaPlataformasAzules;
    private Cola<GameObject> piscinaPlataformasRojas;
    private Cola<GameObject> piscinaPlataformasVerdes;
    private Cola<GameObject> piscinaPlataformasQuebradizas;
    /// <summary>
    /// Idle coins, filled by crearMonedas and devolverMoneda and drained by darMoneda.
    /// </summary>
    private Cola<GameObject> piscinaMonedas;

    void Start()
    {
        // The queues must exist before the crear calls below, which enqueue into them.
        piscinaPlataformasAzules = new Cola<GameObject>();
        piscinaPlataformasRojas = new Cola<GameObject>();
        piscinaPlataformasVerdes = new Cola<GameObject>();
        piscinaPlataformasQuebradizas = new Cola<GameObject>();

        // The pools start with 30 blue, 10 red, 30 green and 10 breakable platforms and 90 coins.
        // They grow only through further crearPlataformas or crearMonedas calls, because the dar
        // methods never instantiate.
        piscinaMonedas = new Cola<GameObject>();

        //crear plataformas
        crearPlataformas(TipoPlataforma.AZUL, 30);
        crearPlataformas(TipoPlataforma.ROJA, 10);
        crearPlataformas(TipoPlataforma.VERDE, 30);
        crearPlataformas(TipoPlataforma.QUEBRADIZA, 10);

        //crear monedas
        crearMonedas(90);
    }

    /*************************
     *  FUNCIONES Y METODOS
     * ***********************/

    /** FUNCIONES QUE CREAN INTANCIAS **/

    //crear cada tipo de plataforma
    public void crearPlataformas(TipoPlataforma pTipo, int pCantidad)
    {
        GameObject plataforma = null;
        Transform tPlat = null;

        // A pCantidad of zero or less creates nothing, whatever the type.
        switch (pTipo)
        {
            case TipoPlataforma.AZUL:
                // GetChild fails when piscina lacks the index, so the holder needs children 0
                // through 4.
                tPlat = this.piscina.transform.GetChild(0);
                for (int i = 0; i < pCantidad; i++)
                {
                    plataforma = Instantiate(Resources.Load("prefab.P.00", typeof(GameObject))) as GameObject;
                    plataforma.transform.SetParent(tPlat);
                    // SetParent keeps the world position, so zeroing localPosition is what stacks
                    // every parked instance at its holder's origin.
                    plataforma.transform.localPosition = Vector3.zero;
                    // iniciarColor runs only here, once per instance; devolverPlataforma does not
                    // call it again.
                    plataforma.GetComponent<plataformaContr>().iniciarColor();              //asignar los valores para cortar

                    piscinaPlataformasAzules.encolar(plataforma);
                }
                break;

            case TipoPlataforma.ROJA:
                tPlat = this.piscina.transform.GetChild(1);
                for (int i = 0; i < pCantidad; i++)
                {
                    plataforma = Instantiate(Resources.Load("prefab.P.01", typeof(GameObject))) as GameObject;
                    plataforma.transform.SetParent(tPlat);
                    plataforma.transform.localPosition = Vector3.zero;
                    plataforma.GetComponent<plataformaContr>().iniciarColor();              //asignar los valores para cortar

                    piscinaPlataformasRojas.encolar(plataforma);
                }
                break;

            case TipoPlataforma.VERDE:
                tPlat = this.piscina.transform.GetChild(2);
                for (int i = 0; i < pCantidad; i++)
                {
                    plataforma = Instantiate(Resources.Load("prefab.P.02", typeof(GameObject))) as GameObject;
                    plataforma.transform.SetParent(tPlat);
                    plataforma.transform.localPosition = Vector3.zero;
                    plataforma.GetComponent<plataformaContr>().iniciarColor();              //asignar los valores para cortar

                    piscinaPlataformasVerdes.encolar(plataforma);
                }
                break;
            case TipoPlataforma.QUEBRADIZA:
                tPlat = this.piscina.transform.GetChild(3);
                for (int i = 0; i < pCantidad; i++)
                {
                    plataforma = Instantiate(Resources.Load("prefab.P.03", typeof(GameObject))) as GameObject;
                    plataforma.transform.SetParent(tPlat);
                    plataforma.transform.localPosition = Vector3.zero;
                    // Only breakable platforms are rescaled, to 1.4 on every axis.
                    plataforma.GetComponent<Transform>().localScale = new Vector3(1.4f, 1.4f, 1.4f);
                    plataforma.GetComponent<plataformaContr>().iniciarColor();              //asignar los valores para cortar

                    piscinaPlataformasQuebradizas.encolar(plataforma);
                }
                break;
        }
    }

    //crear monedas
    public void crearMonedas(int pCantidad)
    {
        // Coins use child 4, after the four platform holders.
        Transform tCoin = this.piscina.transform.GetChild(4);
        for (int i = 0; i < pCantidad; i++)
        {
            var coin = Instantiate(Resources.Load("prefab.M", typeof(GameObject))) as GameObject;
            coin.transform.SetParent(tCoin);
            coin.transform.localPosition = Vector3.zero;
            coin.GetComponent<Transform>().localScale = new Vector3(0.3f, 0.3f, 0.3f);
            // Each coin is given a reference to this creator through asignarCreador.
            coin.GetComponent<monedaContr>().asignarCreador(this);

            piscinaMonedas.encolar(coin);
        }

    }

    //crear esferas
    public GameObject crearEsfera(TipoEsfera pTipo, Vector3 pPosicion)
    {
        GameObject esferaNew = null;

        // A TipoEsfera value outside the four cases leaves esferaNew null, so the position
        // assignment below throws.
        switch (pTipo)
        {
            case TipoEsfera.BASIC:
                esferaNew = Instantiate(Resources.Load("prefabs/xphere", typeof(GameObject))) as GameObject;
                break;
            case TipoEsfera.SLIMAX:
                esferaNew = Instantiate(Resources.Load("prefabs/slimax", typeof(GameObject))) as GameObject;
                break;
            case TipoEsfera.XHINY:
                esferaNew = Instantiate(Resources.Load("prefabs/xhiny", typeof(GameObject))) as GameObject;
                break;
            case TipoEsfera.XTONE:
                esferaNew = Instantiate(Resources.Load("prefabs/xtone", typeof(GameObject))) as GameObject;
                break;
        }

        esferaNew.GetComponent<Transform>().position = pPosicion;

        return esferaNew;
    }

    //crear zonas siguientes
    public GameObject crearZS(Vector3 pPosicion)
    {
        GameObject zs = Instantiate(Resources.Load("zonaSiguiente", typeof(GameObject))) as GameObject;

        zs.GetComponent<Transform>().position = pPosicion;

        return zs;
    }

    //crear zonas muertes
    public GameObject crearZM()
    {
        GameObject zm = Instantiate(Resources.Load("zonaMuerte", typeof(GameObject))) as GameObject;

        // Unlike crearZS, this takes no position and always places the zone at (1000, 1000, 1000).
        zm.GetComponent<Transform>().position = new Vector3(1000, 1000, 1000);

        return zm;
    }

    //crear agujero de gusano
    public void crearAgujeroGusano(Vector3 pPosicion)
    {
        AgujeroGusano.transform.position = pPosicion;
        // Activation comes after the move, so the object is enabled already at pPosicion.
        AgujeroGusano.SetActive(true);
    }

    //crear obstaculos asteroides
    public GameObject crearObstaculoRetoAsteroides(float pPosicion)
    {
        // Integer Random.Range excludes its maximum, so numGeometric is 1 to 8 and the path ends
        // in obstaculo_1 up to obstaculo_8.
        int numGeometric = UnityEngine.Random.Range(1, 9);
        GameObject geometric = Instantiate(Resources.Load("prefabs/retos/obstaculo_" + numGeometric, typeof(GameObject))) as GameObject;
        geometric.transform.SetParent(RetoAsteroides.transform);
        // Only z comes from the argument; x and y are zero relative to RetoAsteroides.
        geometric.GetComponent<Transform>().localPosition = new Vector3(0, 0, pPosicion);

        return geometric;
    }


    /** FUNCIONES QUE RETORNAN GAMEOBJECTS Y LOS DEVUELVEN A LA PISCINA **/

    //retornar plataformas
    public GameObject darPlataforma(TipoPlataforma pTipo)
    {
        GameObject platNew = null;
        // An unhandled enum value leaves platNew null, and the SetParent call below then throws.
        switch (pTipo)
        {
            case TipoPlataforma.AZUL:
                platNew = piscinaPlataformasAzules.desencolar();
                break;

            case TipoPlataforma.ROJA:
                platNew = piscinaPlataformasRojas.desencolar();
                break;
            case TipoPlataforma.VERDE:
                platNew = piscinaPlataformasVerdes.desencolar();
                break;
            case TipoPlataforma.QUEBRADIZA:
                platNew = piscinaPlataformasQuebradizas.desencolar();
                break;
        }
        // Detaching keeps the world position, so the platform sits at its holder's origin until
        // the caller moves it.
        platNew.transform.SetParent(null);
        return platNew;
    }

    //devolver plataforma
    public void devolverPlataforma(TipoPlataforma pTipo, GameObject pPlataforma)
    {
        Transform tPlat = null;

        // Nothing checks that pPlataforma really is of pTipo. A mismatch parks it in the other
        // type's holder and queue, and darPlataforma for that type will later hand it out.
        switch (pTipo)
        {
            case TipoPlataforma.AZUL:
                tPlat = this.piscina.transform.GetChild(0);
                pPlataforma.transform.SetParent(tPlat);
                // Zeroing the local position returns the platform to the same spot as a freshly
                // created one.
                pPlataforma.transform.localPosition = Vector3.zero;
                piscinaPlataformasAzules.encolar(pPlataforma);
                break;

            case TipoPlataforma.ROJA:
                tPlat = this.piscina.transform.GetChild(1);
                pPlataforma.transform.SetParent(tPlat);
                pPlataforma.transform.localPosition = Vector3.zero;
                piscinaPlataformasRojas.encolar(pPlataforma);
                break;
            case TipoPlataforma.VERDE:
                tPlat = this.piscina.transform.GetChild(2);
                pPlataforma.transform.SetParent(tPlat);
                pPlataforma.transform.localPosition = Vector3.zero;
                piscinaPlataformasVerdes.encolar(pPlataforma);
                break;
            case TipoPlataforma.QUEBRADIZA:
                tPlat = this.piscina.transform.GetChild(3);
                pPlataforma.transform.SetParent(tPlat);
                pPlataforma.transform.localPosition = Vector3.zero;
                piscinaPlataformasQuebradizas.encolar(pPlataforma);
                break;
        }
    }

    //retornar moneda
    public GameObject darMoneda()
    {
        // Unlike darPlataforma, the coin is not detached and stays under child 4 until the caller
        // reparents it.
        return piscinaMonedas.desencolar();
    }

    //devolver moneda
    public void devolverMoneda(GameObject pMoneda)
    {
        // Mirrors the parking step in crearMonedas, but does not rescale the coin or call
        // asignarCreador again.
        pMoneda.transform.SetParent(this.piscina.transform.GetChild(4));
        pMoneda.transform.localPosition = Vector3.zero;
        piscinaMonedas.encolar(pMoneda);
    }

    // CREAR GENERALES
    public GameObject crearPrefab3D(string pNombre, Vector3 pEscala, Vector3 pPosicion, Transform pPadre = null)
    {
        GameObject obj_clon = Instantiate(Resources.Load(pNombre, typeof(GameObject))) as GameObject;

        // The parent is assigned before scale and position, so both are then relative to pPadre;
        // with no parent they are world values.
        if (pPadre != null) obj_clon.GetComponent<Transform>().parent = pPadre;

        obj_clon.GetComponent<Transform>().localScale = pEscala;
        obj_clon.GetComponent<Transform>().localPosition = pPosicion;

        return obj_clon;
    }

    //crear esferas de presentacion
    public GameObject crearEsferaPresenta(Vector3 pPosicion, int tipo)
    {
        // tipo is appended to the resource name, so tipo 2 loads esferaPrefab2.
        var esferaPresenta = Instantiate(Resources.Load("esferaPrefab" + tipo, typeof(GameObject))) as GameObject;
        // Disabling sphereContr stops its Update and FixedUpdate, so this display sphere reads no
        // input and gets no velocity set; sphereTouchContr is switched off as well.
        esferaPresenta.GetComponent<sphereContr>().enabled = false;
        esferaPresenta.GetComponent<sphereTouchContr>().enabled = false;
        esferaPresenta.GetComponent<Transform>().position = pPosicion;

        return esferaPresenta;
    }

    //crear textos
    public GameObject crearTexto(Vector3 pPosicion, Vector3 pEscala, string pTexto,Font pFont, Material pFontMaterial, int pFontSize = 80)
    {
        var texto = Instantiate(Resources.Load("textPrefab", typeof(GameObject))) as GameObject;
        texto.GetComponent<TextMesh>().text = pTexto;
        // pFontSize defaults to 80 when the caller omits it.
        texto.GetComponent<TextMesh>().fontSize = pFontSize;
        texto.GetComponent<Transform>().localScale = pEscala;
        texto.GetComponent<Transform>().position = pPosicion;
        texto.GetComponent<TextMesh>().font = pFont;
        // TextMesh draws through the object's MeshRenderer, so pFontMaterial is the material its
        // glyphs render with.
        texto.GetComponent<MeshRenderer>().material = pFontMaterial;

        return texto;
    }

}
