/*
 * Tests that reach the simulation or panel menu through Juego's walk-throughs, then drive the
 * game's other controls with pointer events, clicks, one-frame key presses and values set inside a
 * frame. They check which objects are shown, the text the dropdowns produce, and positions within
 * Cerca's tolerance.
 */
using TMPro;
using UnityEngine;
using UnityStub;
using Xunit;

/// <summary>The other controls: the button's label, the toggle, the unlocking key, the dropdowns, the second camera and the player.</summary>
public class ControlesTests : Juego
{
    [Fact]
    public void ButtonLabelShowsWhileThePointerIsOver()
    {
        Engine.PointerEnter(Objeto("Salir"));
        Assert.True(Activo("TextoSalir"));
        Engine.PointerExit(Objeto("Salir"));
        Assert.False(Activo("TextoSalir"));
    }

    [Fact]
    public void ToggleShowsThenHides()
    {
        ALaSimulacion();
        Click("BotonQuiz");
        Assert.True(Activo("Quiz"));
        Click("BotonQuiz");
        Assert.False(Activo("Quiz"));
    }

    [Fact]
    public void KeyEnablesTheCameraControlForGood()
    {
        ALaSimulacion();
        var camara = Objeto("Camara2").transform;
        var desde = camara.position;
        Key(KeyCode.D);
        // Before C, a frame of D leaves the second camera where it was, so its control is not yet
        // on.
        Cerca(desde, camara.position);
        Key(KeyCode.C);
        // Two frames after C is let go the control is still enabled, so the key switches it on
        // rather than only while held.
        Frames(2);
        Assert.True(Componente<ControladorCamara>("Camara2").enabled);
    }

    [Fact]
    public void DropdownButtonWritesBothValues()
    {
        AlMenuDePaneles();
        Click("Opciones");
        // Only the second dropdown is set, so the first keeps 0 and the text reads 0 - 2.
        Engine.Frame(() => Componente<TMP_Dropdown>("Dropdown2").value = 2);
        Click("Seleccionar");
        Assert.Equal("Selected values:\n0 - 2", Componente<TextMeshProUGUI>("TextoSeleccion").text);
    }

    [Fact]
    public void NothingPickedInTheDropdownIsAnError()
    {
        AlMenuDePaneles();
        Click("Opciones");
        // No dropdown value is set before this click, and the game reports that as an error.
        Click("Seleccionar");
        Assert.Equal("Error: Please make a selection", Componente<TextMeshProUGUI>("TextoSeleccion").text);
    }

    [Fact]
    public void CameraMovesOnItsAxesThenClosesOnItsTarget()
    {
        ALaSimulacion();
        Key(KeyCode.C);
        Frames(1);
        var camara = Objeto("Camara2").transform;
        var desde = camara.position;
        Key(KeyCode.D);
        // For one frame of D, the camera first steps 0.2 along its right axis and then moves a
        // tenth of the way from there towards the ventricle's position.
        Cerca(Vector3.Lerp(desde + camara.right * 0.2f, Objeto("ventriculo").transform.position, 0.1f), camara.position);
    }

    [Fact]
    public void KeysSetTheBodysVelocityAndMoveIt()
    {
        ALaSimulacion();
        var cuerpo = Componente<Rigidbody>("Jugador");
        Engine.Hold(KeyCode.W);
        Engine.Hold(KeyCode.D);
        Frames(1);
        // W and D together give direction (1, 0, 1), scaled to speed 2, which is about (1.414, 0,
        // 1.414).
        var velocidad = new Vector3(1, 0, 1).normalized * 2;
        Cerca(velocidad, cuerpo.velocity);
        Frames(1);
        // The body shows one step of that velocity, about (0.028, 0, 0.028) at the 0.02 s step
        // from the origin, so it moved only in the second frame.
        Cerca(velocidad * Time.deltaTime, cuerpo.transform.position);
    }
}
