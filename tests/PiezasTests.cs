/*
 * Exercises the game's standalone pieces by building GameObjects and advancing frames through
 * Motor: language texts, the user profile, the queue and linked lists, touch swipes, icons, fading
 * signs, movers, moving platforms and the size printer. Each test gets a new instance whose
 * constructor resets Motor, so it sees only the objects it creates. Tests that change
 * CultureInfo.CurrentCulture rely on Dispose to restore the culture captured at construction.
 * Timing assertions count frames: segundos turns seconds into frames at 60 per second, and pieza
 * makes a fresh named GameObject carrying one component.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The game's texts, its user profile, its lists and its small components, each run through frames.</summary>
public class PiezasTests : IDisposable
{
    /// <summary>
    /// Captured when the instance is built, before the test body changes the culture, so Dispose
    /// can put it back and no culture leaks into the next test.
    /// </summary>
    private readonly CultureInfo cultura = CultureInfo.CurrentCulture;

    public PiezasTests() { Motor.reiniciar(); }

    public void Dispose() { CultureInfo.CurrentCulture = cultura; }

    static void segundos(float pSegundos)
    {
        // Frames are counted at 60 per second and rounded, so 0.1 s runs 6 frames, 2.1 s runs 126
        // and 2.5 s runs 150.
        for (int i = 0; i < Math.Round(pSegundos * 60); i++) Motor.ejecutarCuadro();
    }

    /// <summary>
    /// The default name "pieza" matters only where a test reads the name back, as Size does with
    /// "bloque".
    /// </summary>
    static T pieza<T>(string pNombre = "pieza") where T : Component, new() { return new GameObject(pNombre).AddComponent<T>(); }

    [Fact]
    public void TextoAdmin_tomaElIdiomaDeLaMaquinaYCambiaDeIdioma()
    {
        // The culture is French before the first frame runs, and that frame makes TextoAdmin pick
        // FR.
        CultureInfo.CurrentCulture = new CultureInfo("fr-FR");
        TextoAdmin textos = pieza<TextoAdmin>();
        Motor.ejecutarCuadro();
        Assert.Equal(TextoAdmin.FR, textos.getLanguage());
        Assert.Equal("MEILLEUR SCORE", textos.getMessage(0));
        textos.setLanguage(TextoAdmin.ES);
        Assert.Equal("TOQUE PARA JUGAR", textos.getMessage(1));
        // An unknown language name falls back to English text rather than keeping the previous
        // Spanish one.
        textos.setLanguage("Klingon");
        Assert.Equal("HIGH SCORE", textos.getMessage(0));
        Assert.Equal(new[] { TextoAdmin.ES, TextoAdmin.EN, TextoAdmin.FR, TextoAdmin.DE, TextoAdmin.IT, TextoAdmin.PT,
            TextoAdmin.RU, TextoAdmin.ZH, TextoAdmin.JA }, textos.getLanguages());
    }

    [Fact]
    public void Usuario_cicloDeIdiomasPuntajePreferenciasYOrdenPorNombre()
    {
        // Usuario reads the current culture when it is constructed, so pt-BR gives Portuguese, and
        // borrarDatos later returns to this same language.
        CultureInfo.CurrentCulture = new CultureInfo("pt-BR");
        var usuario = new Usuario("Zoe");
        Assert.Equal(SystemLanguage.Portuguese, usuario.darIdioma());
        usuario.avanzarIdioma();
        Assert.Equal(SystemLanguage.Japanese, usuario.darIdioma());
        // Asking to advance up to Dutch leaves the language at Japanese, while asking for German
        // reaches it and stops there.
        usuario.avanzarIdiomaHasta(SystemLanguage.Dutch);
        Assert.Equal(SystemLanguage.Japanese, usuario.darIdioma());
        usuario.avanzarIdiomaHasta(SystemLanguage.German);
        Assert.Equal(SystemLanguage.German, usuario.darIdioma());

        // nuevoPuntaje returns true only for a score above the stored maximum, so a second, equal
        // 50 is rejected.
        Assert.True(usuario.nuevoPuntaje(50));
        Assert.False(usuario.nuevoPuntaje(50));
        // Both toggles flip their default of true to false, which the reset below shows are the
        // defaults.
        usuario.actDesMusica();
        usuario.actDesEfectos();
        usuario.cambiarControl(Usuario.Controles.BOTONES);
        usuario.cambiarXphere(Usuario.Xpheres.XTONE);
        Assert.Equal((50, false, false, Usuario.Controles.BOTONES, Usuario.Xpheres.XTONE),
            (usuario.darPuntajeMax(), usuario.darMusicPref(), usuario.darEfectosPref(), usuario.darControl(), usuario.darXphere()));
        usuario.borrarDatos();
        Assert.Equal((0, true, true, Usuario.Controles.ACELEROMETRO, Usuario.Xpheres.XPHERE, SystemLanguage.Portuguese),
            (usuario.darPuntajeMax(), usuario.darMusicPref(), usuario.darEfectosPref(), usuario.darControl(), usuario.darXphere(), usuario.darIdioma()));

        var usuarios = new List<Usuario> { usuario, new Usuario("Ana"), new Usuario("Luis") };
        // Sort uses Usuario's own comparison, which orders the users by name here.
        usuarios.Sort();
        Assert.Equal(new[] { "Ana", "Luis", "Zoe" }, usuarios.ConvertAll(u => u.darNombre()));
    }

    [Fact]
    public void Listas_colaSimpleCiclicaYCiclicaDoble()
    {
        var cola = new Cola<int>();
        cola.encolar(1);
        cola.encolar(2);
        // desencolar on the empty queue returns default(int), which is 0, instead of throwing.
        Assert.Equal(new[] { 1, 2, 0 }, new[] { cola.desencolar(), cola.desencolar(), cola.desencolar() });
        Assert.True(cola.isEmpty());

        var simple = new ListaEncadenadaSimple<string>();
        simple.addLast("b");
        simple.addFirst("a");
        simple.addLast("c");
        Assert.Equal(("a", "c", 3), (simple.first().getElement(), simple.last().getElement(), simple.size()));
        // After vaciar, a single addLast makes one node both first and last, with size 1.
        simple.vaciar();
        simple.addLast("d");
        Assert.Equal(("d", "d", 1), (simple.first().getElement(), simple.last().getElement(), simple.size()));

        var ciclica = new ListaEncadenadaCiclica<int>();
        ciclica.addLast(2);
        ciclica.addLast(3);
        ciclica.addFirst(1);
        Assert.Same(ciclica.first(), ciclica.last().getNext());
        // advance rotates the ring 1,2,3 by one, so the head becomes 2 and the tail 1; removing
        // the head of 2,3,1 then leaves 3,1 with size 2.
        ciclica.advance();
        Assert.Equal((2, 1), (ciclica.primero(), ciclica.ultimo()));
        ciclica.removeFirst();
        Assert.Equal((3, 1, 2), (ciclica.primero(), ciclica.ultimo(), ciclica.size()));
        // Emptying the ring and adding one element makes that node its own successor.
        ciclica.removeFirst();
        ciclica.removeFirst();
        ciclica.addLast(8);
        Assert.Equal((8, 8, 1), (ciclica.primero(), ciclica.ultimo(), ciclica.size()));
        Assert.Same(ciclica.first(), ciclica.first().getNext());

        var doble = new ListaEncadenadaCiclicaDoble<int>();
        doble.addFirst(3);
        doble.addFirst(2);
        doble.addFirst(1);
        // The three addFirst calls build 1,2,3, and avanzar gives head 2 and tail 1. Two
        // retroceder calls then step back to 1,2,3 and on to 3,1,2, so the head is 3 and the tail
        // 2.
        doble.avanzar();
        Assert.Equal((2, 1), (doble.primero(), doble.ultimo()));
        doble.retroceder();
        doble.retroceder();
        Assert.Equal((3, 2), (doble.primero(), doble.ultimo()));
        // Removing head 3 leaves 1,2, and both the next link and the previous link still close the
        // ring.
        doble.removeFirst();
        Assert.Equal((1, 2, 2), (doble.primero(), doble.ultimo(), doble.size()));
        Assert.Same(doble.first(), doble.last().darSiguiente());
        Assert.Same(doble.last(), doble.first().darAnterior());
        doble.removeFirst();
        doble.removeFirst();
        doble.addFirst(8);
        Assert.Equal((8, 8, 1), (doble.primero(), doble.ultimo(), doble.size()));
        Assert.Same(doble.first(), doble.first().darSiguiente());
    }

    [Fact]
    public void Toque_deslizarElDedoDaSuDireccion()
    {
        sphereTouchContr toque = pieza<sphereTouchContr>();
        Motor.ejecutarCuadro();
        // The finger goes from (10,10) to (-30,20), a move of -40 in x and +10 in y, and this
        // swipe reads as "Izquierda".
        Input.cambiarToques(new Touch { phase = TouchPhase.Began, position = new Vector2(10, 10) });
        Motor.ejecutarCuadro();
        Input.cambiarToques(new Touch { phase = TouchPhase.Ended, position = new Vector2(-30, 20) });
        Motor.ejecutarCuadro();
        Assert.Equal("Izquierda", toque.revisarAccionToque());
    }

    [Fact]
    public void Iconos_deConfiguracionYContadorDeMonedas()
    {
        controladorMCIcono icono = pieza<controladorMCIcono>();
        // The icon writes its sprite into this Image. It copies height from the 100 by 40
        // RectTransform into the child Text used as the language label.
        icono.gameObject.AddComponent<Image>();
        icono.gameObject.AddComponent<RectTransform>().sizeDelta = new Vector2(100, 40);
        Text etiqueta = new GameObject("etiqueta").AddComponent<Text>();
        etiqueta.transform.SetParent(icono.transform);
        // Only these two sprites are registered. The effects update below leaves the Image's
        // sprite null.
        Resources.registrar("sprite.MC.02", new Sprite("MC.02"));
        Resources.registrar("sprite.MC.06", new Sprite("MC.06"));
        icono.actualizarIdioma("ES");
        Assert.Equal("ES", etiqueta.text);
        // The label's width becomes 77 against the parent's 100, while its height copies the
        // parent's 40.
        Assert.Equal(77f, etiqueta.rectTransform.sizeDelta.x, 3);
        Assert.Equal(40f, etiqueta.rectTransform.sizeDelta.y);
        icono.actualizarMusiPref(false);
        Assert.Equal("MC.02", icono.GetComponent<Image>().sprite.name);
        icono.actualizarControl(Usuario.Controles.ACELEROMETRO);
        Assert.Equal("MC.06", icono.GetComponent<Image>().sprite.name);
        icono.actualizarEfecPref(true);
        Assert.Null(icono.GetComponent<Image>().sprite);

        controladorContadorMonedas contador = pieza<controladorContadorMonedas>();
        // The layout is an empty "fondo" followed by "cifra", with a Text under "cifra"; this is
        // where the counter writes its number.
        new GameObject("fondo").transform.SetParent(contador.transform);
        GameObject cifra = new GameObject("cifra");
        cifra.transform.SetParent(contador.transform);
        Text texto = new GameObject("texto").AddComponent<Text>();
        texto.transform.SetParent(cifra.transform);
        // cambiarMonedas sets the count to 5 and agregarMonedas adds 3, so both the count and the
        // label show 8.
        contador.cambiarMonedas(5);
        contador.agregarMonedas(3);
        Assert.Equal((8, "8"), (contador.darMonedas(), texto.text));
    }

    [Fact]
    public void Letreros_titilanSeEncienden_YSeDesvanecen()
    {
        Text texto = pieza<Text>();
        texto.gameObject.AddComponent<TTPContr>();
        var alfas = new List<float>();
        // Over 60 frames TTPContr makes the Text's alpha blink. Its lowest value lies between 0.25
        // and 0.28, and by the last frame it has climbed more than 0.1 above that.
        for (int i = 0; i < 60; i++) { Motor.ejecutarCuadro(); alfas.Add(texto.color.a); }
        float minimo = alfas.Min();
        Assert.InRange(minimo, 0.25f, 0.28f);
        Assert.True(alfas[59] > minimo + 0.1f);

        GameObject letrero = new GameObject("letrero");
        letrero.AddComponent<TextMesh>();
        letreroContr luz = letrero.AddComponent<letreroContr>();
        luz.color = new Color(0.8f, 0.4f, 0f);
        // After 6 frames the red channel is still under 0.2, and after 126 more it has reached the
        // target 0.8, so the sign lights up over about two seconds.
        segundos(0.1f);
        Assert.True(letrero.GetComponent<TextMesh>().color.r < 0.2f);
        segundos(2.1f);
        Assert.Equal(0.8f, letrero.GetComponent<TextMesh>().color.r, 3);
        // eliminar fades the sign out and destroys its GameObject within about two seconds.
        // Unity's overloaded == reports the destroyed object as null.
        luz.eliminar();
        segundos(2.1f);
        Assert.True(letrero == null);
    }

    [Fact]
    public void Movimientos_billboardLevitarGirarYSeguir()
    {
        Camera camara = pieza<Camera>("camara");
        // Turning the camera 90 degrees about Y keeps the billboard's copied rotation distinct
        // from identity.
        camara.transform.rotation = Quaternion.Euler(0, 90, 0);
        CameraFacingBillboard cartel = pieza<CameraFacingBillboard>();
        cartel.m_Camera = camara;
        Transform levita = pieza<sphereLevitar>().transform;
        Transform izquierda = pieza<configLContr>().transform;
        Transform derecha = pieza<configSContr>().transform;
        perseguidorContr perseguidor = pieza<perseguidorContr>();
        particulasFollow particulas = pieza<particulasFollow>();
        particulas.objetivo = camara.gameObject;
        particulas.activo = true;
        spriteSkyboxCtrl cielo = pieza<spriteSkyboxCtrl>();
        cielo.camTarget = camara.transform;
        cielo.fondo = new GameObject("fondo");
        new GameObject("hijo").transform.SetParent(cielo.fondo.transform);

        // One frame starts every piece before the follower gets its target. The camera then jumps
        // and 150 frames run.
        Motor.ejecutarCuadro();
        perseguidor.seguirObjetivo(camara.transform);
        camara.transform.position = new Vector3(3, 4, 50);
        segundos(2.5f);
        Assert.True(cartel.transform.rotation == camara.transform.rotation);
        // After 150 frames the levitating object is near height 1.5.
        Assert.Equal(1.5f, levita.position.y, 1);
        // The two config rotators turn 0.3 degrees per frame in opposite directions about Z. The
        // 151 frames are the first frame plus the 150 run by segundos(2.5).
        Assert.True(izquierda.rotation == Quaternion.Euler(0, 0, 0.3f * 151));
        Assert.True(derecha.rotation == Quaternion.Euler(0, 0, -0.3f * 151));
        Assert.Equal(camara.transform.position, perseguidor.transform.position);
        Assert.Equal(camara.transform.position, particulas.transform.position);
        // The skybox background's child ends at the camera's z of 50 with x and y at zero, so it
        // follows depth only.
        Assert.Equal(new Vector3(0, 0, 50), cielo.fondo.transform.GetChild(0).position);
        perseguidor.pararSeguirObjeto();
        camara.transform.position = Vector3.zero;
        Motor.ejecutarCuadro();
        // After pararSeguirObjeto the follower keeps the camera's last position even when the
        // camera moves back to the origin.
        Assert.Equal(new Vector3(3, 4, 50), perseguidor.transform.position);
    }

    [Fact]
    public void Plataformas_moviles_rielVaivenYGiro()
    {
        // pintarRiel clones this registered prefab, which is why the rail is found under the name
        // prefab.Riel(Clone).
        Resources.registrar("prefab.Riel", new GameObject("prefab.Riel"));
        plataformaMH horizontal = pieza<plataformaMH>();
        horizontal.cambiarPuntoA(new Vector3(0, 0, 10));
        horizontal.cambiarPuntoB(new Vector3(6, 0, 10));
        horizontal.cambiarVelocidad(plataformaMH.RAPIDO);
        horizontal.pintarRiel();
        GameObject riel = GameObject.Find("prefab.Riel(Clone)");
        // With A at (0,0,10) and B at (6,0,10), the rail sits at the midpoint x 3, one unit below
        // at y -1. Its Y scale is 3, half of the 6-unit span.
        Assert.Equal((new Vector3(3, -1, 10), 3f), (riel.transform.position, riel.transform.localScale.y));
        horizontal.mover();
        plataformaMV vertical = pieza<plataformaMV>();
        vertical.cambiarPuntoA(new Vector3(0, 4, 0));
        vertical.cambiarPuntoB(new Vector3(0, -4, 0));
        vertical.cambiarVelocidad(plataformaMV.LENTO);
        vertical.mover();
        Transform giratoria = pieza<plataformaG>().transform;
        segundos(1);
        // After one second the fast horizontal platform is at x 3, and the slow vertical one has
        // gone from y 4 down to -2. The rotating one has turned 40.5 degrees about Z.
        Assert.Equal(3f, horizontal.transform.position.x, 0);
        Assert.Equal(-2f, vertical.transform.position.y, 1);
        Assert.True(giratoria.rotation == Quaternion.Euler(0, 0, 40.5f), giratoria.rotation.z.ToString());
        segundos(1);
        // One more second brings the horizontal platform back to between x 0 and 0.2.
        Assert.InRange(horizontal.transform.position.x, 0f, 0.2f);
        horizontal.eliminarRiel();
        // The rail is gone from Find only after the frame that follows eliminarRiel.
        Motor.ejecutarCuadro();
        Assert.Null(GameObject.Find("prefab.Riel(Clone)"));
    }

    [Fact]
    public void Size_escribeElTamanoDeSuRenderer()
    {
        var salida = new StringWriter();
        TextWriter anterior = Console.Out;
        // Console output is redirected while the frame runs so Size's printed line can be read. It
        // is restored in finally even if the frame throws.
        Console.SetOut(salida);
        try
        {
            MeshRenderer malla = pieza<MeshRenderer>("bloque");
            malla.transform.localScale = new Vector3(2, 1, 5);
            malla.gameObject.AddComponent<Size>();
            Motor.ejecutarCuadro();
        }
        finally { Console.SetOut(anterior); }
        // For scale 2,1,5 Size prints the object's name followed by x 2, y 1 and z 5.
        Assert.Equal("bloque: x: 2 y: 1 z: 5", salida.ToString().Trim());
    }
}
