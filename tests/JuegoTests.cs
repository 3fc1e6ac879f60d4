/*
 * Plays the whole game through a Partida, one scenario per test: each test opens a fresh Partida
 * in a using block, feeds it text commands through jugar, and reads the scene back through
 * Partida's static helpers (objeto, texto, tema, componente, jugador) and through
 * Motor.darObjetos. Stored progress lives in PlayerPrefs, so a test that needs a best distance or
 * a sphere choice stores it and then restarts the program before playing. jugar returns a string,
 * which two tests compare against exact messages such as "objeto desconocido: prefab.M". Waits are
 * given in seconds, so every expected time below is a sum of the waits before it.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.PostProcessing;
using Xunit;
using static Partida;

/// <summary>One test a job, played as a player plays it, through the start program's scene.</summary>
public class JuegoTests
{
    static GameObject moneda(float pZ)
    {
        // First throws when no coin clone sits at exactly that world z, which fails the test
        // there; callers pass the z of blue rows they have just made, 5 and 10.
        return Motor.darObjetos().First(g => g.name == "prefab.M(Clone)" && g.transform.position.z == pZ);
    }

    static void guardarMayorDistancia(Partida p, int pDistancia)
    {
        // Save runs before the restart, so the new run starts with the value; checks such as the "
        // 1200 " text and zonaMayorDistancia at z 1000 depend on this order.
        PlayerPrefs.SetInt("mayorDistancia", pDistancia);
        PlayerPrefs.Save();
        p.reiniciarPrograma();
    }

    [Fact]
    public void Inicio_muestraElMenuPrincipalYTrasTresSegundosLaMayorDistancia()
    {
        using var p = new Partida();
        guardarMayorDistancia(p, 1200);
        // Either theme passes, so the test holds whichever of the two the start picks.
        Assert.Contains(tema(), new[] { "temas/Slimax", "temas/Slimax_reto" });
        Assert.Equal(150, objeto("Estrellas").transform.childCount);
        Assert.True(objeto("Tierra").activeSelf && objeto("Xphere").activeSelf);
        // A Space pressed before the three seconds have passed must not open the explorers menu;
        // the same key at the end, after the wait, does.
        p.jugar("tecla Space");
        Assert.False(objeto("Exploradores").activeSelf);
        p.jugar("esperar 3");
        // The spaces around the number are part of the expected text.
        Assert.Equal(" 1200 ", texto("MayorDistancia"));
        Assert.True(objeto("SonidoActivo").activeSelf && objeto("Botones").activeSelf);
        p.jugar("tecla Space");
        Assert.True(objeto("Exploradores").activeSelf);
    }

    [Fact]
    public void Sonido_seApagaYSeEnciendeYSeGuardaEntreReinicios()
    {
        using var p = new Partida();
        p.jugar("esperar 3", "pulsar eventoMenuPrincipalDesactivarSonido");
        Assert.Null(tema());
        Assert.True(objeto("SonidoInactivo").activeSelf);
        Assert.False(objeto("SonidoActivo").activeSelf);

        // The restart shows that the muted state was stored: a new run is still muted after its
        // three-second wait.
        p.reiniciarPrograma();
        p.jugar("esperar 3");
        Assert.Null(tema());
        Assert.True(objeto("SonidoInactivo").activeSelf);

        p.jugar("pulsar eventoMenuPrincipalActivarSonido");
        Assert.NotNull(tema());
        Assert.True(objeto("SonidoActivo").activeSelf);
        p.reiniciarPrograma();
        p.jugar("esperar 3");
        Assert.NotNull(tema());
        Assert.True(objeto("SonidoActivo").activeSelf);
    }

    [Fact]
    public void MenuExploradores_quitaElEscenarioTrasDosSegundosYSeMuestraTresDespues()
    {
        using var p = new Partida();
        p.jugar("esperar 3", "tecla Space", "esperar 1.9");
        Assert.True(objeto("Xphere").activeSelf);
        // Waiting 1.9 s and then 0.2 s brackets the two-second mark: the scenery is still there at
        // 1.9 s and gone by 2.1 s.
        p.jugar("esperar 0.2");
        Assert.False(objeto("Xphere").activeSelf || objeto("Tierra").activeSelf);
        Assert.False(objeto("TituloExploradores").activeSelf);
        // Three seconds later, 5.1 s after Space, the explorers' title and button show.
        p.jugar("esperar 3");
        Assert.True(objeto("TituloExploradores").activeSelf && objeto("BotonExplorar").activeSelf);
    }

    [Theory]
    [InlineData("clic xhiny", CreadorObjetos.TipoEsfera.XHINY, 8f, "TextoXHINY")]
    [InlineData("clic xtone", CreadorObjetos.TipoEsfera.XTONE, 7f, "TextoXTONE")]
    [InlineData("clic xphere", CreadorObjetos.TipoEsfera.BASIC, 0f, "TextoBASIC")]
    [InlineData("pulsar cambiarEsfera 1", CreadorObjetos.TipoEsfera.SLIMAX, 10f, null)]
    public void Explorador_elegidoSeIluminaYSeGuardaConSusTiempos(string pComando, CreadorObjetos.TipoEsfera pEsfera, float pDuracion, string pTexto)
    {
        using var p = new Partida();
        p.jugar("esperar 3", "tecla Space", "esperar 5", pComando);
        foreach (string nombre in new[] { "TextoXHINY", "TextoBASIC", "TextoXTONE" })
            if (pTexto != null) Assert.Equal(nombre == pTexto, objeto(nombre).GetComponent<TextMesh>().color.g != 0.28627f);
        p.reiniciarPrograma();
        // A new Mundo reading the stored information after the restart shows that the choice and
        // its power length were saved; for example, xtone gives 7.
        var mundo = new Mundo();
        mundo.cargarInformacion();
        Assert.Equal(pEsfera, mundo.darEsferaActual());
        Assert.Equal(pDuracion, mundo.darDuracionPoder());
    }

    [Fact]
    public void Descubrimiento_muestraNebulosasPlanetasPlataformaYEsferaConSuMusica()
    {
        using var p = new Partida();
        guardarMayorDistancia(p, 2500);
        p.jugar("esperar 3", "tecla Space", "esperar 5", "clic xhiny", "tecla Space");
        ParticleSystem[] nebulosas = componente<EntornoAdmin>().Nebulosas;
        // With a stored best of 2500, exactly two nebulae play, both with this red in their first
        // colour key.
        Assert.Equal(2, nebulosas.Count(n => n.isPlaying));
        Assert.All(nebulosas.Where(n => n.isPlaying), n => Assert.Equal(0.95686f, n.colorOverLifetime.color.colorKeys[0].color.r));
        Assert.True(objeto("Tierra").activeSelf && objeto("Marte").activeSelf);
        Assert.False(objeto("Jupiter").activeSelf);
        p.jugar("esperar 1");
        // One second later the first platform and the chosen sphere are in place; the theme and
        // the menu come only at three seconds.
        Assert.Equal(new Vector3(0, 0, 20), objeto("prefab.P.00(Clone)").transform.position);
        Assert.Equal(new Vector3(0, 18, -7), objeto("xhiny(Clone)").transform.position);
        Assert.False(objeto("MenuDescubrimiento").activeSelf);
        p.jugar("esperar 2");
        Assert.Equal("temas/Xhiny", tema());
        Assert.True(objeto("MenuDescubrimiento").activeSelf);
    }

    [Fact]
    public void Jugar_muestraElHUDLasZonasTresFilasYPoneLaEsferaEnMovimiento()
    {
        using var p = new Partida();
        guardarMayorDistancia(p, 1000);
        p.jugar("esperar 3", "tecla Space", "esperar 5", "clic xhiny", "tecla Space", "esperar 3", "tecla Return");
        Assert.Equal(new[] { "0", "0", "x1" }, new[] { texto("Puntaje"), texto("TextoMonedas"), texto("Multiplicador") });
        Assert.Equal("poderes/xhiny", objeto("IconoPoder").GetComponent<UnityEngine.UI.Image>().sprite.name);
        // The limit zone sits at 1500, while the best-distance marker sits at the stored 1000.
        Assert.Equal(1500, objeto("ZonaLimite").transform.position.z);
        Assert.True(objeto("zonaMayorDistancia").activeSelf);
        Assert.Equal(1000, objeto("zonaMayorDistancia").transform.position.z);
        Assert.Equal(16, componente<Constructor>().darPlataformas().size());
        Assert.Equal(sphereContr.Estado.DESACTIVADA, componente<sphereContr>().darEstado());
        // The sphere stays still for two seconds and then moves along z at 20, with the camera
        // within one unit of 5 up and 4 behind.
        p.jugar("esperar 2");
        Assert.Equal(sphereContr.Estado.EN_MOVIMIENTO, componente<sphereContr>().darEstado());
        Assert.Equal(20, jugador().GetComponent<Rigidbody>().velocity.z);
        Vector3 camara = Camera.main.transform.position - jugador().transform.position;
        Assert.True((camara - new Vector3(0, 5, -4)).magnitude < 1f);
    }

    [Fact]
    public void Filas_cruzarLaZonaSiguienteDevuelveLaFilaMasViejaYConstruyeLaSiguiente()
    {
        using var p = new Partida();
        p.hastaJuego();
        // The queue is read again after each crossing, and its size goes from 16 at the start to
        // 21 and then 25.
        Cola<GameObject> plataformas = componente<Constructor>().darPlataformas();
        GameObject inicio = plataformas.first().getElement();
        float ultimaZ = plataformas.last().getElement().transform.position.z;
        p.jugar("entrar zonaSiguiente");
        // After one crossing the oldest row has no parent; after the second it hangs under Azules
        // again.
        Assert.Null(inicio.transform.parent);
        Assert.Equal(21, plataformas.size());
        p.jugar("entrar zonaSiguiente");
        Assert.Equal("Azules", inicio.transform.parent.name);
        Assert.Equal(25, plataformas.size());
        Assert.True(plataformas.last().getElement().transform.position.z > ultimaZ);
        Assert.Equal(4, Motor.darObjetos().Count(g => g.name == "zonaSiguiente(Clone)"));
    }

    [Fact]
    public void Plataformas_azulDaPuntajeYSaltoVerdeEmpujaQuebradizaSeRompe()
    {
        using var p = new Partida();
        p.hastaJuego();
        p.jugar("chocar prefab.P.00", "esperar 1");
        float z = jugador().transform.position.z;
        // The score is z truncated by the int cast; for example, z 39.8 shows as "39".
        Assert.Equal(((int)z).ToString(), texto("Puntaje"));
        p.jugar("boton Jump");
        // Velocities are compared to three decimal places, so small float drift still passes.
        Assert.Equal(30f, jugador().GetComponent<Rigidbody>().velocity.y, 3);

        Constructor constructor = componente<Constructor>();
        constructor.crearPlataforma(Constructor.TipoPlataforma.VERDE, jugador().transform.position + new Vector3(0, 0, 1), false);
        // The green platform one unit ahead is hit through the name prefab.P.02, and it raises the
        // y velocity from 30 to 53.
        p.jugar("chocar prefab.P.02");
        Assert.Equal(53f, jugador().GetComponent<Rigidbody>().velocity.y, 3);

        GameObject quebradiza = constructor.crearPlataforma(Constructor.TipoPlataforma.QUEBRADIZA, jugador().transform.position, false);
        // A breakable platform under the ball stops it, fires "quebrar" and makes every rigidbody
        // among its active children non-kinematic.
        p.jugar("chocar prefab.P.03");
        Assert.Equal(sphereContr.Estado.DESACTIVADA, componente<sphereContr>().darEstado());
        Assert.True(quebradiza.GetComponent<Animator>().tieneTrigger("quebrar"));
        Assert.All(quebradiza.GetComponentsInChildren<Rigidbody>(), r => Assert.False(r.isKinematic));
    }

    [Fact]
    public void PlataformaRoja_ciclaSuPotenciaLanzaConSuEfectoPintaMonedasYAlCaerVuelveLaVelocidad()
    {
        using var p = new Partida();
        p.hastaJuego();
        GameObject roja = componente<Constructor>().crearPlataforma(Constructor.TipoPlataforma.ROJA, new Vector3(0, 5, 30), false);
        plataforma2Contr control = roja.GetComponent<plataforma2Contr>();
        var vistas = new HashSet<plataforma2Contr.Potencia>();
        // Four samples half a second apart, covering 1.5 s, must see three different powers.
        for (int i = 0; i < 4; i++) { vistas.Add(control.darPotencia()); p.jugar("esperar 0.5"); }
        Assert.Equal(3, vistas.Count);

        p.jugar("chocar prefab.P.01");
        // The power is set to MEDIO after the hit, so the jump plays the medium launch's sound and
        // camera profile.
        control.cambiarPotencia(plataforma2Contr.Potencia.MEDIO);
        p.jugar("boton Jump");
        Assert.Equal("efectos/PlataformaRojaImpulsoMedio", objeto("Efecto1").GetComponent<AudioSource>().clip.name);
        Assert.Equal("Impulso", objeto("Camara Efectos").GetComponent<PostProcessingBehaviour>().profile.name);
        Assert.Equal(sphereContr.Estado.VOLANDO, componente<sphereContr>().darEstado());
        p.jugar("esperar 0.8");
        // Within 0.8 s of the launch, twelve coins lie on x 0 from z 30 onwards, and the forward
        // speed is 60.
        Assert.Equal(12, Motor.darObjetos().Count(g => g.name == "prefab.M(Clone)" && g.transform.position.x == 0 && g.transform.position.z >= 30));
        Assert.Equal(60, jugador().GetComponent<Rigidbody>().velocity.z, 3);

        p.jugar("esperar 4");
        // After four more seconds only Y is frozen; the ball is then moved to z 80, and within
        // three seconds it moves again at 20.
        Assert.Equal(RigidbodyConstraints.FreezePositionY, jugador().GetComponent<Rigidbody>().constraints);
        jugador().transform.position = new Vector3(0, 5, 80);
        p.jugar("esperar 3");
        Assert.Equal(sphereContr.Estado.EN_MOVIMIENTO, componente<sphereContr>().darEstado());
        Assert.Equal(20, jugador().GetComponent<Rigidbody>().velocity.z, 3);

        // With no platform ahead to land on, the ball is let go at once.
        control = componente<Constructor>().crearPlataforma(Constructor.TipoPlataforma.ROJA, new Vector3(0, 5, 80), false).GetComponent<plataforma2Contr>();
        p.jugar("chocar prefab.P.01");
        control.cambiarPotencia(plataforma2Contr.Potencia.SUAVE);
        jugador().transform.position = new Vector3(0, 5, 100000);
        p.jugar("boton Jump", "esperar 8");
        Assert.Equal(sphereContr.Estado.EN_MOVIMIENTO, componente<sphereContr>().darEstado());
    }

    [Fact]
    public void Monedas_tomarUnaSumaElMultiplicadorLaDevuelveUnaVezYSubeLaBarra()
    {
        using var p = new Partida();
        guardarMayorDistancia(p, 5000);
        p.hastaJuego();
        CreadorObjetos creador = componente<CreadorObjetos>();
        componente<Constructor>().crearPlataforma(Constructor.TipoPlataforma.AZUL, new Vector3(0, 0, 10), true);
        componente<Constructor>().crearPlataforma(Constructor.TipoPlataforma.AZUL, new Vector3(0, 0, 5), true);
        GameObject tomada = moneda(5), sinTomar = moneda(10);
        // One entry takes the coin at z 5 and not the one at 10: the taken coin sits at local
        // zero, and the other does not yet.
        p.jugar("entrar prefab.M");
        Assert.Equal("1", texto("TextoMonedas"));
        Assert.True(objeto("MedidorHipervelocidad").GetComponent<Animator>().tieneTrigger("moneda1"));
        Assert.Equal(Vector3.zero, tomada.transform.localPosition);
        Assert.NotEqual(Vector3.zero, sinTomar.transform.localPosition);

        // After 31 s the untaken coin is at local zero too, the command finds no coin, and the
        // count stays at 1.
        p.jugar("esperar 31");
        Assert.Equal(Vector3.zero, sinTomar.transform.localPosition);
        Assert.Equal("objeto desconocido: prefab.M\n", p.jugar("entrar prefab.M"));
        Assert.Equal("1", texto("TextoMonedas"));
        var dadas = new List<GameObject>();
        // Draining darMoneda until it gives null must never hand out the same coin twice.
        for (GameObject m = creador.darMoneda(); m != null; m = creador.darMoneda()) dadas.Add(m);
        Assert.Equal(dadas.Count, dadas.Distinct().Count());
    }

    static void tomarMonedas(Partida p, int pCantidad)
    {
        // Two AZUL_LARGA_X5 coin rows are made 40 and 100 ahead of the ball, and then pCantidad
        // coins are entered one by one.
        componente<Constructor>().crearMonedas(Constructor.TipoPlataforma.AZUL_LARGA_X5, jugador().transform.position + new Vector3(0, 0, 40), null);
        componente<Constructor>().crearMonedas(Constructor.TipoPlataforma.AZUL_LARGA_X5, jugador().transform.position + new Vector3(0, 0, 100), null);
        for (int i = 0; i < pCantidad; i++) p.jugar("entrar prefab.M");
    }

    [Fact]
    public void AgujeroGusano_diezMonedasLoAbrenElRetoSeJuegaYChocarLoTermina()
    {
        using var p = new Partida();
        guardarMayorDistancia(p, 5000);
        p.hastaJuego();
        p.jugar("esperar 0.5", "chocar prefab.P.00");
        Animator barra = objeto("MedidorHipervelocidad").GetComponent<Animator>();
        tomarMonedas(p, 10);
        // Ten coins open the shortcut: the message and the alert show, and the next zone crossing
        // brings up the wormhole.
        Assert.Equal("SPACE AND TIME SHORCUT", texto("TextoPrincipal"));
        Assert.True(objeto("ImagenAlerta").activeInHierarchy);
        p.jugar("entrar zonaSiguiente");
        Assert.True(objeto("AgujeroGusano").activeSelf);
        // Entering the wormhole only hides it and sends the bar back; colliding with it, a few
        // lines below, starts the asteroid challenge instead.
        p.jugar("entrar AgujeroGusano");
        Assert.False(objeto("AgujeroGusano").activeSelf);
        Assert.True(barra.tieneTrigger("retroceder"));

        tomarMonedas(p, 3);
        p.jugar("entrar zonaSiguiente", "chocar prefab.P.00", "chocar AgujeroGusano");
        Transform reto = objeto("RetoAsteroides").transform;
        Assert.Equal(3, reto.childCount);
        // The challenge puts the ball at (1000, 5, 5), with three asteroid children and the score
        // hidden.
        Assert.Equal(new Vector3(1000, 5, 5), jugador().transform.position);
        Assert.False(objeto("Puntaje").activeSelf);
        // The countdown reads "3" six seconds in; 3.1 s later the ball moves with timeScale above
        // 1.
        p.jugar("esperar 6");
        Assert.Equal("3", texto("CuentaRegresiva"));
        p.jugar("esperar 3.1");
        Assert.Equal(sphereContr.Estado.EN_MOVIMIENTO, componente<sphereContr>().darEstado());
        Assert.True(Time.timeScale > 1f);
        // Entering an obstacle adds a fourth child; colliding with one ends the challenge within
        // 1.1 s.
        p.jugar("entrar obstaculo");
        Assert.Equal(4, reto.childCount);

        float escala = Time.timeScale;
        p.jugar("chocar obstaculo", "esperar 1.1");
        Assert.Equal(0, reto.childCount);
        Assert.True(objeto("Puntaje").activeSelf);
        Assert.Equal(10f, jugador().transform.position.y);
        // The time scale after the challenge is the one before plus 0.01, to four decimals, and
        // the bar fires "moneda3" for the three coins taken.
        Assert.Equal(escala + 0.01f, Time.timeScale, 4);
        Assert.True(barra.tieneTrigger("moneda3"));

        // Past the long rows, the next row of any kind shows the wormhole.
        while (jugador().transform.position.z < 2400) p.jugar("entrar zonaSiguiente", "chocar prefab.P.00");
        tomarMonedas(p, 7);
        p.jugar("entrar zonaSiguiente", "chocar AgujeroGusano");
        // With seven more coins, the wormhole again takes the ball to the challenge start at
        // (1000, 5, 5).
        Assert.Equal(new Vector3(1000, 5, 5), jugador().transform.position);
    }

    [Theory]
    [InlineData(5000, "Tierra")]
    [InlineData(0, "Marte")]
    public void Barrera_subeElMultiplicadorYAvanzaMilQuinientos(int pMayorDistancia, string pPlaneta)
    {
        using var p = new Partida();
        guardarMayorDistancia(p, pMayorDistancia);
        p.hastaJuego();
        // The barrier starts at 1500; entering it doubles the multiplier and moves the barrier on
        // by 1500, to 3000.
        p.jugar("entrar ZonaLimite");
        Assert.Equal("x2", texto("Multiplicador"));
        Assert.Equal(3000, objeto("ZonaLimite").transform.position.z);
        Assert.True(objeto(pPlaneta).activeSelf);
        // The sky ray and the bar's "desplegar" trigger come only when the stored best lies beyond
        // 1500: 5000 gives true and 0 gives false.
        bool dentro = pMayorDistancia > 1500;
        Assert.Equal(dentro, componente<ParticulasAdmin>().RayoCielo[0].isPlaying);
        p.jugar("esperar 1.1");
        Assert.Equal(dentro, objeto("MedidorHipervelocidad").GetComponent<Animator>().tieneTrigger("desplegar"));
        // Dying hides the planet the barrier showed, Tierra or Marte depending on the row.
        p.jugar("entrar zonaMuerte", "esperar 1");
        Assert.False(objeto(pPlaneta).activeSelf);
    }

    [Fact]
    public void MayorDistancia_cruzarlaCambiaElTemaDuplicaElMultiplicadorYAcelera()
    {
        using var p = new Partida();
        guardarMayorDistancia(p, 1000);
        p.hastaJuego();
        p.jugar("entrar zonaMayorDistancia");
        Assert.Equal("temas/Xphere_reto", tema());
        Assert.Equal("x2", texto("Multiplicador"));
        Assert.False(objeto("zonaMayorDistancia").activeSelf);
        Assert.True(jugador().GetComponent<Animator>().tieneTrigger("puntajeMax"));
        p.jugar("esperar 0.8");
        bool sacudida = false;
        // Thirty "esperar 0" steps sample the camera; a single x that differs from the ball's is
        // enough to show the shake.
        for (int i = 0; i < 30; i++)
        {
            p.jugar("esperar 0");
            sacudida |= Camera.main.transform.position.x != jugador().transform.position.x;
        }
        Assert.True(sacudida);
        p.jugar("esperar 1");
        // A second later timeScale is 1.03; dying brings it back to 1 within five seconds.
        Assert.Equal(1.03f, Time.timeScale, 3);
        p.jugar("entrar zonaMuerte", "esperar 5");
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void Poderes_xhinyRalentizaYDuplicaElSaltoLuegoEnfriaYVuelveAEstarListo()
    {
        using var p = new Partida();
        p.hastaJuego("xhiny");
        p.jugar("chocar prefab.P.00", "boton Power");
        // The xhiny power halves timeScale, and the jump still shows a y velocity of 30.
        Assert.Equal(0.5f, Time.timeScale);
        p.jugar("boton Jump");
        Assert.Equal(30f, jugador().GetComponent<Rigidbody>().velocity.y, 3);
        // 16.2 s later the time scale is back to 1 and an 80 s cooldown runs; after 80 more
        // seconds it reads "0" and the power is ready.
        p.jugar("esperar 16.2");
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal("80", texto("EnfriamientoPoder"));
        Assert.False(componente<poderContr>().darHabilitado());
        p.jugar("esperar 80");
        Assert.Equal("0", texto("EnfriamientoPoder"));
        Assert.True(componente<poderContr>().darHabilitado());
    }

    [Theory]
    [InlineData("xphere", "", "")]
    [InlineData("xtone", "75", "0")]
    public void Poderes_xtoneSoloEnfriaYBasicNoTiene(string pExplorador, string pEnfriamiento, string pFinal)
    {
        using var p = new Partida();
        p.hastaJuego(pExplorador);
        // For xphere the cooldown text stays empty and the power never enables; for xtone it shows
        // 75, the two extra presses don't restart it, and after 2 + 73.5 s it reads "0" and is
        // ready.
        p.jugar("boton Power");
        Assert.Equal(pEnfriamiento, texto("EnfriamientoPoder"));
        Assert.False(componente<poderContr>().darHabilitado());
        Assert.Equal(1f, Time.timeScale);
        p.jugar("esperar 2", "boton Power", "boton Power", "esperar 73.5");
        Assert.Equal(pFinal, texto("EnfriamientoPoder"));
        Assert.Equal(pFinal == "0", componente<poderContr>().darHabilitado());
    }

    [Fact]
    public void Poderes_slimaxSalvaDeLaMuerteDiezSegundos()
    {
        using var p = new Partida();
        p.hastaJuego();
        // The sphere change is stored, and the restart followed by a second hastaJuego starts the
        // run with it.
        p.jugar("pulsar cambiarEsfera 1");
        p.reiniciarPrograma();
        p.hastaJuego();
        // With the power on, the death zone leaves the ball alive at y 10; after 10.1 s a 100 s
        // cooldown starts, and the next death zone removes the ball.
        p.jugar("chocar prefab.P.00", "boton Power", "entrar zonaMuerte");
        Assert.NotNull(jugador());
        Assert.Equal(10f, jugador().transform.position.y);
        p.jugar("esperar 10.1");
        Assert.Equal("100", texto("EnfriamientoPoder"));
        p.jugar("entrar zonaSiguiente", "entrar zonaMuerte");
        Assert.Null(jugador());
    }

    [Fact]
    public void Muerte_muestraElMenuFinalGuardaLaDistanciaYReiniciarVuelveAlMenuPrincipal()
    {
        using var p = new Partida();
        p.hastaJuego();
        // Values that don't parse are reported, one line each, in the text jugar returns.
        Assert.Equal("valor inválido: cambiarVelocidadJuego rapido\nvalor inválido: x\n", p.jugar("pulsar cambiarVelocidadJuego rapido", "esperar x"));
        p.jugar("pulsar cambiarVelocidadJuego 1.5");
        Assert.Equal(1.5f, Time.timeScale);
        // Dying resets timeScale to 1, hides the score, leaves no platform at the scene root and
        // stores 20 as the best distance.
        p.jugar("chocar prefab.P.00", "esperar 1", "entrar zonaMuerte");
        Assert.Null(jugador());
        Assert.Equal(1f, Time.timeScale);
        Assert.False(objeto("Puntaje").activeSelf);
        Assert.DoesNotContain(Motor.darObjetos(), g => g.name.StartsWith("prefab.P.") && g.transform.parent == null);
        Assert.Equal(20, PlayerPrefs.GetInt("mayorDistancia"));
        // The final menu shows the distance in item 5 after two seconds, but in item 8 only after
        // four.
        p.jugar("esperar 2");
        Assert.Equal("20", texto("MenuFinal.5"));
        Assert.NotEqual("20", texto("MenuFinal.8"));
        p.jugar("esperar 2");
        Assert.Equal("20", texto("MenuFinal.8"));

        // Restarting from the final menu leads back to the main menu, which shows the new best of
        // 20.
        p.jugar("pulsar eventoMenuFinalReiniciar", "esperar 3");
        Assert.Equal(" 20 ", texto("MayorDistancia"));
        Assert.True(objeto("Xphere").activeSelf);
    }

    [Fact]
    public void BorrarDatos_olvidaLoGuardadoYTerminaElPrograma()
    {
        using var p = new Partida();
        guardarMayorDistancia(p, 300);
        // Sound and sphere are changed first, so more than the distance is stored; borrarDatos
        // then ends the program and leaves the prefs file with no lines.
        p.jugar("esperar 3", "pulsar eventoMenuPrincipalDesactivarSonido", "pulsar cambiarEsfera 3", "pulsar borrarDatos");
        Assert.True(p.anfitrion.terminado);
        Assert.Empty(System.IO.File.ReadAllLines(p.prefs));
    }
}
