// The start: does the engine's part for the game. It builds the four scenes in code on the engine
// stand-in, loads Splash, and reads commands from standard input, one a line, until the input ends.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public static class Ejemplo
{
    public static void Main()
    {
        Iniciar();
        string linea;
        while ((linea = Console.ReadLine()) != null)
        {
            try { Ejecutar(linea); }
            catch (FormatException) { Console.WriteLine("not a number in: " + linea); }
        }
    }

    public static void Iniciar()
    {
        Engine.RegisterScene("Splash", Splash);
        Engine.RegisterScene("MenuArcade", MenuArcade);
        Engine.RegisterScene("SeleccionHachaArcade", SeleccionHachaArcade);
        Engine.RegisterScene("EscenarioAxe", EscenarioAxe);
        SceneManager.LoadScene("Splash");
        Paso();
    }

    // Runs one command, then the frames it takes for its effect to show.
    public static void Ejecutar(string linea)
    {
        var p = linea.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (p.Length == 0 || p[0].StartsWith("#")) return;
        switch (p[0] + "/" + (p.Length - 1))
        {
            case "tap/2":
                var objeto = Activo(p[1]);
                if (objeto == null) return;
                var script = objeto.GetComponents<MonoBehaviour>().FirstOrDefault(s => s.GetType().GetMethod(p[2], Type.EmptyTypes) != null);
                if (script == null) { Console.WriteLine("no method " + p[2] + " on " + p[1]); return; }
                try { script.GetType().GetMethod(p[2], Type.EmptyTypes).Invoke(script, null); }
                catch (System.Reflection.TargetInvocationException e) { Console.WriteLine(e.InnerException); }
                break;
            case "level/1":
                int n = int.Parse(p[1]);
                var spacer = Activo("Spacer");
                if (spacer == null) return;
                if (n < 1 || n > spacer.transform.childCount) { Console.WriteLine("no level " + n); return; }
                spacer.transform.GetChild(n - 1).GetComponent<Button>().onClick.Invoke();
                break;
            case "swipe/4":
                var v = p.Skip(1).Select(x => float.Parse(x, CultureInfo.InvariantCulture)).ToArray();
                Engine.touches.Add(new Touch { phase = TouchPhase.Began, position = new Vector2(v[0], v[1]) });
                Engine.Frame();
                Engine.touches.Add(new Touch { phase = TouchPhase.Ended, position = new Vector2(v[2], v[3]) });
                break;
            case "hit/1":
                GameObject hacha = Activo("AxeLanzada"), diana = Activo(p[1]);
                if (hacha == null || diana == null) return;
                Engine.Contact(hacha, diana);
                break;
            case "key/1":
                Engine.keys.Add(p[1]);
                break;
            case "wait/1":
                for (int i = (int)Math.Round(double.Parse(p[1], CultureInfo.InvariantCulture) * 60); i > 0; i--) Engine.Frame();
                return;
            case "show/0":
                Console.WriteLine(FormattableString.Invariant($"scene {Engine.sceneName}  timeScale {Time.timeScale}  volume {AudioListener.volume}"));
                foreach (var raiz in Engine.Roots().Where(o => o.activeSelf)) Mostrar(raiz.transform, "");
                return;
            default:
                Console.WriteLine("unknown command: " + linea);
                return;
        }
        Paso();
    }

    // One frame, or two when a scene loads, so that its scripts have started.
    static void Paso()
    {
        if (Engine.Frame()) Engine.Frame();
    }

    static GameObject Activo(string nombre)
    {
        var o = GameObject.Find(nombre);
        if (o == null) Console.WriteLine("no active object named " + nombre);
        return o;
    }

    static void Mostrar(Transform t, string sangria)
    {
        var linea = sangria + t.name;
        var texto = t.GetComponent<Text>();
        if (texto != null) linea += "  text \"" + texto.text + "\"";
        var imagen = t.GetComponent<Image>();
        var sprite = imagen?.overrideSprite ?? imagen?.sprite;
        if (sprite != null) linea += "  sprite " + sprite.name;
        if (!t.localEulerAngles.Equals(new Vector3())) linea += "  rotation " + t.localEulerAngles;
        Console.WriteLine(linea);
        for (int i = 0; i < t.childCount; i++)
            if (t.GetChild(i).gameObject.activeSelf) Mostrar(t.GetChild(i), sangria + "  ");
    }

    static GameObject Obj(string nombre, GameObject padre = null, bool activo = true)
    {
        var o = new GameObject(nombre);
        if (padre != null) o.transform.SetParent(padre.transform, false);
        o.SetActive(activo);
        return o;
    }

    static GameObject ConTexto(string nombre, GameObject padre = null)
    {
        var o = Obj(nombre, padre);
        o.AddComponent<Text>();
        return o;
    }

    // Fills the numbered fields (axe1..axe7, prefDiana1..prefDiana16) of a script.
    static void Poner(object script, string campo, int n, Func<int, GameObject> valor)
    {
        for (int i = 1; i <= n; i++) script.GetType().GetField(campo + i).SetValue(script, valor(i));
    }

    static void Splash()
    {
        var splash = Obj("PanelSplash");
        var menu = Obj("MenuOpciones", null, false);
        var boton = Obj("BotonSonido", menu);
        var control = Obj("ControlMenuSplash").AddComponent<ControlMenuSplash>();
        control.spON = new Sprite { name = "spON" };
        control.spOff = new Sprite { name = "spOff" };
        boton.AddComponent<Image>().sprite = control.spON;
        control.audio_button = boton.AddComponent<Button>();
        control.menu = menu;
        control.splash = splash;
        Obj("AdmobController").AddComponent<AdmobController>();
        Obj("Screenshot").AddComponent<Screenshot>();
        var audio = Obj("Audio");
        audio.AddComponent<Audio>().click = audio.AddComponent<AudioSource>();
    }

    static void MenuArcade()
    {
        Obj("Spacer");
        var prefab = Engine.Prefab("BotonNivel");
        prefab.AddComponent<Image>();
        prefab.AddComponent<LevelButton>();
        Obj("LockImage", prefab).AddComponent<Image>();
        ConTexto("Numero", prefab);
        Obj("LevelManager").AddComponent<LevelManager>().buttonPrefab1 = prefab.AddComponent<Button>();
        Obj("ControlMenuGlobal").AddComponent<ControlMenuGlobal>();
        Obj("CargarBanner").AddComponent<CargarBanner>();
    }

    static void SeleccionHachaArcade()
    {
        Poner(Obj("SelectorHacha").AddComponent<SelectorHacha>(), "axe", 7, i => Obj("Modelo" + i, null, i == 1));
        Obj("SelectorMenu").AddComponent<SelectorMenu>();
        Obj("CargarBanner").AddComponent<CargarBanner>();
    }

    static void EscenarioAxe()
    {
        var scripter = Obj("Scripter");
        var axes = scripter.AddComponent<ControlAxes>();
        var nivel = scripter.AddComponent<ControlNivel>();
        var menu = scripter.AddComponent<ControlMenu>();
        var particulas = Engine.Prefab("Particulas");
        var hachas = Enumerable.Range(1, 7).Select(i => Hacha(i, particulas)).ToArray();
        Poner(axes, "prefAxe", 7, i => hachas[i - 1]);
        Poner(nivel, "prefAxe", 7, i => hachas[i - 1]);
        axes.spot = nivel.spot = Obj("Spot");
        Poner(nivel, "escena", 4, i => Engine.Prefab("Escena" + i));
        Poner(nivel, "prefDiana", 16, Dianas);
        axes.panel = Obj("HUD");
        axes.contadorAxe = ConTexto("ContadorAxe", axes.panel);
        menu.barrasuperior = Obj("BarraSuperior");
        menu.panelPausa = Obj("PanelPausa", null, false);
        axes.menuganar = Obj("MenuGanar", null, false);
        axes.menuperder = Obj("MenuPerder", null, false);
        Obj("CargarInter").AddComponent<CargarInter>();
        Obj("IncentivadoController").AddComponent<IncentivadoController>();
        Obj("FPS").AddComponent<FPS>().fpscounter = ConTexto("ContadorFPS");
    }

    // Axe i: a kinematic body that Lanzar throws, its model (hijo) and the spinning part (hijo2).
    static GameObject Hacha(int i, GameObject particulas)
    {
        var hacha = Engine.Prefab("Axe" + i);
        hacha.AddComponent<Rigidbody>().isKinematic = true;
        hacha.AddComponent<Collider>();
        var lanzar = hacha.AddComponent<Lanzar>();
        lanzar.hijo = Obj("Modelo" + i, hacha);
        lanzar.hijo2 = Obj("Giro", lanzar.hijo);
        lanzar.hijo2.AddComponent<Animator>();
        lanzar.lanzar = hacha.AddComponent<AudioSource>();
        hacha.AddComponent<Chocar>().particula = particulas;
        return hacha;
    }

    // The target set of a level: five targets, the most that a level asks for.
    static GameObject Dianas(int nivel)
    {
        var set = Engine.Prefab("Dianas" + nivel);
        for (int j = 1; j <= 5; j++)
        {
            var diana = Obj("Diana" + j, set);
            diana.AddComponent<Collider>();
            diana.AddComponent<Destruido>().golpeo = diana.AddComponent<AudioSource>();
            if (j % 2 == 1) diana.AddComponent<Rotar>();
            else diana.AddComponent<Rotar2>();
        }
        return set;
    }
}
