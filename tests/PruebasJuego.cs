// One short test for each thing the game does, then the rules that those rest on. Each drives
// the game as the example joins it, from a fresh state; that state is static, so they run one at a time.
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class PruebasJuego
{
    // The static fields of the game and of both stand-ins, as they are before anything has run.
    static readonly (FieldInfo campo, object valor)[] inicio = new[] { typeof(ControlAxes), typeof(Engine), typeof(BannerView) }
        .SelectMany(t => t.Assembly.GetTypes())
        .Where(t => !t.ContainsGenericParameters)
        .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
        .Where(f => !f.IsInitOnly && !f.IsLiteral)
        .Select(f => (f, f.GetValue(null)))
        .ToArray();

    readonly StringWriter salida = new StringWriter();

    public PruebasJuego()
    {
        foreach (var (campo, valor) in inicio)
            campo.SetValue(null, valor is IEnumerable && !(valor is string) ? Activator.CreateInstance(valor.GetType()) : valor);
        Console.SetOut(salida);
        Ejemplo.Iniciar();
    }

    static void Correr(params string[] lineas) => Array.ForEach(lineas, Ejemplo.Ejecutar);

    static GameObject Obj(string nombre) => GameObject.Find(nombre);

    static ControlAxes Axes => Obj("Scripter").GetComponent<ControlAxes>();

    string[] Lineas(string que) => salida.ToString().Split('\n').Select(l => l.Trim()).Where(l => l.Contains(que)).ToArray();

    // From Splash into level 1 with the given axe, as a player would.
    static void Jugar(int hacha = 1) => Correr("tap ControlMenuSplash AbrirMenuJuego", "level 1", "tap SelectorMenu Comenzar" + hacha);

    static void CargarEscenario(string axe, int nivel)
    {
        PlayerPrefs.SetString("Axe", axe);
        PlayerPrefs.SetInt("nivel", nivel);
        SceneManager.LoadScene("EscenarioAxe");
        Correr("wait 0.05");
    }

    [Fact]
    public void Sonido_se_apaga_se_guarda_y_se_restaura_al_volver_a_splash()
    {
        Correr("tap ControlMenuSplash OnOffPulsado");
        Assert.Equal(0, AudioListener.volume);
        Assert.Equal("spOff", Obj("ControlMenuSplash").GetComponent<ControlMenuSplash>().audio_button.image.overrideSprite.name);
        Assert.Equal(0, PlayerPrefs.GetFloat("volume", 1));

        Correr("tap ControlMenuSplash AbrirMenuJuego", "tap ControlMenuGlobal VolverSplash");
        var boton = Obj("ControlMenuSplash").GetComponent<ControlMenuSplash>().audio_button;
        Assert.Equal(0, AudioListener.volume);
        Assert.Equal("sound_off", boton.image.overrideSprite.name);

        Correr("tap ControlMenuSplash OnOffPulsado");
        Assert.Equal(1, AudioListener.volume);
        Assert.Equal("spON", boton.image.overrideSprite.name);
        Assert.Equal(1, PlayerPrefs.GetFloat("volume", 0));
    }

    [Fact]
    public void Navegacion_entre_paneles_escenas_y_enlaces()
    {
        Correr("tap ControlMenuSplash PulsarOpciones");
        Assert.NotNull(Obj("MenuOpciones"));
        Assert.Null(Obj("PanelSplash"));
        Correr("tap ControlMenuSplash SalirOpciones");
        Assert.Null(Obj("MenuOpciones"));
        Assert.NotNull(Obj("PanelSplash"));

        Correr("tap ControlMenuSplash PoliticasPrivacidad", "tap ControlMenuSplash RateUs");
        var enlaces = Lineas("[Application] OpenURL ");
        Assert.Equal(2, enlaces.Length);
        Assert.StartsWith("[Application] OpenURL http://", enlaces[0]);
        Assert.StartsWith("[Application] OpenURL market://details?id=", enlaces[1]);

        foreach (var (tap, escena) in new[] {
            ("ControlMenuSplash AbrirMenuJuego", "MenuArcade"), ("LevelManager Volver", "Splash"),
            ("ControlMenuSplash AbrirMenuJuego", "MenuArcade"), ("ControlMenuGlobal VolverSplash", "Splash"),
            ("ControlMenuSplash AbrirMenuJuego", "MenuArcade"), ("ControlMenuGlobal LanzarGo", "MenuArcade") })
        {
            Correr("tap " + tap);
            Assert.Equal(escena, Engine.sceneName);
        }
        Correr("level 1", "tap SelectorMenu Volver");
        Assert.Equal("MenuArcade", Engine.sceneName);
    }

    [Fact]
    public void Rejilla_de_16_niveles_con_solo_el_primero_abierto()
    {
        Correr("tap ControlMenuSplash AbrirMenuJuego");
        var spacer = Obj("Spacer").transform;
        Assert.Equal(16, spacer.childCount);
        for (int i = 0; i < 16; i++)
        {
            Assert.Equal((i + 1).ToString(), spacer.GetChild(i).GetComponentInChildren<Text>().text);
            Assert.Equal(i == 0 ? 1 : 0, PlayerPrefs.GetInt("LP_level-" + (i + 1), -1));
            Assert.Equal(i != 0, spacer.GetChild(i).Find("LockImage").gameObject.activeSelf);
        }

        // A locked level has no listener: the click does nothing.
        Correr("level 2");
        Assert.Equal("MenuArcade", Engine.sceneName);
        Assert.False(PlayerPrefs.HasKey("nivel"));

        Correr("level 1");
        Assert.Equal("SeleccionHachaArcade", Engine.sceneName);
        Assert.Equal(1, PlayerPrefs.GetInt("nivel"));
    }

    [Fact]
    public void Elegir_hacha_muestra_un_modelo_y_guarda_la_eleccion()
    {
        Correr("tap ControlMenuSplash AbrirMenuJuego", "level 1", "tap SelectorHacha SelectAxe5");
        for (int i = 1; i <= 7; i++) Assert.Equal(i == 5, Obj("Modelo" + i) != null);

        Correr("tap SelectorMenu Comenzar5");
        Assert.Equal("5", PlayerPrefs.GetString("Axe"));
        Assert.Equal("EscenarioAxe", Engine.sceneName);
    }

    [Fact]
    public void Nivel_empieza_con_el_hacha_elegida_su_escena_y_sus_dianas()
    {
        Jugar(hacha: 4);
        var hacha = Obj("Hacha(Clone)").transform;
        Assert.Equal("Spot", hacha.parent.name);
        Assert.NotNull(hacha.Find("Modelo4"));
        Assert.NotNull(Obj("Escena1(Clone)"));
        Assert.NotNull(Obj("Dianas1(Clone)"));
        Assert.Equal(25, Axes.axeDisponibles);
        Assert.Equal(2, Axes.numObj);
        Assert.Equal("x 25", Obj("ContadorAxe").GetComponent<Text>().text);
    }

    [Fact]
    public void Sin_hacha_guardada_no_hay_hacha_y_el_nivel_0_no_construye_nada()
    {
        CargarEscenario("", 13);
        Assert.Null(Obj("Hacha(Clone)"));
        Assert.NotNull(Obj("Escena4(Clone)"));
        Assert.Equal(5, Axes.axeDisponibles);
        Assert.Equal(3, Axes.numObj);

        CargarEscenario("1", 0);
        Assert.NotNull(Obj("Hacha(Clone)"));
        Assert.DoesNotContain(Engine.Roots(), o => o.name.StartsWith("Escena") || o.name.StartsWith("Dianas"));
        Assert.Equal(0, Axes.axeDisponibles);
    }

    [Fact]
    public void Lanzar_con_un_deslizamiento()
    {
        Jugar();
        Correr("swipe 500 200 600 1500");
        var lanzada = Obj("AxeLanzada");
        Assert.Contains("[Rigidbody] Hacha(Clone) AddForce (50, 500, 500)", Lineas("AddForce"));
        Assert.Contains("[Animator] Giro SetBool girar True", Lineas("SetBool"));
        Assert.Contains("[AudioSource] AxeLanzada Play", Lineas("Play"));
        Assert.Equal(10, lanzada.transform.Find("Modelo1").localEulerAngles.z);
        Assert.Null(lanzada.GetComponent<Lanzar>());
        Assert.Equal("x 24", Obj("ContadorAxe").GetComponent<Text>().text);

        Assert.Null(Obj("Hacha(Clone)"));
        Correr("wait 0.5");
        Assert.NotNull(Obj("Hacha(Clone)"));
        Correr("wait 9.4");
        Assert.NotNull(Obj("AxeLanzada"));
        Correr("wait 0.1");
        Assert.Null(Obj("AxeLanzada"));
    }

    // direction = start - end; x is clamped to -300..400, and the angle of y/x picks the tilt.
    [Theory]
    [InlineData("1000 200 100 300", "(-200, 50, 500)", 0)]
    [InlineData("0 0 500 1000", "(150, 500, 500)", 20)]
    [InlineData("0 0 100 200", "(50, 100, 500)", 30)]
    [InlineData("100 0 90 200", "(-5, 100, 500)", 10)]
    public void Fuerza_y_giro_del_lanzamiento(string swipe, string fuerza, float giro)
    {
        Jugar();
        Correr("swipe " + swipe);
        Assert.Equal("[Rigidbody] Hacha(Clone) AddForce " + fuerza, Lineas("AddForce").Single());
        Assert.Equal(giro, Obj("AxeLanzada").transform.Find("Modelo1").localEulerAngles.z);
    }

    [Fact]
    public void Sin_lanzamiento_mientras_hay_un_menu_activo()
    {
        Jugar();
        Obj("Hacha(Clone)").GetComponent<Lanzar>().menuactivo = true;
        Correr("swipe 500 200 600 1500");
        Assert.Null(Obj("AxeLanzada"));
        Assert.Equal(25, Axes.axeDisponibles);
    }

    [Fact]
    public void Acertar_todas_las_dianas_gana_el_nivel_y_abre_el_siguiente()
    {
        Jugar();
        Correr("swipe 500 200 600 1500", "hit Diana1");
        Assert.Contains("[AudioSource] Diana1 Play", Lineas("Play"));
        Assert.Null(Obj("Diana1"));
        Assert.Null(Obj("AxeLanzada"));
        Assert.Equal(new Vector3(0, 1, 0), Obj("Particulas(Clone)").transform.localPosition);
        Assert.Equal(1, Axes.numObj);
        Assert.Null(Obj("MenuGanar"));

        Correr("wait 0.5", "swipe 500 200 600 1500", "wait 0.5");
        Assert.NotNull(Obj("Hacha(Clone)"));
        Correr("hit Diana2");
        Assert.NotNull(Obj("MenuGanar"));
        Assert.Null(Obj("HUD"));
        Assert.Null(Obj("Hacha(Clone)"));
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(1, PlayerPrefs.GetInt("LP_level-2"));

        // The grid reads the saved key on the next visit.
        Correr("tap Scripter VolverAlMenu");
        Assert.False(Obj("Spacer").transform.GetChild(1).Find("LockImage").gameObject.activeSelf);
    }

    [Fact]
    public void Ultima_hacha_sin_acertar_pierde_a_los_3_segundos()
    {
        Jugar();
        Axes.axeDisponibles = 1;
        Correr("swipe 500 200 600 1500", "wait 2.9");
        Assert.Null(Obj("MenuPerder"));
        Correr("wait 0.1");
        Assert.NotNull(Obj("MenuPerder"));
        Assert.Null(Obj("HUD"));
        Assert.Null(Obj("Hacha(Clone)"));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void Ganar_dentro_de_los_3_segundos_no_trae_la_derrota()
    {
        Jugar();
        Axes.axeDisponibles = 1;
        Axes.numObj = 1;
        Correr("swipe 500 200 600 1500", "wait 1", "hit Diana1", "wait 5");
        Assert.NotNull(Obj("MenuGanar"));
        Assert.Null(Obj("MenuPerder"));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void Menus_de_pausa_siguiente_reinicio_y_vuelta_al_menu()
    {
        Jugar();
        Correr("tap Scripter PausaPulsado");
        Assert.Equal(0, Time.timeScale);
        Assert.NotNull(Obj("PanelPausa"));
        Assert.Null(Obj("BarraSuperior"));
        Assert.Null(Obj("Hacha(Clone)"));

        Correr("tap Scripter VolverAlJuego");
        Assert.Equal(1, Time.timeScale);
        Assert.Null(Obj("PanelPausa"));
        Assert.NotNull(Obj("BarraSuperior"));
        Assert.NotNull(Obj("Hacha(Clone)"));

        Correr("tap Scripter Siguiente");
        Assert.Equal(2, PlayerPrefs.GetInt("nivel"));
        Assert.NotNull(Obj("Dianas2(Clone)"));

        Correr("tap Scripter PausaPulsado", "tap Scripter ReiniciarNivel");
        Assert.Equal(1, Time.timeScale);
        Assert.NotNull(Obj("Dianas2(Clone)"));
        Assert.NotNull(Obj("Hacha(Clone)"));

        Correr("tap Scripter PausaPulsado", "tap Scripter VolverAlMenu");
        Assert.Equal("MenuArcade", Engine.sceneName);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void Siguiente_en_el_nivel_16_vuelve_al_menu()
    {
        CargarEscenario("1", 16);
        Correr("tap Scripter PausaPulsado", "tap Scripter Siguiente");
        Assert.Equal("MenuArcade", Engine.sceneName);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(16, PlayerPrefs.GetInt("nivel"));
    }

    [Fact]
    public void Reanudar_sin_hachas_no_da_hacha()
    {
        Jugar();
        Axes.axeDisponibles = 1;
        Correr("swipe 500 200 600 1500", "tap Scripter PausaPulsado", "tap Scripter VolverAlJuego");
        Assert.Null(Obj("Hacha(Clone)"));
    }

    [Fact]
    public void Un_banner_mientras_el_objeto_esta_activo()
    {
        Correr("tap ControlMenuSplash AbrirMenuJuego");
        Assert.EndsWith("loaded", Lineas("BannerView").Last());
        Correr("level 1");
        Assert.EndsWith("loaded", Lineas("BannerView").Last());
        Obj("CargarBanner").SetActive(false);
        Assert.EndsWith("destroyed", Lineas("BannerView").Last());
        Correr("tap SelectorMenu Volver", "level 1", "tap SelectorMenu Comenzar1");
        Assert.EndsWith("destroyed", Lineas("BannerView").Last());

        // Each banner is destroyed before the next one loads.
        var banners = Lineas("BannerView");
        Assert.DoesNotContain(banners.Zip(banners.Skip(1)), par => par.First.EndsWith("loaded") && par.Second.EndsWith("loaded"));
    }

    [Fact]
    public void Banner_que_carga_tras_ocultarse_se_destruye()
    {
        Correr("tap ControlMenuSplash AbrirMenuJuego");
        AdmobController.ocultarBanner();
        AdmobController.bannerView.LoadAd(new AdRequest.Builder().Build());
        Assert.EndsWith("loaded", Lineas("BannerView")[^2]);
        Assert.EndsWith("destroyed", Lineas("BannerView").Last());
    }

    [Fact]
    public void Intersticial_pedido_al_inicio_mostrado_al_jugar_y_pedido_otra_vez()
    {
        Assert.EndsWith("loaded", Lineas("InterstitialAd").Single());
        Jugar();
        Assert.Equal(new[] { "loaded", "shown", "destroyed", "loaded" }, Lineas("InterstitialAd").Select(l => l.Split(' ').Last()));
        Assert.True(AdmobController.interstitial.IsLoaded());
    }

    [Fact]
    public void Intersticial_no_se_repite_antes_de_60_segundos()
    {
        Jugar();
        Correr("tap Scripter ReiniciarNivel");
        Assert.Single(Lineas("InterstitialAd"), l => l.EndsWith("shown"));
    }

    [Fact]
    public void Video_incentivado_se_carga_se_muestra_y_se_recarga()
    {
        Jugar();
        Assert.True(RewardBasedVideoAd.Instance.IsLoaded());
        // The reloaded level's controller alone answers the shared video's events.
        Correr("tap Scripter ReiniciarNivel", "tap IncentivadoController mostrarVídeoIncentivado");
        Assert.Equal(new[] { "loaded", "loaded", "shown", "loaded", "loaded" }, Lineas("[ads] RewardBasedVideoAd").Select(l => l.Split(' ').Last()));
        Assert.Single(Lineas("HandleRewardBasedVideoRewarded event received"));
        Assert.True(RewardBasedVideoAd.Instance.IsLoaded());
    }

    [Fact]
    public void Dianas_giran_un_grado_por_frame()
    {
        Jugar();
        Transform rotar = Obj("Diana1").transform, rotar2 = Obj("Diana2").transform;
        float z = rotar.localEulerAngles.z, y = rotar2.localEulerAngles.y;
        Correr("wait 1");
        Assert.Equal(new Vector3(0, 0, z + 60), rotar.localEulerAngles);
        Assert.Equal(new Vector3(0, y + 60, 0), rotar2.localEulerAngles);
    }

    [Fact]
    public void Contador_de_fps_cada_medio_segundo()
    {
        Jugar();
        var texto = Obj("ContadorFPS").GetComponent<Text>();
        Correr("wait 0.25");
        Assert.Null(texto.text);
        Correr("wait 0.5");
        Assert.Equal("60", texto.text);
    }

    [Fact]
    public void Captura_de_pantalla_con_la_barra_espaciadora()
    {
        Correr("key space");
        Assert.Matches(@"^\[ScreenCapture\] " + Regex.Escape(Application.persistentDataPath) + @"/\d\d_\d\d_\d\d\.png$", Lineas("[ScreenCapture]").Single());
    }

    [Fact]
    public void Sonido_de_clic()
    {
        Correr("tap Audio Click");
        Assert.Equal("[AudioSource] Audio Play", Lineas("[AudioSource]").Single());
    }
}
