/*
 * Drives the menu (scene 0), the scene Ingresar opens (scene 1) and the simulation (scene 2) with
 * simulated clicks, keys and frames. After each step it checks the scene index, which panels are
 * active, PlayerPrefs keys and logged text. The keys PanelExcepcionID and BotonInteractuable carry
 * state across scene loads, and the panel checks wait for frames after a load.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStub;
using Xunit;

/// <summary>Scenes, panels, the start button, brightness and music.</summary>
public class PanelesTests : Juego
{
    [Fact]
    public void ButtonsMoveBetweenScenes()
    {
        Click("Ingresar");
        Assert.Equal(1, Escena);
        Click("Regresar");
        Assert.Equal(0, Escena);
        ALaSimulacion();
        Assert.Equal(2, Escena);
        var camara = Objeto("Main Camera");
        Click("Reiniciar");
        Assert.Equal(2, Escena);
        // Unity's overloaded == reports a destroyed object as null, so this shows the camera found
        // before Reiniciar is gone after the reload; a plain reference check would not.
        Assert.True(camara == null);
    }

    [Fact]
    public void EscapeOpensTheCaseSelection()
    {
        ALaSimulacion();
        Key(KeyCode.Escape);
        Assert.Equal(1, Escena);
        // Escape stores the panel to reopen before the load, and the two frames let the new scene
        // open it.
        Assert.Equal("Panel seleccion de casos", PlayerPrefs.GetString("PanelExcepcionID"));
        Frames(2);
        Assert.Equal(new[] { "Panel seleccion de casos" }, Paneles());
        Assert.True(Activo("slider"));
        Assert.False(Activo("nuevaposicioncamara"));
    }

    [Fact]
    public void NoStoredPanelIdGivesPanelInicio()
    {
        AlMenuDePaneles();
        Assert.Equal(new[] { "Panel_inicio" }, Paneles());
        Assert.False(Activo("slider"));
    }

    [Fact]
    public void UnknownPanelIdIsLoggedAndNoPanelChanges()
    {
        AlMenuDePaneles();
        string registro = Registro(() =>
        {
            // The call is made inside a frame, as a button would make it; the unknown ID only
            // logs, and no panel at all is opened.
            Engine.Frame(() => Componente<Scrip_menu>("Canvas").ComenzarIntermediario("Panel inexistente"));
            Frames(2);
        });
        Assert.Contains("No se encontró el panel con el ID: Panel inexistente", registro);
        Assert.Empty(Paneles());
    }

    [Fact]
    public void SalirEndsTheProgram()
    {
        Click("Salir");
        Assert.True(Engine.QuitRequested);
        // Playing the scene list again restarts after the first quit, so Salir is also checked
        // from the panel menu.
        Engine.Play(Escenas.Lista);
        AlMenuDePaneles();
        Click("Salir");
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void RestaurarGoesBackToTheSavedPanel()
    {
        AlMenuDePaneles();
        Click("Opciones");
        Assert.Equal(new[] { "Panel opciones" }, Paneles());
        Assert.False(Activo("nuevaposicioncamara"));
        // Registro captures the log, so going back must not log an exception.
        Assert.DoesNotContain("Exception", Registro(() => Click("AtrasOpciones")));
        Assert.Equal(new[] { "Panel_inicio" }, Paneles());
        Assert.False(Activo("slider"));
    }

    [Fact]
    public void RestaurarWithTheSavedPanelStillCurrentGoesToTheDefault()
    {
        AlMenuDePaneles();
        Click("Casos");
        Frames(2);
        // When the panel to restore is the one already shown, Atras falls back to Panel_inicio.
        Click("Atras");
        Assert.Equal(new[] { "Panel_inicio" }, Paneles());
        Assert.False(Activo("slider"));
    }

    [Fact]
    public void StartButtonUnlocksAndStaysUnlockedUntilTheMenu()
    {
        AlMenuDePaneles();
        Click("Casos");
        Frames(2);
        Click("Comenzar");
        Assert.Equal(1, Escena);
        Click("Caso1");
        // Choosing a case stores 1; the unlock survives the Escape reload, and only Regresar to
        // the menu deletes the key.
        Assert.Equal(1, PlayerPrefs.GetInt("BotonInteractuable"));
        Key(KeyCode.Escape);
        Frames(2);
        Assert.True(Componente<Button>("Comenzar").interactable);
        Click("Regresar");
        Assert.False(PlayerPrefs.HasKey("BotonInteractuable"));
    }

    [Fact]
    public void BrightnessSetsTheOverlayAndComesBack()
    {
        AlMenuDePaneles();
        Click("Opciones");
        // The slider value becomes the overlay's alpha directly, 0.4 in and 0.4 out, and a panel
        // switch keeps it.
        Engine.Frame(() => Componente<Slider>("SliderBrillo").value = 0.4f);
        Assert.Equal(0.4f, Componente<Image>("PanelBrillo").color.a);
        Click("Casos");
        Frames(1);
        Assert.Equal(0.4f, Componente<Image>("PanelBrillo").color.a);
    }

    [Fact]
    public void TutorialPausesTheMusic()
    {
        AlMenuDePaneles();
        var musica = Componente<AudioSource>("musica");
        Click("Tutorial");
        Assert.False(musica.isPlaying);
        Click("AtrasTutorial");
        Assert.True(musica.isPlaying);
    }

    [Fact]
    public void ReloadsKeepOneOfEachKeptObject()
    {
        // After three menu round trips, exactly one of each kept object must remain, with the
        // music still playing.
        for (int i = 0; i < 3; i++)
        {
            AlMenuDePaneles();
            Click("Regresar");
        }
        foreach (string nombre in new[] { "musica", "QM", "PanelManager" })
            Assert.Single(Engine.Objects, o => o.name == nombre);
        Assert.True(Componente<AudioSource>("musica").isPlaying);
    }
}
