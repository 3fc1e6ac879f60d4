/*
 * Checks the game's rules and their boundaries. It covers how Planificador picks difficulty,
 * zones, row types and row spacing, and how Constructor and CreadorObjetos build rows and return
 * platforms and coins to their pools. It also covers the level, world, physics, sphere, meter,
 * zone, planet, interface, camera and sound components. Tests that need a running scene open a
 * Partida in a using block, so it is disposed at the end, and reach objects through its statically
 * imported helpers componente, objeto, texto and jugador. Scripted play goes through p.jugar with
 * text commands such as esperar, chocar, boton, entrar and pulsar, and hastaJuego first advances
 * into play.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Partida;

/// <summary>The rules, branches and error paths that the game's jobs rest on.</summary>
public class ReglasTests
{
    /// <summary>
    /// Sets the Z of the current row and then passes to the next row, so the difficulty read
    /// afterwards comes from that previous row's Z.
    /// </summary>
    static Planificador planificadorEn(float pZ)
    {
        var plan = new Planificador(10);
        plan.darFilaActual().cambiarPosicionZ(pZ);
        plan.pasarFila();
        return plan;
    }

    /// <summary>
    /// Each band includes its upper end: 500 is still FACIL_1 and 501 is FACIL_2, 2000 is FACIL_4
    /// and 2001 is MEDIO. Past 10000 the bands wrap back to FACIL_1.
    /// </summary>
    [Theory]
    [InlineData(500, Planificador.Dificultad.FACIL_1)]
    [InlineData(501, Planificador.Dificultad.FACIL_2)]
    [InlineData(1001, Planificador.Dificultad.FACIL_3)]
    [InlineData(2000, Planificador.Dificultad.FACIL_4)]
    [InlineData(2001, Planificador.Dificultad.MEDIO)]
    [InlineData(4001, Planificador.Dificultad.DIFICIL)]
    [InlineData(6001, Planificador.Dificultad.MUY_DIFICIL)]
    [InlineData(10000, Planificador.Dificultad.LOCURA)]
    [InlineData(10001, Planificador.Dificultad.FACIL_1)]
    public void Planificador_laDificultadSaleDeLaZDeLaFilaAnterior(float pZ, Planificador.Dificultad pDificultad)
    {
        Assert.Equal(pDificultad, planificadorEn(pZ).darDificultadActual());
    }

    [Fact]
    public void Planificador_zonasFacilesLargasLuegoNormalesYEspecialesAlternadas()
    {
        var plan = new Planificador(10);
        // After four rows the plan is in the zone of long rows, which lasts 4 or 5 rows and opens
        // with an X5 row.
        for (int i = 0; i < 4; i++) plan.pasarFila();
        Assert.Equal(Fila.TipoFila.AZUL_LARGA_X5, plan.darFilaActual().darTipo());
        Assert.Contains("NORMAL_AZULES_LARGAS", plan.darInformacionFilaActual());
        Assert.InRange(plan.darMaxFilasZonaActual(), 4, 5);

        // A zone is recorded only when the first line of the info changes, so consecutive rows in
        // one zone count once. Z 2500 keeps every step in MEDIO.
        var zonas = new List<string>();
        for (int i = 0; i < 40; i++)
        {
            plan.darFilaActual().cambiarPosicionZ(2500);
            plan.pasarFila();
            string zona = plan.darInformacionFilaActual().Split('\n')[0];
            if (zonas.Count == 0 || zonas[zonas.Count - 1] != zona) zonas.Add(zona);
            if (zona.EndsWith("VERTICALES")) Assert.InRange(plan.darMaxFilasZonaActual(), 1, 2);
        }
        // After the easy zone the list alternates: from the third entry on, even indices are
        // vertical special zones and odd ones are normal blue. Each vertical zone lasts 1 or 2
        // rows.
        Assert.Equal("Zona actual: NORMAL_AZULES", zonas[1]);
        for (int i = 2; i < zonas.Count; i++)
            Assert.Equal(i % 2 == 0 ? "Zona actual: ESPECIAL_AZULES_VERTICALES" : "Zona actual: NORMAL_AZULES", zonas[i]);
    }

    /// <summary>
    /// The roll and the difficulty choose the special zone and its row count. In DIFICIL, 80 gives
    /// a horizontal zone of 6 to 8 rows while 81 gives a vertical one of 1 to 2. FACIL_4 still
    /// gives a horizontal zone, but with only 1 or 2 rows.
    /// </summary>
    [Theory]
    [InlineData(Planificador.Dificultad.DIFICIL, 80, Planificador.TipoZona.ESPECIAL_AZULES_HORIZONTALES, 6, 8)]
    [InlineData(Planificador.Dificultad.DIFICIL, 81, Planificador.TipoZona.ESPECIAL_AZULES_VERTICALES, 1, 2)]
    [InlineData(Planificador.Dificultad.MUY_DIFICIL, 70, Planificador.TipoZona.ESPECIAL_AZULES_GIRATORIAS, 5, 8)]
    [InlineData(Planificador.Dificultad.MUY_DIFICIL, 90, Planificador.TipoZona.ESPECIAL_AZULES_HORIZONTALES, 6, 8)]
    [InlineData(Planificador.Dificultad.LOCURA, 60, Planificador.TipoZona.ESPECIAL_AZULES_GIRATORIAS, 2, 3)]
    [InlineData(Planificador.Dificultad.IMPOSIBLE, 91, Planificador.TipoZona.ESPECIAL_AZULES_VERTICALES, 1, 2)]
    [InlineData(Planificador.Dificultad.FACIL_4, 50, Planificador.TipoZona.ESPECIAL_AZULES_HORIZONTALES, 1, 2)]
    public void Planificador_zonaEspecialYSusFilasSegunDificultadYTirada(Planificador.Dificultad pDificultad, int pTirada,
        Planificador.TipoZona pZona, int pMin, int pMax)
    {
        var plan = new Planificador(10);
        plan.cambiarDificultadActual(pDificultad);
        Assert.Equal(pZona, plan.darZonaEspecial(pTirada));
        Assert.InRange(plan.darMaxFilasZonaActual(), pMin, pMax);
    }

    [Fact]
    public void Planificador_cuentasEnColaRojaMonedaYAgujeroDeGusano()
    {
        var plan = new Planificador(10);
        // A new plan already holds two rows, with 0 and 1 platforms, and each row generated
        // afterwards is appended. eliminarFila must give back the platform counts in that same
        // first-in, first-out order.
        var cuentas = new List<int> { 0, 1 };
        // The wormhole flag affects the next generated row only; the row after it has none.
        plan.cambiarConstruirAgujeroGusano(true);
        plan.pasarFila();
        Assert.True(plan.darFilaActual().darTieneAgujeroGusano());
        cuentas.Add(plan.darFilaActual().darNumPlataformas());
        plan.pasarFila();
        Assert.False(plan.darFilaActual().darTieneAgujeroGusano());
        cuentas.Add(plan.darFilaActual().darNumPlataformas());
        var sacadas = new List<int>();
        while (plan.hayFilas()) sacadas.Add(plan.eliminarFila());
        Assert.Equal(cuentas, sacadas);

        var rojas = new Planificador(10);
        // With the same roll of 11 the answers go false, true, false, and a roll of 10 then gives
        // true. A coin appears for 30 but not for 31.
        Assert.Equal(new[] { false, true, false, true }, new[] { rojas.hayPlatRoja(11), rojas.hayPlatRoja(11), rojas.hayPlatRoja(11), rojas.hayPlatRoja(10) });
        Assert.Equal((true, false), (rojas.hayMoneda(30), rojas.hayMoneda(31)));
        // Rows are advanced until a special zone is entered. Inside it no red platform is offered,
        // even for a roll of 0.
        for (int i = 0; i < 40 && !rojas.darInformacionFilaActual().Contains("ESPECIAL"); i++)
        {
            rojas.darFilaActual().cambiarPosicionZ(2500);
            rojas.pasarFila();
        }
        Assert.False(rojas.hayPlatRoja(0));
    }

    [Fact]
    public void Planificador_cadaParDeTiposSeparaSusFilas()
    {
        // Expected Z gap from one row type to the next, keyed by the pair (previous, next). A pair
        // missing from the table makes the lookup throw, so an unexpected succession also fails
        // the test.
        var pasos = new Dictionary<(Fila.TipoFila, Fila.TipoFila), float>
        {
            { (Fila.TipoFila.AZUL_LARGA_X5, Fila.TipoFila.AZUL_LARGA_X5), 105.38288f }, { (Fila.TipoFila.AZUL_LARGA_X5, Fila.TipoFila.AZUL_LARGA_X4), 98.28288f },
            { (Fila.TipoFila.AZUL_LARGA_X4, Fila.TipoFila.AZUL_LARGA_X4), 91.18288f }, { (Fila.TipoFila.AZUL_LARGA_X4, Fila.TipoFila.AZUL_LARGA_X3), 86.46576f },
            { (Fila.TipoFila.AZUL_LARGA_X3, Fila.TipoFila.AZUL_LARGA_X3), 79.36576f }, { (Fila.TipoFila.AZUL_LARGA_X3, Fila.TipoFila.AZUL_LARGA_X2), 84.76576f },
            { (Fila.TipoFila.AZUL_LARGA_X2, Fila.TipoFila.AZUL_LARGA_X2), 85.16576f }, { (Fila.TipoFila.AZUL_LARGA_X2, Fila.TipoFila.AZUL), 60.72432f },
            { (Fila.TipoFila.AZUL, Fila.TipoFila.AZUL), 39.43288f }, { (Fila.TipoFila.AZUL, Fila.TipoFila.AZUL_VERTICAL), 39.43288f },
            { (Fila.TipoFila.AZUL_VERTICAL, Fila.TipoFila.AZUL), 39.43288f }, { (Fila.TipoFila.AZUL_VERTICAL, Fila.TipoFila.AZUL_VERTICAL), 39.43288f },
        };
        var plan = new Planificador(10);
        var vistos = new HashSet<(Fila.TipoFila, Fila.TipoFila)>();
        // The walk stops at Z 4000 or after 200 rows, and at least eight distinct pairs must have
        // appeared.
        for (int i = 0; i < 200 && plan.darFilaActual().darPosicionZ() < 4000; i++)
        {
            Fila anterior = plan.darFilaActual();
            plan.pasarFila();
            Fila actual = plan.darFilaActual();
            vistos.Add((anterior.darTipo(), actual.darTipo()));
            Assert.Equal(anterior.darPosicionZ() + pasos[(anterior.darTipo(), actual.darTipo())], actual.darPosicionZ(), 2);
            // Every generated row sits at Y 0.
            Assert.Equal(0f, actual.darPosicionY());
        }
        Assert.True(vistos.Count >= 8);
    }

    [Theory]
    [InlineData(1, -1, -1)]
    [InlineData(2, 1, -1)]
    [InlineData(5, 1, 2)]
    public void Fila_posicionesSonUnaPermutacionYRojaYQuebradizaPidenPlataformas(byte pPlataformas, int pRoja, int pQuebradiza)
    {
        // The positions are a shuffle of 0 to n-1. The red platform takes slot 1 when there are 2
        // or 5 platforms and is absent (-1) with 1. The breakable one takes slot 2 with 5
        // platforms and is absent with 1 or 2. The coin always goes on slot 0.
        var fila = new Fila(Fila.TipoFila.AZUL, pPlataformas, true, true, true, false, 80);
        Assert.Equal(Enumerable.Range(0, pPlataformas), fila.darPosiciones().OrderBy(x => x));
        Assert.Equal(pRoja < 0 ? -1 : fila.darPosiciones()[pRoja], fila.darPosRoja());
        Assert.Equal(pQuebradiza < 0 ? -1 : fila.darPosiciones()[pQuebradiza], fila.darPosQuebradiza());
        Assert.Equal(fila.darPosiciones()[0], fila.darPosMoneda());
    }

    /// <summary>
    /// Each row type maps to a prefab tag, a Z scale and, for moving types, a mover component. Long
    /// rows scale Z by their unit count, so X5 gives 5 and X2 gives 2, and the rotating row uses 6.
    /// </summary>
    [Theory]
    [InlineData(Fila.TipoFila.AZUL_LARGA_X5, 5, "PltSlt.00", 5, null)]
    [InlineData(Fila.TipoFila.AZUL_LARGA_X2, 5, "PltSlt.00", 2, null)]
    [InlineData(Fila.TipoFila.AZUL, 4, "PltSlt.01", 1, null)]
    [InlineData(Fila.TipoFila.AZUL_HORIZONTAL, 3, "PltSlt.02", 1, typeof(plataformaMH))]
    [InlineData(Fila.TipoFila.AZUL_VERTICAL, 3, "PltSlt.03", 1, typeof(plataformaMV))]
    [InlineData(Fila.TipoFila.AZUL_LARGA_GIRATORIA, 2, "PltSlt.04", 6, typeof(plataformaG))]
    [InlineData(Fila.TipoFila.VERDE, 2, "PltUp.00", 1, null)]
    public void Constructor_construyeCadaFilaYBorrarlaDevuelveLimpioASuPiscina(Fila.TipoFila pTipo, byte pCantidad, string pTag, float pEscalaZ, Type pComponente)
    {
        using var p = new Partida();
        Constructor constructor = componente<Constructor>();
        var fila = new Fila(pTipo, pCantidad, false, false, false, false, 2f, 80);
        fila.cambiarPosicionZ(300);
        constructor.construirFila(fila);
        var plataformas = new List<GameObject>();
        for (var n = constructor.darPlataformas().first(); n != null; n = n.getNext()) plataformas.Add(n.getElement());
        Assert.Equal(pCantidad, plataformas.Count);
        // The tag is read from each platform's first child, not from the platform itself.
        Assert.All(plataformas, g => Assert.Equal((pTag, pEscalaZ), (g.transform.GetChild(0).tag, g.transform.localScale.z)));
        if (pComponente != null) Assert.All(plataformas, g => Assert.Contains(g.GetComponentsInChildren<MonoBehaviour>(), c => c.GetType() == pComponente));
        // In the rotating row the second platform starts turned 90 degrees about Z.
        if (pTipo == Fila.TipoFila.AZUL_LARGA_GIRATORIA) Assert.True(plataformas[1].transform.rotation == Quaternion.Euler(0, 0, 90));

        // Half a second of play runs before removal, so the movers have already moved and turned
        // the platforms.
        p.jugar("esperar 0.5");
        // Afterwards every platform is back under the Verdes or Azules pool, with unit scale and
        // identity rotation.
        constructor.borrarFila(pCantidad);
        string piscina = pTipo == Fila.TipoFila.VERDE ? "Verdes" : "Azules";
        Assert.All(plataformas, g => Assert.Equal((piscina, Vector3.one), (g.transform.parent.name, g.transform.localScale)));
        Assert.All(plataformas, g => Assert.True(g.transform.rotation == Quaternion.identity));
        // The mover components and the rail are checked only after one more frame.
        Motor.ejecutarCuadro();
        Assert.All(plataformas, g => Assert.DoesNotContain(g.GetComponentsInChildren<MonoBehaviour>(), c => c is plataformaMH || c is plataformaMV || c is plataformaG));
        Assert.DoesNotContain(Motor.darObjetos(), g => g.name == "prefab.Riel(Clone)");
        Assert.True(constructor.darPlataformas().isEmpty());
    }

    [Fact]
    public void Constructor_rojaCincoArribaQuebradizaCuatroAdelanteYMonedasSegunLaPlataforma()
    {
        using var p = new Partida();
        Constructor constructor = componente<Constructor>();
        // The red platform is raised to Y 5 and placed 5 ahead of the row's Z 100. The breakable
        // one is placed 4 ahead, at 104.
        var fila = new Fila(Fila.TipoFila.AZUL, 3, true, false, true, false, 80);
        fila.cambiarPosicionZ(100);
        constructor.construirFila(fila);
        var plataformas = new List<GameObject>();
        for (var n = constructor.darPlataformas().first(); n != null; n = n.getNext()) plataformas.Add(n.getElement());
        Assert.Equal(new Vector3(5, 105), new Vector3(plataformas[fila.darPosRoja()].transform.position.y, plataformas[fila.darPosRoja()].transform.position.z));
        Assert.Equal("PltImp.00", plataformas[fila.darPosRoja()].transform.GetChild(0).tag);
        Assert.Equal(104, plataformas[fila.darPosQuebradiza()].transform.position.z);

        // Coins per platform type are one on plain blue, five on X5, three on X3, five on green
        // and none on breakable. Each platform is built 1000 further along Z, so coins within 40
        // of it belong to it alone.
        var cuentas = new Dictionary<Constructor.TipoPlataforma, int>
        {
            { Constructor.TipoPlataforma.AZUL, 1 }, { Constructor.TipoPlataforma.AZUL_LARGA_X5, 5 }, { Constructor.TipoPlataforma.AZUL_LARGA_X3, 3 },
            { Constructor.TipoPlataforma.VERDE, 5 }, { Constructor.TipoPlataforma.QUEBRADIZA, 0 },
        };
        float z = 1000;
        foreach (var cuenta in cuentas)
        {
            z += 1000;
            constructor.crearPlataforma(cuenta.Key, new Vector3(0, 0, z), true);
            Assert.Equal(cuenta.Value, Motor.darObjetos().Count(g => g.name == "prefab.M(Clone)" && Math.Abs(g.transform.position.z - z) < 40));
        }
    }

    [Fact]
    public void Constructor_estelasDeMonedasDeLaPlataformaRoja()
    {
        using var p = new Partida();
        Constructor constructor = componente<Constructor>();
        // MEDIO power lays one straight line of 12 coins, one every 20 units from the starting Z,
        // at the given X and Y.
        constructor.crearMonedasPlataformaRoja(new Vector3(7, 30, 1000), null, plataforma2Contr.Potencia.MEDIO, 80);
        List<Vector3> linea = Motor.darObjetos().Where(g => g.name == "prefab.M(Clone)" && g.transform.position.z >= 1000).Select(g => g.transform.position).OrderBy(v => v.z).ToList();
        Assert.Equal(Enumerable.Range(0, 12).Select(n => new Vector3(7, 30, 1000 + 20 * n)), linea);

        // SUAVE power gives 25 coins. There are three runs of 7 coins, one run per 180 units of Z,
        // each on a single lane of X -20, 0 or 20. Consecutive runs use adjacent lanes, and 4 more
        // coins sit off those three lanes.
        constructor.crearMonedasPlataformaRoja(new Vector3(7, 30, 5000), null, plataforma2Contr.Potencia.SUAVE, 80);
        List<Vector3> carriles = Motor.darObjetos().Where(g => g.name == "prefab.M(Clone)" && g.transform.position.z >= 5000).Select(g => g.transform.position).ToList();
        Assert.Equal(25, carriles.Count);
        float[] xs = new float[3];
        for (int k = 0; k < 3; k++)
        {
            List<Vector3> tramo = carriles.Where(c => c.z >= 5000 + 180 * k && c.z <= 5120 + 180 * k).ToList();
            Assert.Equal(7, tramo.Count);
            xs[k] = tramo[0].x;
            Assert.All(tramo, c => Assert.Equal(xs[k], c.x));
            Assert.Contains(xs[k], new[] { -20f, 0f, 20f });
        }
        Assert.Equal(20f, Math.Abs(xs[1] - xs[0]));
        Assert.Equal(20f, Math.Abs(xs[2] - xs[1]));
        Assert.Equal(4, carriles.Count(c => c.x != xs[0] && c.x != xs[1] && c.x != xs[2]));
    }

    [Fact]
    public void CreadorObjetos_lasPiscinasEntreganYRecibenPorTipo()
    {
        using var p = new Partida();
        CreadorObjetos creador = componente<CreadorObjetos>();
        // The pool's children are grouped by type: child 1 holds the red platforms, 9 of them
        // while one is out, and child 4 holds the coins.
        Transform piscina = creador.piscina.transform;
        GameObject roja = creador.darPlataforma(CreadorObjetos.TipoPlataforma.ROJA);
        Assert.Null(roja.transform.parent);
        Assert.Equal(9, piscina.GetChild(1).childCount);
        // A returned platform goes back under its pool child and takes the pool's position.
        creador.devolverPlataforma(CreadorObjetos.TipoPlataforma.ROJA, roja);
        Assert.Equal((piscina.GetChild(1), piscina.position), (roja.transform.parent, roja.transform.position));
        var quebradizas = new List<GameObject>();
        // Breakable platforms have X scale 1.4. After ten have been taken, the next request throws
        // NullReferenceException.
        for (int i = 0; i < 10; i++) quebradizas.Add(creador.darPlataforma(CreadorObjetos.TipoPlataforma.QUEBRADIZA));
        Assert.All(quebradizas, q => Assert.Equal(1.4f, q.transform.localScale.x));
        Assert.Throws<NullReferenceException>(() => creador.darPlataforma(CreadorObjetos.TipoPlataforma.QUEBRADIZA));
        GameObject moneda = creador.darMoneda();
        Assert.Same(piscina.GetChild(4), moneda.transform.parent);
    }

    [Fact]
    public void NivelesYMundo_multiplicadorCompuestoMayorDistanciaYDatos()
    {
        using var p = new Partida();
        p.hastaJuego();
        NivelesAdmin niveles = componente<NivelesAdmin>();
        // Doubling, adding one and doubling again from 1 goes 2, 3, 6, so two coins then count as
        // 12.
        niveles.duplicarMultiplicadorMonedas();
        niveles.aumentarMultiplicadorMonedas();
        niveles.duplicarMultiplicadorMonedas();
        Assert.Equal(6, niveles.darMultiplicadorMonedas());
        niveles.agregarMonedas(2);
        Assert.Equal(12, niveles.darMonedas());

        var mundo = new Mundo();
        // evaluarNuevoPuntajeMaximo accepts only a strictly higher distance, so both an equal 100
        // and a lower 50 are rejected.
        Assert.True(mundo.evaluarNuevoPuntajeMaximo(100));
        Assert.False(mundo.evaluarNuevoPuntajeMaximo(100));
        Assert.False(mundo.evaluarNuevoPuntajeMaximo(50));
        mundo.cambiarEsferaActual(CreadorObjetos.TipoEsfera.XTONE);
        Assert.Equal((75f, 7f), (mundo.darEnfriamientoPoder(), mundo.darDuracionPoder()));
        // A fresh Mundo that loads the stored data gets back distance 100, sphere XTONE and
        // cooldown 75. After guardarSonido, a newly built Mundo loads sound as false.
        var leido = new Mundo();
        leido.cargarInformacion();
        Assert.Equal((100, CreadorObjetos.TipoEsfera.XTONE, 75f, true), (leido.darMayorDistancia(), leido.darEsferaActual(), leido.darEnfriamientoPoder(), leido.darSonido()));
        leido.guardarSonido();
        Assert.False(new Mundo().cargarSonido());
        // eliminarDatos clears the stored data but leaves this instance's maximum at 100; only a
        // reload shows the defaults.
        mundo.eliminarDatos();
        Assert.Equal(100, mundo.darMayorDistancia());
        leido.cargarInformacion();
        Assert.Equal((0, CreadorObjetos.TipoEsfera.BASIC, 0f, true), (leido.darMayorDistancia(), leido.darEsferaActual(), leido.darEnfriamientoPoder(), leido.darSonido()));
        // A stored sphere name that is not a TipoEsfera member makes loading throw
        // ArgumentException.
        PlayerPrefs.SetString("esferaActual", "ROJA");
        Assert.Throws<ArgumentException>(() => leido.cargarEsferaActual());
    }

    [Fact]
    public void Administrador_calculaElPicoDelSalto()
    {
        using var p = new Partida();
        Administrador admin = componente<Administrador>();
        // With gravity -36 the time to the peak is speed / 36, so 36 gives 1 and -18 gives -0.5.
        // The peak height for 36, 5, 1 is 5 + 36 - 18 = 23. The distance for 20, 5, 2 is 5 + 20 ×
        // 2 = 45.
        Assert.Equal(-36f, Physics.gravity.y);
        Assert.Equal(1f, admin.hallarTiempoParaAlturaMax(36));
        Assert.Equal(-0.5f, admin.hallarTiempoParaAlturaMax(-18));
        Assert.Equal(23f, admin.hallarAlturaMaxima(36, 5, 1));
        Assert.Equal(45f, admin.hallarDistanciaAlturaMaxima(20, 5, 2));
    }

    [Fact]
    public void Esfera_plataformaCercanaSaltoSinAcumularYUnEventoPorContacto()
    {
        using var p = new Partida();
        p.hastaJuego();
        sphereContr esfera = componente<sphereContr>();
        // With the player at Z 10, zPlatCercana(5) returns the platform at Z 20 and
        // zPlatCercana(70) one beyond 80, while 2000 finds none and returns null.
        jugador().transform.position = new Vector3(0, 0, 10);
        GameObject cercana = esfera.zPlatCercana(5);
        Assert.Equal(20f, cercana.transform.position.z);
        Assert.True(esfera.zPlatCercana(70).transform.position.z > 80);
        Assert.Null(esfera.zPlatCercana(2000));

        // The jump multipliers compound, 2 × 1.5 = 3, so landing on prefab.P.00 and pressing Jump
        // gives an upward speed of 45.
        esfera.multiplicarFuerzaSalto(2);
        esfera.multiplicarFuerzaSalto(1.5f);
        p.jugar("chocar prefab.P.00", "boton Jump");
        Assert.Equal(45f, jugador().GetComponent<Rigidbody>().velocity.y, 3);

        componente<Constructor>().crearMonedas(Constructor.TipoPlataforma.AZUL_LARGA_X2, jugador().transform.position + new Vector3(0, 0, 30), null);
        Collider[] monedas = Motor.darObjetos().Where(g => g.name == "prefab.M(Clone)" && g.transform.position.z > jugador().transform.position.z)
            .Select(g => g.GetComponent<Collider>()).ToArray();
        // Two coin contacts in the same frame add only one coin. After a frame passes, touching
        // the second coin again adds another.
        jugador().SendMessage("OnTriggerEnter", monedas[0]);
        jugador().SendMessage("OnTriggerEnter", monedas[1]);
        Assert.Equal(1, componente<NivelesAdmin>().darMonedas());
        Motor.ejecutarCuadro();
        jugador().SendMessage("OnTriggerEnter", monedas[1]);
        Assert.Equal(2, componente<NivelesAdmin>().darMonedas());
    }

    [Fact]
    public void MedidorHipervelocidad_pideElAgujeroUnaVezRetrocedeASieteYSoloSeReiniciaDesplegado()
    {
        using var p = new Partida();
        p.hastaJuego();
        medidorHipervelocidadContr medidor = componente<medidorHipervelocidadContr>();
        Animator animador = medidor.GetComponent<Animator>();
        Text mensaje = objeto("TextoPrincipal").GetComponent<Text>();
        // Before desplegar, neither reiniciar nor aumentarMoneda sets any animator trigger.
        medidor.reiniciar();
        Assert.False(animador.tieneTrigger("reiniciar"));
        medidor.aumentarMoneda();
        Assert.False(animador.tieneTrigger("moneda1"));

        medidor.desplegar();
        // Once the meter is deployed, the tenth coin shows the shortcut message and the eleventh
        // does not show it again. retroceso drops the count to seven, so three more coins reach
        // ten and show the message again.
        for (int i = 0; i < 10; i++) medidor.aumentarMoneda();
        Assert.Equal("SPACE AND TIME SHORCUT", mensaje.text);
        mensaje.text = "";
        medidor.aumentarMoneda();
        Assert.Equal("", mensaje.text);
        medidor.retroceso();
        for (int i = 0; i < 3; i++) medidor.aumentarMoneda();
        Assert.Equal("SPACE AND TIME SHORCUT", mensaje.text);
        // Once deployed, reiniciar sets the reiniciar trigger and leaves moneda10 unset.
        medidor.reiniciar();
        Assert.True(animador.tieneTrigger("reiniciar"));
        Assert.False(animador.tieneTrigger("moneda10"));
    }

    [Fact]
    public void ZonaDificultad_etiquetaYZonaNuevaSoloMasAllaDeLaMayorDistancia()
    {
        using var p = new Partida();
        // The stored best distance of 2000 is read by the game after reiniciarPrograma.
        PlayerPrefs.SetInt("mayorDistancia", 2000);
        PlayerPrefs.Save();
        p.reiniciarPrograma();
        p.hastaJuego();
        Assert.Equal("GRAVITATIONAL FIELD TRANSITION", objeto("ZonaLimite").GetComponent<TextMesh>().text);
        // Entering the limit changes its label and hides Marte. Moving on and entering again
        // places the limit at Z 4500, shows Marte and raises the multiplier to x3.
        p.jugar("entrar ZonaLimite");
        Assert.Equal(("COSMOLOGICAL HORIZON", false), (objeto("ZonaLimite").GetComponent<TextMesh>().text, objeto("Marte").activeSelf));
        p.jugar("entrar zonaSiguiente", "entrar ZonaLimite");
        Assert.Equal((4500f, true, "x3"), (objeto("ZonaLimite").transform.position.z, objeto("Marte").activeSelf, texto("Multiplicador")));
        // inicializarZona moves the limit to the given Z and restores the first label.
        componente<zonaDificultadContr>().inicializarZona(1500);
        Assert.Equal((1500f, "GRAVITATIONAL FIELD TRANSITION"), (objeto("ZonaLimite").transform.position.z, objeto("ZonaLimite").GetComponent<TextMesh>().text));
    }

    [Fact]
    public void Planetas_segunLaMayorDistanciaElSiguientePorZonaYGuardarVuelveATierra()
    {
        using var p = new Partida();
        Planetas planetas = componente<Planetas>();
        planetas.guardarPlanetasMenuPrincipal();
        // With a best distance of 4001, planets 2 to 4 are shown, and with 2000 only planet 2;
        // saving hides them all.
        planetas.construirPlanetasDescubrimientoSistemaSolar(4001);
        Assert.Equal(new[] { false, false, true, true, true }, planetas.SistemaSolar.Select(s => s.activeSelf));
        planetas.guardarPlanetasDescubrimientoSistemaSolar(4001);
        Assert.All(planetas.SistemaSolar, s => Assert.False(s.activeSelf));

        planetas.construirPlanetasDescubrimientoSistemaSolar(2000);
        Assert.Equal(new[] { false, false, true, false, false }, planetas.SistemaSolar.Select(s => s.activeSelf));
        // Each new zone reached reveals the next planet: first index 3 at (-300, 0, 3000), then
        // index 4 together with its first child. After saving, the next zone starts again at index
        // 3.
        planetas.nuevaZonaAlcanzada();
        Assert.Equal(new Vector3(-300, 0, 3000), planetas.SistemaSolar[3].transform.position);
        planetas.nuevaZonaAlcanzada();
        Assert.True(planetas.SistemaSolar[4].activeSelf && planetas.SistemaSolar[4].transform.GetChild(0).gameObject.activeSelf);
        planetas.guardarPlanetasDescubrimientoSistemaSolar(2000);
        Assert.All(planetas.SistemaSolar, s => Assert.False(s.activeSelf));
        planetas.nuevaZonaAlcanzada();
        Assert.True(planetas.SistemaSolar[3].activeSelf);
    }

    [Fact]
    public void Interfaz_puntajeProgresivoEnfriamientoEnSegundosRealesYCuentaRegresiva()
    {
        using var p = new Partida();
        p.hastaJuego("xtone");
        puntajeContr puntaje = componente<puntajeContr>();
        // For a target of 10 over 1 second, the score value is 10 at once while the label starts
        // at 1 and reads 10 after 1.1 s. A change of -3 over 0.3 s brings it to 7.
        puntaje.cambiarPuntajeProgresivamenteObjetivo(10, 1);
        Assert.Equal((10, "1"), (puntaje.darPuntaje(), texto("Puntaje")));
        p.jugar("esperar 1.1");
        Assert.Equal("10", texto("Puntaje"));
        puntaje.cambiarPuntajeProgresivamente(-3, 0.3f);
        p.jugar("esperar 0.5");
        Assert.Equal("7", texto("Puntaje"));

        poderContr poder = componente<poderContr>();
        // The animator speed of 0.4 equals 1 / 2.5. Although the game runs at speed 0.5, 3.1 s
        // later the power is enabled again, the label reads -0.5 and the animator speed is back at
        // 1.
        poder.inicializarPoder(CreadorObjetos.TipoEsfera.XTONE, 2.5f);
        p.jugar("pulsar cambiarVelocidadJuego 0.5");
        poder.cambiarHabilitado(false);
        poder.activarEnfriamientoPoder();
        Assert.Equal(0.4f, poder.GetComponent<Animator>().speed);
        p.jugar("esperar 3.1");
        Assert.Equal(("-0.5", true, 1f), (texto("EnfriamientoPoder"), poder.darHabilitado(), poder.GetComponent<Animator>().speed));
        // BASIC disables the power and hides its icon.
        poder.inicializarPoder(CreadorObjetos.TipoEsfera.BASIC, 0);
        Assert.Equal((false, false), (poder.darHabilitado(), objeto("IconoPoder").activeSelf));

        p.jugar("pulsar cambiarVelocidadJuego 1");
        // Counting down from 2 shows 2, 1 and then go!!! one second apart, and the display is
        // hidden one second after that.
        componente<InterfazAdmin>().activarCuentaRegresiva(2);
        var vistos = new List<string> { texto("CuentaRegresiva") };
        for (int i = 0; i < 2; i++) { p.jugar("esperar 1"); vistos.Add(texto("CuentaRegresiva")); }
        Assert.Equal(new[] { "2", "1", "go!!!" }, vistos);
        p.jugar("esperar 1");
        Assert.False(objeto("CuentaRegresiva").activeSelf);
    }

    [Fact]
    public void Camara_sigueConXFijaSuavizaYZVibraYVuelveYGiraSobreCadaEje()
    {
        using var p = new Partida();
        camaraContr camara = componente<camaraContr>();
        var objetivo = new GameObject("objetivo");
        objetivo.transform.position = new Vector3(10, 10, 10);
        Camera.main.transform.position = Vector3.zero;
        // With the target at (10,10,10) and offsets 1, 2 and 3, x is set to 11 at once. y and z
        // ease from 0 toward 12 and 13 by the same fraction, so z / y stays 13 / 12.
        camara.seguirObjetivo(objetivo.transform, 1, 2, 3, 5);
        p.jugar("esperar 0.1");
        Vector3 posicion = camara.transform.position;
        Assert.Equal(11f, posicion.x);
        Assert.InRange(posicion.y, 1f, 11f);
        Assert.Equal(13f / 12f, posicion.z / posicion.y, 4);
        camara.pararSeguirObjeto();
        // A vibration of strength 0 leaves x at 11.
        camara.activarVibracion(0);
        p.jugar("esperar 0.5");
        Assert.Equal(11f, camara.transform.position.x);

        camara.transform.rotation = Quaternion.identity;
        // verAbajo followed by actiNormalizar returns the rotation to identity.
        camara.verAbajo();
        p.jugar("esperar 1");
        camara.actiNormalizar();
        p.jugar("esperar 1");
        Assert.True(Quaternion.Angle(camara.transform.rotation, Quaternion.identity) < 0.01f);
        // The second flag turns the camera 20 degrees about Y and the third flag about Z, each
        // within 1.1 degrees after one second.
        camara.rotarCamara(false, true, false, 0.5f, 20);
        p.jugar("esperar 1");
        Assert.True(Quaternion.Angle(camara.transform.rotation, Quaternion.Euler(0, 20, 0)) < 1.1f);
        camara.transform.rotation = Quaternion.identity;
        camara.rotarCamara(false, false, true, 0.5f, 20);
        p.jugar("esperar 1");
        Assert.True(Quaternion.Angle(camara.transform.rotation, Quaternion.Euler(0, 0, 20)) < 1.1f);
    }

    [Fact]
    public void Sonido_pistasEfectosSegundaFuenteSilencioYTono()
    {
        using var p = new Partida();
        SonidoAdmin sonido = componente<SonidoAdmin>();
        AudioSource[] fuentes = sonido.fuentes;
        // Theme indices 8 and 4 load named clips on source 0, while index 11 leaves it without a
        // clip.
        sonido.reproducirTemaFondo(8);
        Assert.Equal("temas/Distancia_maxima", fuentes[0].clip.name);
        sonido.reproducirTemaFondo(11);
        Assert.Null(fuentes[0].clip);
        // Effects 3, 2 and 0 leave the credit sound on source 1 and the short red-platform impulse
        // on source 2.
        sonido.reproducirEfectoSonido(3);
        sonido.reproducirEfectoSonido(2);
        sonido.reproducirEfectoSonido(0);
        Assert.Equal(("efectos/Sphere Credit Sound", "efectos/PlataformaRojaImpulsoCorto"), (fuentes[1].clip.name, fuentes[2].clip.name));

        sonido.reproducirTemaFondo(10);
        // While sound is off, a new theme still loads but stays muted and not playing, and effect
        // 1 does not replace source 2's clip. activar unmutes the theme and plays it.
        sonido.desactivarSonido();
        sonido.reproducirTemaFondo(4);
        sonido.reproducirEfectoSonido(1);
        Assert.Equal(("temas/Menu_final", false, true), (fuentes[0].clip.name, fuentes[0].isPlaying, fuentes[0].mute));
        Assert.Equal("efectos/PlataformaRojaImpulsoCorto", fuentes[2].clip.name);
        sonido.activar();
        Assert.True(fuentes[0].isPlaying && !fuentes[0].mute);

        // Slow sound brings the pitch to 0.8 within 0.6 s, and fast sound brings it back to 1.
        sonido.activarSonidoLento();
        p.jugar("esperar 0.6");
        Assert.Equal(0.8f, fuentes[0].pitch, 3);
        sonido.activarSonidoRapido();
        p.jugar("esperar 0.6");
        Assert.Equal(1f, fuentes[0].pitch, 3);
    }
}
