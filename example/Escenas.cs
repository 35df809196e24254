/*
 * Builds each scene in code. Lista pairs a scene name with a builder, and Engine.Play and later
 * load requests run the builder of the chosen entry. Menu stands on its own. SoloPaneles and Sala
 * both call Paneles first, which returns the shared objects in an Interfaz so that each builder
 * can wire its own scripts to them. Objeto, Panel, Boton, Alternar and Texto are the helpers the
 * builders go through, and Campo writes private fields by reflection. Engine.Load runs a builder
 * with its loading flag set, so no Awake runs until the builder has returned and every field is
 * set.
 */
using System.Collections.Generic;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.Video;

/// <summary>
/// The engine's part for the three scenes: each builder makes its scene's objects with the names,
/// tags and parents that the scripts look up, sets the fields an inspector would set and adds the
/// buttons' listeners. There are no scene files and no art.
/// </summary>
public static class Escenas
{
    /// <summary>
    /// Paneles hands this to Scrip_menu.simul, and it also names Lista's third entry;
    /// Engine.SceneIndex compares names exactly, so a lookup by this string gives index 2.
    /// </summary>
    public const string Simulacion = "simulacion";

    /// <summary>The build list: 0 "menu", 1 "solo paneles", 2 the simulation.</summary>
    public static readonly (string, System.Action)[] Lista = { ("menu", Menu), ("solo paneles", SoloPaneles), (Simulacion, Sala) };

    /// <summary>
    /// Carries what Paneles makes back to the builder that called it, which then wires its own
    /// scripts to these objects.
    /// </summary>
    sealed class Interfaz
    {
        public GameObject canvas, inicio, opciones, primeraVez, tutorial, tuto1, tuto2, slider, regresarSimulacion, marcador;
        public Scrip_menu menu;
        public cambiopaneles cambio;
        public Button comenzar;
    }

    /// <summary>
    /// Builds scene 0. Each listener is a method of a component added in the same expression, so a
    /// press calls that very instance.
    /// </summary>
    static void Menu()
    {
        var canvas = Objeto("Canvas");
        Boton("Ingresar", canvas, canvas.AddComponent<MenuOrganos>().Ingresar);
        var salir = Boton("Salir", canvas, canvas.AddComponent<CerrarJuego>().Cerrar).gameObject;
        // The hover text starts inactive and reaches ButtonHover only through its texto field.
        salir.AddComponent<ButtonHover>().texto = Texto("TextoSalir", salir, "Cerrar el simulador", false).gameObject;
        Objeto("Limpiador").AddComponent<PlayerPrefsCleaner>();
        Objeto("Persistentes").AddComponent<DontDestroyOnLoadManager>();
        Objeto("musica").AddComponent<AudioSource>().Play();
        Objeto("QM");
        Objeto("PanelManager").AddComponent<PanelManager>();
    }

    /// <summary>The panels, inactive until a script picks one, and their scripts: both later scenes have them.</summary>
    static Interfaz Paneles()
    {
        var ui = new Interfaz { canvas = Objeto("Canvas") };
        var canvas = ui.canvas;
        ui.menu = canvas.AddComponent<Scrip_menu>();
        // The name of Lista's third entry, so a load by this name resolves to index 2.
        ui.menu.simul = Simulacion;
        ui.cambio = canvas.AddComponent<cambiopaneles>();
        var salirMenu = canvas.AddComponent<MenuSalir>();
        // Starts inactive. Sala later fetches the Image added here with GetComponent, so it must
        // stay on this object.
        ui.slider = Objeto("slider", canvas, false);
        ui.slider.AddComponent<Image>();
        ui.regresarSimulacion = Objeto("RegresarSimulacion", canvas);
        ui.regresarSimulacion.AddComponent<Button>();
        // The marker is also the camera's pose at the exam spot.
        ui.marcador = Objeto("nuevaposicioncamara");
        // The pose is (0, 2.1, -0.6), turned 45 degrees around X. The marker is a root, not a
        // child of the canvas.
        ui.marcador.transform.position = new Vector3(0, 2.1f, -0.6f);
        ui.marcador.transform.rotation = Quaternion.Euler(45, 0, 0);

        // Each Panel starts inactive and tagged Panel; the start one is made panelDefecto below.
        ui.inicio = Panel("Panel_inicio", canvas);
        var seleccion = Panel("Panel seleccion de casos", canvas);
        ui.opciones = Panel("Panel opciones", canvas);
        ui.tutorial = Panel("Panel tutorial", canvas);
        ui.primeraVez = Panel("Panel primera vez", canvas);
        ui.tuto1 = Panel("Tuto1", canvas);
        ui.tuto2 = Panel("Tuto2", canvas);
        ui.cambio.panelDefecto = ui.inicio;

        // This passes the selection panel's name rather than the object. Sala's BotonVolver passes
        // the same text as a literal, so renaming the panel means changing both.
        Boton("Casos", ui.inicio, () => ui.menu.ComenzarIntermediario(seleccion.name));
        // Listeners run in the order they were added, so the active panel is saved before the
        // switch replaces it. The Atras buttons of Opciones and Tutorial restore from that save.
        Boton("Opciones", ui.inicio, ui.cambio.GuardarPanelActivo, () => ui.cambio.DesactivarTodosLosPanelesExcepto(ui.opciones));
        Boton("Tutorial", ui.inicio, ui.cambio.GuardarPanelActivo, () => ui.cambio.DesactivarTodosLosPanelesExcepto(ui.tutorial));

        var caso = Boton("Caso1", seleccion);
        ui.comenzar = Boton("Comenzar", seleccion, ui.menu.cambioEscena);
        // Comenzar starts non-interactable; ButtonHandler receives it and the Caso1 button as its
        // two buttons.
        ui.comenzar.interactable = false;
        var habilitar = ui.comenzar.gameObject.AddComponent<ButtonHandler>();
        habilitar.buttonToActivate = ui.comenzar;
        habilitar.activatingButton = caso;
        // Saved while still current, so Restaurar goes back to panelDefecto.
        Boton("Atras", seleccion, ui.cambio.GuardarPanelActivo, ui.cambio.RestaurarPanelActivo);

        // From here on, brillo is the local component, which shadows the type name.
        var brillo = canvas.AddComponent<brillo>();
        brillo.slider = Objeto("SliderBrillo", ui.opciones).AddComponent<Slider>();
        brillo.slider.onValueChanged.AddListener(brillo.ChangeSlider);
        brillo.panelbrillo = Objeto("PanelBrillo", canvas).AddComponent<Image>();
        // With alpha 0, the PanelBrillo image starts fully transparent.
        brillo.panelbrillo.color = new Color(0, 0, 0, 0);

        var desplegables = canvas.AddComponent<DropdownSample>();
        // DropdownSample's fields are private, so they go through Campo, which looks up only
        // instance fields declared on the script's own type. A misspelt name gives GetField null,
        // and SetValue then throws; the builder runs under Engine's Guard, so the error is logged
        // and the rest of the scene is not built.
        Campo(desplegables, "dropdownWithoutPlaceholder", Objeto("Dropdown1", ui.opciones).AddComponent<TMP_Dropdown>());
        var conMarcador = Objeto("Dropdown2", ui.opciones).AddComponent<TMP_Dropdown>();
        conMarcador.value = -1;
        Campo(desplegables, "dropdownWithPlaceholder", conMarcador);
        Campo(desplegables, "text", Texto("TextoSeleccion", ui.opciones));
        Boton("Seleccionar", ui.opciones, desplegables.OnButtonClick);
        Boton("AtrasOpciones", ui.opciones, ui.cambio.RestaurarPanelActivo);

        canvas.AddComponent<PausarMusica>().panelTuto = ui.tutorial;
        Boton("AtrasTutorial", ui.tutorial, ui.cambio.RestaurarPanelActivo);
        // Regresar and Salir sit directly on the canvas, outside every panel.
        Boton("Regresar", canvas, salirMenu.Regresar);
        Boton("Salir", canvas, ui.menu.Salir);
        return ui;
    }

    static void SoloPaneles()
    {
        var ui = Paneles();
        // This scene has no camera, room, quiz or player. SceneInitializer only gets objects that
        // Paneles made.
        var inicializador = ui.canvas.AddComponent<SceneInitializer>();
        inicializador.RegresarSimulacion = ui.regresarSimulacion;
        inicializador.nuevaposicioncamara = ui.marcador;
        inicializador.boton = ui.comenzar;
        inicializador.slider = ui.slider;
        inicializador.panelInicio = ui.inicio;
    }

    /// <summary>The simulation: the panels, open on "Panel primera vez", plus the room.</summary>
    static void Sala()
    {
        var ui = Paneles();
        var canvas = ui.canvas;
        var camara = Objeto("Main Camera");
        // The tag that Unity's Camera.main searches for.
        camara.tag = "MainCamera";
        camara.transform.position = new Vector3(0, 1.6f, -2);
        camara.AddComponent<Camera>();
        var mirar = camara.AddComponent<rotarCamaraMouse>();
        // Chained assignment: both speeds become 2.
        mirar.speedH = mirar.speedV = 2;
        var crosshair = Objeto("crosshair", canvas);
        var esc = Objeto("esc", canvas);
        var p = Objeto("P", canvas, false);
        var n = Objeto("N", canvas, false);
        // This literal must equal the name given to the selection panel in Paneles.
        var volver = Boton("BotonVolver", canvas, () => ui.menu.ComenzarIntermediario("Panel seleccion de casos")).gameObject;
        var reiniciar = Boton("Reiniciar", canvas, ui.menu.atras).gameObject;
        // Paneles leaves every panel inactive, so this one is switched on to be shown first;
        // Continuar only hides it again.
        ui.primeraVez.SetActive(true);
        Boton("Continuar", ui.primeraVez, () => ui.primeraVez.SetActive(false));

        var paciente = Objeto("paciente");
        paciente.transform.position = new Vector3(0, 1.6f, 0);
        // The collider gives the patient a 0.6 by 0.4 by 1 volume centred on (0, 1.6, 0).
        paciente.AddComponent<BoxCollider>().size = new Vector3(0.6f, 0.4f, 1);
        var posicion = paciente.AddComponent<CambiarPosicionCamara>();
        paciente.AddComponent<Showtexthover>().textoEncimaBebe = Texto("TextoPaciente", canvas, "Paciente", false).gameObject;

        // A null parent keeps the sonda a root that starts hidden. BotonSonda, made below through
        // Alternar, is its toggle.
        var sonda = Objeto("sonda", null, false);
        sonda.transform.position = new Vector3(0.1273f, 1.1206f, -0.5638f);
        sonda.AddComponent<DragSceneObject>().z = 0.5f;
        var opacidad = sonda.AddComponent<AdjustPanelOpacity>();
        // The reference point is the patient. The panel is the Image that Paneles put on the
        // slider; without it, GetComponent would give null.
        opacidad.objetoReferencia = paciente.transform;
        opacidad.panel = ui.slider.GetComponent<Image>();

        var corazon = Objeto("corazon");
        corazon.transform.position = new Vector3(1, 1.2f, -0.3f);
        corazon.AddComponent<BoxCollider>().size = new Vector3(0.2f, 0.2f, 0.2f);
        corazon.AddComponent<movimiento>();

        // nota and pantalla start inactive, turned 90 degrees around X and around Y respectively.
        var nota = Objeto("nota", null, false);
        nota.transform.rotation = Quaternion.Euler(90, 0, 0);
        var pantalla = Objeto("pantalla", null, false);
        pantalla.transform.rotation = Quaternion.Euler(0, 90, 0);
        // Controles only carries scripts: MOVERNOTA, videoooo and, further down, teclas.
        var controles = Objeto("Controles");
        var moverNota = controles.AddComponent<MOVERNOTA>();
        moverNota.objetoARotar = nota;
        moverNota.crosshair = crosshair;
        var video = controles.AddComponent<videoooo>();
        video.visor = pantalla.AddComponent<VideoPlayer>();
        video.objetoARotar = pantalla;
        video.crosshair = crosshair;
        // These buttons call OnClick on those two scripts. Like BotonSonda, they are hidden at the
        // end of the builder.
        var botonNota = Boton("BotonNota", canvas, moverNota.OnClick).gameObject;
        var botonPantalla = Boton("BotonPantalla", canvas, video.OnClick).gameObject;
        var botonSonda = Alternar("BotonSonda", canvas, sonda);

        var quiz = Objeto("Quiz", canvas, false);
        var aprobado = Objeto("aprobado", canvas, false);
        var desaprobado = Objeto("desaprobado", canvas, false);
        var cuestionario = Objeto("Quizmanager").AddComponent<Quizmanager>();
        // Three questions: Pregunta(2), for example, gives the text "Pregunta 2" with
        // CorrectAnswer 2.
        cuestionario.Qna = new List<QNA> { Pregunta(1), Pregunta(2), Pregunta(3) };
        // Three option slots, matching the three answers that Pregunta gives each question.
        cuestionario.options = new GameObject[3];
        for (int i = 0; i < cuestionario.options.Length; i++)
        {
            // Named Opcion1 to Opcion3, each with a TextoOpcion child and an Answerscript that
            // points back at the Quizmanager and answers on a press.
            var opcion = Boton("Opcion" + (i + 1), quiz);
            Texto("TextoOpcion" + (i + 1), opcion.gameObject);
            var respuesta = opcion.gameObject.AddComponent<Answerscript>();
            respuesta.quizmanager = cuestionario;
            opcion.onClick.AddListener(respuesta.Answer);
            cuestionario.options[i] = opcion.gameObject;
        }
        cuestionario.quizPanel = quiz;
        cuestionario.GOPanelgood = aprobado;
        cuestionario.GOPanelbad = desaprobado;
        // The same slider object also goes to AdjustPanelOpacity, CambiarPosicionCamara and
        // rotarCamaraMouse.
        cuestionario.slider = ui.slider;
        cuestionario.QuestionTxt = Texto("Pregunta", quiz);
        cuestionario.ScoreTxt = Texto("Puntaje", canvas);
        // Both result panels retry through the same Retry method.
        Boton("ReintentarAprobado", aprobado, cuestionario.Retry);
        Boton("ReintentarDesaprobado", desaprobado, cuestionario.Retry);
        // The return value is not needed: only the button's listener refers to the quiz.
        Alternar("BotonQuiz", canvas, quiz);

        var camara2 = Objeto("Camara2");
        camara2.transform.position = new Vector3(2, 1, 0);
        camara2.AddComponent<Camera>();
        var seguir = camara2.AddComponent<ControladorCamara>();
        // ControladorCamara starts disabled. teclas receives it as scriptSecundario, together with
        // KeyCode.C.
        seguir.enabled = false;
        seguir.objetoASeguir = Objeto("ventriculo").transform;
        // ventriculo is a root, positioned at (3, 1, 0) through the follower's reference.
        seguir.objetoASeguir.position = new Vector3(3, 1, 0);
        var tecla = controles.AddComponent<teclas>();
        tecla.scriptSecundario = seguir;
        tecla.tecla = KeyCode.C;

        var jugador = Objeto("Jugador");
        jugador.AddComponent<Rigidbody>();
        jugador.AddComponent<PlayerController>().movementSpeed = 2;

        // One transform serves as both the target position and the target rotation: the marker
        // made in Paneles.
        posicion.nuevaPosicionCamara = posicion.nuevaRotacionCamara = ui.marcador.transform;
        // Both camera scripts get the same objects under their own field names. BotonVolver is
        // botonVolver on one and devolverse on the other, and RegresarSimulacion is
        // regresar_simulacion and regresarSimulacion2.
        posicion.crosshair = mirar.crosshair = crosshair;
        posicion.botonPantalla = mirar.botonPantalla = botonPantalla;
        posicion.botonNota = mirar.botonNota = botonNota;
        posicion.botonSonda = mirar.botonSonda = botonSonda;
        posicion.P = mirar.P = p;
        posicion.N = mirar.N = n;
        posicion.sonda = mirar.sonda = sonda;
        posicion.botonVolver = mirar.devolverse = volver;
        posicion.esc = mirar.esc = esc;
        posicion.slider = mirar.slider = ui.slider;
        // Only CambiarPosicionCamara receives Reiniciar.
        posicion.regresar = reiniciar;
        posicion.regresar_simulacion = mirar.regresarSimulacion2 = ui.regresarSimulacion;
        posicion.Tuto1 = mirar.tuto1 = ui.tuto1;
        posicion.Tuto2 = mirar.tuto2 = ui.tuto2;
        posicion.panelInicio = mirar.panelInicio = ui.inicio;
        posicion.panelOpciones = mirar.panelOpciones = ui.opciones;
        posicion.panelPrimeravez = mirar.panelPrimeravez = ui.primeraVez;
        posicion.panelTuto = mirar.panelTuto = ui.tutorial;
        mirar.Quiz = quiz;
        mirar.tabla = nota;
        mirar.PanelVideo = pantalla;
        mirar.aprobado = aprobado;
        mirar.desaprobado = desaprobado;
        // The Button that Paneles added to RegresarSimulacion.
        mirar.regresarSimulacion = ui.regresarSimulacion.GetComponent<Button>();
        // Back to the room view: the panels close and, as RegresarSimulacion shows, the marker goes inactive.
        mirar.regresarSimulacion.onClick.AddListener(() => ui.cambio.DesactivarTodosLosPanelesExcepto(crosshair));
        // These are hidden after all wiring. Because they are inactive when the builder returns,
        // Engine.Load's Awake pass skips their scripts.
        botonNota.SetActive(false);
        botonPantalla.SetActive(false);
        botonSonda.SetActive(false);
    }

    /// <summary>The quiz's data: "Pregunta N", its right answer at position N.</summary>
    static QNA Pregunta(int numero) => new QNA
    {
        Question = "Pregunta " + numero,
        Answers = new[] { "Respuesta A", "Respuesta B", "Respuesta C" },
        CorrectAnswer = numero,
    };

    /// <summary>
    /// The parent is set before the active flag, so the object is already in its final place when
    /// it goes inactive. Without a parent it stays a root, and Engine.Load wakes roots after the
    /// builder.
    /// </summary>
    static GameObject Objeto(string nombre, GameObject padre = null, bool activo = true)
    {
        var objeto = new GameObject(nombre);
        if (padre != null)
            objeto.transform.parent = padre.transform;
        objeto.SetActive(activo);
        return objeto;
    }

    static GameObject Panel(string nombre, GameObject padre)
    {
        var panel = Objeto(nombre, padre, false);
        panel.tag = "Panel";
        return panel;
    }

    /// <summary>
    /// Listeners are added in argument order, which is the order they run on a press. With none,
    /// the button does nothing until a listener is added.
    /// </summary>
    static Button Boton(string nombre, GameObject padre, params UnityAction[] alPulsar)
    {
        var boton = Objeto(nombre, padre).AddComponent<Button>();
        foreach (var accion in alPulsar)
            boton.onClick.AddListener(accion);
        return boton;
    }

    /// <summary>A button with ToggleObjectVisibility for the object.</summary>
    static GameObject Alternar(string nombre, GameObject padre, GameObject objeto)
    {
        var boton = Boton(nombre, padre);
        var alternar = boton.gameObject.AddComponent<ToggleObjectVisibility>();
        alternar.objetoParaMostrarOcultar = objeto;
        boton.onClick.AddListener(alternar.ToggleVisibility);
        return boton.gameObject;
    }

    /// <summary>
    /// The defaults give an active object with empty text.
    /// </summary>
    static TextMeshProUGUI Texto(string nombre, GameObject padre, string texto = "", bool activo = true)
    {
        var componente = Objeto(nombre, padre, activo).AddComponent<TextMeshProUGUI>();
        componente.text = texto;
        return componente;
    }

    /// <summary>A [SerializeField] private field, as the inspector sets it.</summary>
    static void Campo(object script, string campo, object valor) =>
        script.GetType().GetField(campo, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(script, valor);
}
