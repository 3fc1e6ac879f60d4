/*
 * Builds the game's objects in code. Small helpers make named objects, optionally as children
 * placed at their parent's position, and add colliders, UI elements or particle systems; Text and
 * Image children start inactive. construir creates each manager's object in turn and fills the
 * references its components need, ending with Administrador once everything it points to exists.
 * registrarRecursos builds the template objects and assets that scripts load by path and registers
 * each with Resources.
 */
using UnityEngine;
using UnityEngine.PostProcessing;
using UnityEngine.UI;

/// <summary>
/// Builds the game's scene in code, as the engine loads it: each object with the components and
/// references set in the editor, and the resources that the scripts load, with no art.
/// </summary>
public static class Escena
{
    /// <summary>
    /// A child is placed at local position zero, so it sits where its parent is; the active flag is
    /// set after parenting.
    /// </summary>
    static GameObject objeto(string pNombre, GameObject pPadre = null, bool pActivo = true)
    {
        var g = new GameObject(pNombre);
        if (pPadre != null)
        {
            g.transform.SetParent(pPadre.transform);
            g.transform.localPosition = Vector3.zero;
        }
        g.SetActive(pActivo);
        return g;
    }

    /// <summary>
    /// The tag, when given, goes on the object carrying the collider, which may be a child; one
    /// object can carry both a solid and a trigger collider, told apart by isTrigger.
    /// </summary>
    static Collider collider(GameObject pObjeto, bool pTrigger, string pTag = null)
    {
        Collider c = pObjeto.AddComponent<Collider>();
        c.isTrigger = pTrigger;
        if (pTag != null) pObjeto.tag = pTag;
        return c;
    }

    static T hijoCon<T>(string pNombre, GameObject pPadre, bool pActivo = true) where T : Component, new()
    {
        return objeto(pNombre, pPadre, pActivo).AddComponent<T>();
    }

    /// <summary>
    /// Text and Image elements start inactive; those that must show with their parent are switched
    /// on where they are made.
    /// </summary>
    static Text texto(string pNombre, GameObject pPadre, string pTexto = "")
    {
        Text t = hijoCon<Text>(pNombre, pPadre, false);
        t.text = pTexto;
        return t;
    }

    static GameObject imagen(string pNombre, GameObject pPadre)
    {
        return hijoCon<Image>(pNombre, pPadre, false).gameObject;
    }

    /// <summary>
    /// Systems are named with an index suffix: particulas("Nebulosa", p, 4) gives Nebulosa.0 to
    /// Nebulosa.3 under p.
    /// </summary>
    static ParticleSystem[] particulas(string pNombre, GameObject pPadre, int pCantidad)
    {
        var sistemas = new ParticleSystem[pCantidad];
        for (int i = 0; i < pCantidad; i++) sistemas[i] = hijoCon<ParticleSystem>(pNombre + "." + i, pPadre);
        return sistemas;
    }

    /// <summary>Builds the scene; every manager starts before Administrador, which uses them all.</summary>
    public static void construir()
    {
        // The Efectos layer gets number 8 before any object exists, so LayerMask.NameToLayer finds
        // it instead of returning -1.
        LayerMask.registrarCapa("Efectos", 8);

        GameObject camara = objeto("Main Camera");
        camara.tag = "MainCamera";
        Camera cam = camara.AddComponent<Camera>();
        camara.AddComponent<PostProcessingBehaviour>();
        camaraContr camaraC = camara.AddComponent<camaraContr>();
        camaraC.camaraEfectos = hijoCon<Camera>("Camara Efectos", camara);
        camaraC.camaraEfectos.gameObject.AddComponent<PostProcessingBehaviour>();
        // Profile order: CamaraLenta at index 0, Impulso at index 1.
        camaraC.perfiles = new[] { new PostProcessingProfile("CamaraLenta"), new PostProcessingProfile("Impulso") };
        camaraC.Particulas = particulas("Particulas", camara, 2);

        GameObject sonido = objeto("SonidoAdmin");
        SonidoAdmin sonidoA = sonido.AddComponent<SonidoAdmin>();
        // The sources keep this order: 0 Tema, 1 Efecto1, 2 Efecto2, 3 Interfaz.
        sonidoA.fuentes = new[] { hijoCon<AudioSource>("Tema", sonido), hijoCon<AudioSource>("Efecto1", sonido),
            hijoCon<AudioSource>("Efecto2", sonido), hijoCon<AudioSource>("Interfaz", sonido) };

        GameObject creador = objeto("CreadorAdmin");
        CreadorObjetos creadorO = creador.AddComponent<CreadorObjetos>();
        // The pool sits far from play at (0, -5000, -5000), and its five group children sit at the
        // same place; Anfitrion.contacto skips any object at exactly that position.
        creadorO.piscina = objeto("Piscina");
        creadorO.piscina.transform.position = new Vector3(0, -5000, -5000);
        foreach (string nombre in new[] { "Azules", "Rojas", "Verdes", "Quebradizas", "Monedas" }) objeto(nombre, creadorO.piscina);
        // The wormhole starts inactive and carries one solid and one trigger collider.
        creadorO.AgujeroGusano = objeto("AgujeroGusano", null, false);
        creadorO.AgujeroGusano.AddComponent<agujeroGusanoContr>();
        collider(creadorO.AgujeroGusano, false);
        collider(creadorO.AgujeroGusano, true);
        creadorO.RetoAsteroides = objeto("RetoAsteroides");
        creadorO.RetoAsteroides.transform.position = new Vector3(1000, 0, 0);

        GameObject niveles = objeto("NivelesAdmin");
        niveles.AddComponent<NivelesAdmin>();
        // Constructor shares NivelesAdmin's object and is given CreadorAdmin's object, not its
        // CreadorObjetos component.
        niveles.AddComponent<Constructor>().creadorAdmin = creador;

        GameObject entorno = objeto("EntornoAdmin");
        EntornoAdmin entornoA = entorno.AddComponent<EntornoAdmin>();
        entornoA.Xphere = objeto("Xphere", null, false);
        entornoA.Xphere.AddComponent<TextMesh>().text = "XPHERE";
        entornoA.Xphere.AddComponent<letreroContr>().color = Color.white;
        // Exploradores starts inactive, so its children, active themselves, stay hidden until it
        // is switched on; MenuExploradores holds the XHINY, BASIC and XTONE labels at indexes 0 to
        // 2.
        entornoA.Exploradores = objeto("Exploradores", null, false);
        objeto("xphere", entornoA.Exploradores).AddComponent<xphere>();
        objeto("xhiny", entornoA.Exploradores).AddComponent<xhiny>();
        objeto("xtone", entornoA.Exploradores).AddComponent<xtone>();
        entornoA.MenuExploradores = new GameObject[3];
        string[] exploradores = { "XHINY", "BASIC", "XTONE" };
        for (int i = 0; i < 3; i++)
        {
            entornoA.MenuExploradores[i] = objeto("Texto" + exploradores[i], entornoA.Exploradores);
            entornoA.MenuExploradores[i].AddComponent<TextMesh>().text = exploradores[i];
        }
        entornoA.zonaMayorDistancia = objeto("zonaMayorDistancia", null, false);
        // The controller's text is the TextMesh on its own object; the trigger lets an entrar
        // contact reach the zone once it is active.
        entornoA.zonaMayorDistancia.AddComponent<zonaMayorDistanciaContr>().texto = entornoA.zonaMayorDistancia.AddComponent<TextMesh>();
        collider(entornoA.zonaMayorDistancia, true);
        entornoA.Estrellas = objeto("Estrellas");
        // Estrellas is given the main camera's transform as its target.
        entornoA.Estrellas.AddComponent<estrellasContr>().camaraObjetivo = camara.transform;
        entornoA.ZonaLimite = objeto("ZonaLimite", null, false);
        // As with zonaMayorDistancia, the barrier text is the TextMesh on the zone's own object.
        entornoA.ZonaLimite.AddComponent<zonaDificultadContr>().textoBarrera = entornoA.ZonaLimite.AddComponent<TextMesh>();
        collider(entornoA.ZonaLimite, true);
        entornoA.Nebulosas = particulas("Nebulosa", objeto("Nebulosas"), 4);
        entornoA.Planetas = objeto("Planetas");
        Planetas planetas = entornoA.Planetas.AddComponent<Planetas>();
        string[] nombres = { "Mercurio", "Venus", "Tierra", "Marte", "Jupiter" };
        planetas.SistemaSolar = new GameObject[nombres.Length];
        for (int i = 0; i < nombres.Length; i++)
        {
            planetas.SistemaSolar[i] = objeto(nombres[i], null, false);
            // Planets start inactive, each with one inactive child, except Tierra at index 2,
            // which gets three: Tierra.0 to Tierra.2.
            for (int h = 0; h < (i == 2 ? 3 : 1); h++) objeto(nombres[i] + "." + h, planetas.SistemaSolar[i], false);
        }

        GameObject particulasG = objeto("ParticulasAdmin");
        ParticulasAdmin particulasA = particulasG.AddComponent<ParticulasAdmin>();
        particulasA.EmisorRayoCielo = objeto("EmisorRayoCielo");
        particulasA.EmisorRayoCielo.AddComponent<perseguidorContr>();
        // Two RayoCielo particle systems sit under the emitter, which carries perseguidorContr.
        particulasA.RayoCielo = particulas("RayoCielo", particulasA.EmisorRayoCielo, 2);

        GameObject entrada = objeto("Entrada");
        // Entrada's reference to the Administrador object is filled at the end, once that object
        // exists.
        EntradaAdmin entradaA = entrada.AddComponent<EntradaAdmin>();

        GameObject interfaz = objeto("Interfaz");
        InterfazAdmin interfazA = interfaz.AddComponent<InterfazAdmin>();
        interfazA.cam = cam;
        interfazA.NivelesAdmin = niveles;
        interfazA.Entrada = entrada;
        interfazA.SonidoAdmin = sonido;
        // menuPrincipal mixes images with the MayorDistancia text, all inactive at start.
        interfazA.menuPrincipal = new[] { imagen("MarcoDistancia", interfaz), texto("MayorDistancia", interfaz).gameObject,
            imagen("Botones", interfaz), imagen("SonidoActivo", interfaz), imagen("SonidoInactivo", interfaz) };
        interfazA.menuExploradores = new[] { imagen("TituloExploradores", interfaz), imagen("BotonExplorar", interfaz) };
        interfazA.menuDescubrimiento = new[] { imagen("MenuDescubrimiento", interfaz) };

        // The score text starts at 0 and, like the other HUD elements, inactive.
        Text puntaje = texto("Puntaje", interfaz, "0");
        puntaje.gameObject.AddComponent<puntajeContr>();
        GameObject poder = imagen("Poder", interfaz);
        poder.AddComponent<poderContr>();
        poder.AddComponent<Animator>();
        // The icon, frame and cooldown text are switched on at once, so they show whenever Poder
        // itself is active.
        imagen("IconoPoder", poder).SetActive(true);
        imagen("MarcoPoder", poder).SetActive(true);
        texto("EnfriamientoPoder", poder).gameObject.SetActive(true);
        GameObject medidor = imagen("MedidorHipervelocidad", interfaz);
        medidor.AddComponent<medidorHipervelocidadContr>();
        medidor.AddComponent<Animator>();
        // Mensajes starts inactive; its two texts are switched on so they show with it, while its
        // three images stay off.
        GameObject mensajes = objeto("Mensajes", interfaz, false);
        hud06Contrl mensajesC = mensajes.AddComponent<hud06Contrl>();
        mensajesC.TextoPrincipal = texto("TextoPrincipal", mensajes);
        mensajesC.TextoSecundario = texto("TextoSecundario", mensajes);
        mensajesC.TextoPrincipal.gameObject.SetActive(true);
        mensajesC.TextoSecundario.gameObject.SetActive(true);
        mensajesC.ImagenAlerta = imagen("ImagenAlerta", mensajes);
        mensajesC.ImagenInformacion = imagen("ImagenInformacion", mensajes);
        mensajesC.ImagenMision = imagen("ImagenMision", mensajes);
        Text cuenta = texto("CuentaRegresiva", interfaz);
        // The countdown controller points at the Text on its own object.
        cuenta.gameObject.AddComponent<hud07Contr>().texto = cuenta;
        // interfazHUD order: Puntaje, TextoMonedas, Multiplicador, Poder, Conduccion,
        // MedidorHipervelocidad, Mensajes, CuentaRegresiva.
        interfazA.interfazHUD = new[] { puntaje.gameObject, texto("TextoMonedas", interfaz, "0").gameObject,
            texto("Multiplicador", interfaz, "x1").gameObject, poder, imagen("Conduccion", interfaz), medidor, mensajes, cuenta.gameObject };

        interfazA.menuFinal = new GameObject[9];
        for (int i = 0; i < 9; i++)
            interfazA.menuFinal[i] = i == 5 || i == 8 ? texto("MenuFinal." + i, interfaz).gameObject : imagen("MenuFinal." + i, interfaz);

        GameObject admin = objeto("Administrador");
        // Administrador is built last so every manager object it references already exists;
        // Anfitrion.pulsar finds it by this name.
        Administrador adminA = admin.AddComponent<Administrador>();
        adminA.Entrada = entrada;
        adminA.Interfaz = interfaz;
        adminA.SonidoAdmin = sonido;
        adminA.NivelesAdmin = niveles;
        adminA.EntornoAdmin = entorno;
        adminA.CreadorAdmin = creador;
        adminA.ParticulasAdmin = particulasG;
        adminA.cam = cam;
        entradaA.Administrador = admin;
    }

    static GameObject prefab(string pRuta, string pTag = null)
    {
        // The object takes the last path segment as its name: "prefabs/retos/obstaculo_3" gives
        // obstaculo_3, and a path without '/' keeps its whole text, since LastIndexOf returns -1.
        var g = new GameObject(pRuta.Substring(pRuta.LastIndexOf('/') + 1));
        if (pTag != null) g.tag = pTag;
        return g;
    }

    static void conRenderer(GameObject pPadre, string pNombre)
    {
        objeto(pNombre, pPadre).AddComponent<MeshRenderer>();
    }

    /// <summary>Registers under the paths that the scripts load the parts that they look up.</summary>
    public static void registrarRecursos()
    {
        GameObject azul = prefab("prefab.P.00");
        azul.AddComponent<plataforma1Contr>().ColorPlat = new Color(0f, 0.6f, 1f);
        collider(objeto("Collider", azul), false);
        // Renderers Cube_001 to Cube_008 follow the solid Collider child.
        for (int i = 1; i < 9; i++) conRenderer(azul, "Cube_00" + i);
        Resources.registrar("prefab.P.00", azul);

        GameObject roja = prefab("prefab.P.01");
        roja.AddComponent<plataforma2Contr>().ColorPlat = new Color(1f, 0.1f, 0.1f);
        GameObject cuerpo = objeto("Collider", roja);
        collider(cuerpo, false);
        // The red platform's Collider child carries both a solid and a trigger collider.
        collider(cuerpo, true);
        for (int i = 1; i < 5; i++) conRenderer(roja, "linea" + i);
        // Child 1 is linea1, because Collider was added first as child 0; the light goes on
        // linea1.
        roja.transform.GetChild(1).gameObject.AddComponent<Light>();
        objeto("Base", roja);
        objeto("Brillo", roja);
        foreach (string flecha in new[] { "flecha1", "flecha2", "flecha3", "flechaA", "flechaB", "flechaC" }) objeto(flecha, roja);
        Resources.registrar("prefab.P.01", roja);

        GameObject verde = prefab("prefab.P.02");
        verde.AddComponent<plataforma4Contr>().ColorPlat = new Color(0.1f, 1f, 0.3f);
        collider(objeto("Collider", verde), false);
        // Twenty-five renderers, Plane.1 to Plane.25.
        for (int i = 1; i <= 25; i++) conRenderer(verde, "Plane." + i);
        Resources.registrar("prefab.P.02", verde);

        GameObject quebradiza = prefab("prefab.P.03");
        quebradiza.AddComponent<plataforma3Contr>().ColorPlat = new Color(1f, 0.5f, 0f);
        quebradiza.AddComponent<Animator>();
        GameObject base3 = objeto("Collider", quebradiza);
        collider(base3, false);
        // The breakable platform's Collider child carries the break script and a kinematic
        // Rigidbody.
        base3.AddComponent<platQuebradaContr>();
        base3.AddComponent<Rigidbody>().isKinematic = true;
        conRenderer(quebradiza, "linea1");
        conRenderer(quebradiza, "linea2");
        // Sixteen pieces, q1 to q16, each a kinematic Rigidbody.
        for (int i = 1; i < 17; i++) hijoCon<Rigidbody>("q" + i, quebradiza).isKinematic = true;
        Resources.registrar("prefab.P.03", quebradiza);

        GameObject moneda = prefab("prefab.M", "Coin");
        moneda.AddComponent<monedaContr>();
        // The coin's trigger sits on the root, which is tagged Coin.
        collider(moneda, true);
        Resources.registrar("prefab.M", moneda);

        foreach (string esfera in new[] { "prefabs/xphere", "prefabs/slimax", "prefabs/xhiny", "prefabs/xtone" })
        {
            // Each player template is tagged Player, has sphereContr disabled and a solid
            // collider, and is named after the path's last segment, such as xhiny.
            GameObject e = prefab(esfera, "Player");
            e.AddComponent<sphereContr>().enabled = false;
            e.AddComponent<Rigidbody>();
            e.AddComponent<Animator>();
            collider(e, false);
            Resources.registrar(esfera, e);
        }

        GameObject siguiente = prefab("zonaSiguiente");
        siguiente.AddComponent<zonaSiguiente>();
        // Each zone template carries only its script and a trigger collider.
        collider(siguiente, true);
        Resources.registrar("zonaSiguiente", siguiente);
        GameObject muerte = prefab("zonaMuerte");
        muerte.AddComponent<zonaMuerteContr>();
        collider(muerte, true);
        Resources.registrar("zonaMuerte", muerte);
        GameObject zonaV = prefab("zonaVerde");
        zonaV.AddComponent<zonaVerde>();
        collider(zonaV, true);
        Resources.registrar("zonaVerde", zonaV);

        for (int i = 1; i < 9; i++)
        {
            GameObject obstaculo = prefab("prefabs/retos/obstaculo_" + i, "Stone");
            // The root and both children carry the Stone tag: Roca with a solid collider, Hueco
            // with a trigger.
            collider(objeto("Roca", obstaculo), false, "Stone");
            collider(objeto("Hueco", obstaculo), true, "Stone");
            Resources.registrar("prefabs/retos/obstaculo_" + i, obstaculo);
        }
        Resources.registrar("prefab.Riel", prefab("prefab.Riel"));
        Resources.registrar("estrella", prefab("estrella"));

        foreach (string tema in new[] { "Xphere", "Xphere_reto", "Xhiny", "Xhiny_reto", "Xtone", "Xtone_reto", "Slimax",
            "Slimax_reto", "Distancia_maxima", "Menu_configuracion", "Menu_final" })
            Resources.registrar("sonidos/temas/" + tema, new AudioClip("temas/" + tema));
        foreach (string efecto in new[] { "PlataformaRojaImpulsoCorto", "PlataformaRojaImpulsoMedio", "PlataformaRojaImpulsoLargo", "Sphere Credit Sound" })
            Resources.registrar("sonidos/efectos/" + efecto, new AudioClip("efectos/" + efecto));
        foreach (string poder in new[] { "slimax", "xhiny", "xtone" })
            Resources.registrar("sprites/poderes/" + poder, new Sprite("poderes/" + poder));
    }
}
