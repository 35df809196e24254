/*
 * Each test reaches its starting point through Juego's walk-throughs, then acts by clicks, held
 * keys, mouse moves and drags sent through Engine. Frames are counted at the fixed 0.02 s step, so
 * animations can be sampled midway and at their end. Positions and angles are checked within
 * Cerca's tolerance, and alphas and single angles to a few decimals.
 */
using System;
using UnityEngine;
using UnityEngine.Video;
using UnityStub;
using Xunit;

/// <summary>The room and the exam spot: the glide, looking around, the note, the screen, the heart, the patient's label, the probe and its panel's fade.</summary>
public class ExamenTests : Juego
{
    [Fact]
    public void ClickOnThePatientGlidesToTheExamSpot()
    {
        ALaSimulacion();
        var camara = Objeto("Main Camera").transform;
        var marcador = Objeto("nuevaposicioncamara").transform;
        var desde = camara.position;
        Click("paciente");
        Assert.True(Activo("P") && Activo("N"));
        Assert.False(Activo("crosshair"));
        // After 25 frames the camera is halfway to the marker, so the glide lasts 50 frames, which
        // is one second.
        Frames(25);
        Cerca(Vector3.Lerp(desde, marcador.position, 0.5f), camara.position);
        Assert.False(Activo("BotonNota"));
        // 26 more frames make 51, past the glide's end, when the exam buttons show and the cursor
        // is unlocked.
        Frames(26);
        Cerca(marcador.position, camara.position);
        Cerca(marcador.eulerAngles, camara.eulerAngles);
        Assert.Equal(CursorLockMode.None, Cursor.lockState);
        foreach (string nombre in new[] { "BotonPantalla", "BotonNota", "BotonSonda", "slider", "RegresarSimulacion" })
            Assert.True(Activo(nombre), nombre);
        foreach (string nombre in new[] { "BotonVolver", "esc", "Reiniciar" })
            Assert.False(Activo(nombre), nombre);
    }

    [Fact]
    public void NoGlideWithAPanelOpen()
    {
        ALaSimulacion(cerrarPrimerPanel: false);
        var camara = Objeto("Main Camera").transform;
        var desde = camara.position;
        Click("paciente");
        // 60 frames are more than the 50-frame glide, so a camera that has not moved shows that no
        // glide started.
        Frames(60);
        Cerca(desde, camara.position);
        Assert.False(Activo("P"));
    }

    [Fact]
    public void MouseTurnsTheCameraUntilAPanelOpens()
    {
        ALaSimulacion();
        var camara = Objeto("Main Camera").transform;
        // A mouse move of 10 along x turns the view 20 degrees about y, and 5 along y turns it -10
        // about x, which reads as 350.
        Engine.MoveMouse(10, 5);
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
        Cerca(new Vector3(350, 20, 0), camara.eulerAngles);
        Click("BotonQuiz");
        Assert.True(Cursor.visible);
        // Opening a panel shows the cursor and resets the view's angles to zero.
        Cerca(new Vector3(0, 0, 0), camara.eulerAngles);
        Click("BotonQuiz");
        Frames(1);
        // Closing the panel and running a frame leaves the angles at zero; the earlier turn is not
        // restored.
        Cerca(new Vector3(0, 0, 0), camara.eulerAngles);
    }

    [Fact]
    public void ReturnButtonBringsBackTheRoomView()
    {
        ALaSimulacion();
        var camara = Objeto("Main Camera").transform;
        var desde = camara.position;
        Click("paciente");
        Frames(51);
        Click("BotonSonda");
        Click("RegresarSimulacion");
        // No frame runs after the click, so the camera is back at its start at once rather than
        // gliding.
        Cerca(desde, camara.position);
        foreach (string nombre in new[] { "P", "N", "slider", "BotonNota", "BotonPantalla", "BotonSonda", "sonda", "nota", "pantalla", "nuevaposicioncamara" })
            Assert.False(Activo(nombre), nombre);
        foreach (string nombre in new[] { "crosshair", "esc", "BotonVolver" })
            Assert.True(Activo(nombre), nombre);
        Engine.MoveMouse(10, 5);
        Cerca(new Vector3(0, 0, 0), camara.eulerAngles);
        Click("paciente");
        // The marker that the way back hid is shown again by the next click on the patient.
        Assert.True(Activo("nuevaposicioncamara"));
    }

    [Fact]
    public void NoteSwingsDownAndHidesOnTheWayBack()
    {
        AlPuntoDeExamen();
        Click("BotonNota");
        Frames(80);
        Assert.True(Activo("nota"));
        // 80 frames, 1.6 s, are enough for the swing to end at 0 degrees about x, checked to two
        // decimals.
        Assert.Equal(0, Objeto("nota").transform.eulerAngles.x, 2);
        Click("RegresarSimulacion");
        Frames(1);
        Assert.False(Activo("nota"));
        // Hidden by the way back, or put away with N first, it shows again at the next visit's click.
        void OtraVisita()
        {
            Click("paciente");
            Frames(51);
            Click("BotonNota");
            Frames(80);
            Assert.True(Activo("nota"));
            Assert.Equal(0, Objeto("nota").transform.eulerAngles.x, 2);
        }
        OtraVisita();
        Click("RegresarSimulacion");
        OtraVisita();
        Key(KeyCode.N);
        Frames(80);
        Click("RegresarSimulacion");
        OtraVisita();
    }

    [Fact]
    public void TheNotesSecondSwingGoesBackTo90()
    {
        AlPuntoDeExamen();
        // Held past the end of the swing, the key swings it once.
        Engine.Hold(KeyCode.N);
        Frames(80);
        Engine.Release(KeyCode.N);
        Assert.Equal(0, Objeto("nota").transform.eulerAngles.x, 2);
        // Key holds N for a single frame, which starts the second swing.
        Key(KeyCode.N);
        Frames(80);
        Assert.Equal(90, Objeto("nota").transform.eulerAngles.x, 2);
    }

    [Fact]
    public void ScreenTurnsAndPlaysThenTurnsBackAndStops()
    {
        AlPuntoDeExamen();
        var video = Componente<VideoPlayer>("pantalla");
        // Held past the end of the turn, the key turns it once.
        Engine.Hold(KeyCode.P);
        Frames(40);
        Engine.Release(KeyCode.P);
        // After 40 frames, 0.8 s, the screen has turned to 0 degrees about y and its video plays
        // looping.
        Assert.Equal(0, Objeto("pantalla").transform.eulerAngles.y, 2);
        Assert.True(video.isPlaying && video.isLooping);
        Click("BotonPantalla");
        Frames(40);
        // The button turns the screen back to 90 degrees and stops the video.
        Assert.Equal(90, Objeto("pantalla").transform.eulerAngles.y, 2);
        Assert.False(video.isPlaying);
        // Going back with the screen turned away keeps it so, and the next visit's click shows it.
        Click("RegresarSimulacion");
        Frames(40);
        Assert.False(video.isPlaying);
        Click("paciente");
        Frames(51);
        Click("BotonPantalla");
        Frames(40);
        Assert.Equal(0, Objeto("pantalla").transform.eulerAngles.y, 2);
        Assert.True(video.isPlaying);
    }

    [Fact]
    public void VideoStopsOnTheWayBack()
    {
        AlPuntoDeExamen();
        Click("BotonPantalla");
        Frames(40);
        Click("RegresarSimulacion");
        Frames(1);
        Assert.False(Componente<VideoPlayer>("pantalla").isPlaying);
    }

    [Fact]
    public void DragTurnsTheHeartByTheSummedMouseMovement()
    {
        ALaSimulacion();
        // The drags sum to (4, -2): at -5 degrees per unit that gives -20 about y, read as 340,
        // and 10 about z.
        Engine.Drag(Objeto("corazon"), 3, -2);
        Engine.Drag(Objeto("corazon"), 1, 0);
        Cerca(new Vector3(0, 340, 10), Objeto("corazon").transform.eulerAngles);
    }

    [Fact]
    public void PatientLabelShowsWhileLookedAtWithTheCursorLocked()
    {
        ALaSimulacion();
        Assert.True(Activo("TextoPaciente"));
        // At the two degrees per unit seen when the mouse turns the camera, 45 turns the view 90
        // degrees off the patient and the label hides.
        Engine.MoveMouse(45, 0);
        Assert.False(Activo("TextoPaciente"));
        Engine.MoveMouse(-45, 0);
        Assert.True(Activo("TextoPaciente"));
        Click("BotonQuiz");
        // With a panel open the cursor is no longer locked, so the label hides even though the
        // view points at the patient.
        Assert.False(Activo("TextoPaciente"));
    }

    [Fact]
    public void ProbeGoesToThePointUnderThePointerAtDepthZ()
    {
        AlPuntoDeExamen();
        Click("BotonSonda");
        var camara = Objeto("Main Camera").transform;
        var sonda = Objeto("sonda").transform;
        // With no pointer movement the pointer is at the screen's centre, so the probe lands
        // straight ahead at depth 0.5.
        Engine.Drag(sonda.gameObject, 0, 0);
        Cerca(camara.position + camara.forward * 0.5f, sonda.position);
        // The screen's right edge, for a view 60 degrees high on a 16:9 screen.
        Engine.Drag(sonda.gameObject, 640, 0);
        // At x = 1280, Through gives tan 30° × 16/9 ≈ 1.026 sideways per unit of depth, which is
        // about 0.513 at depth 0.5.
        Cerca(camara.position + camara.forward * 0.5f + camara.right * (0.5f * MathF.Tan(MathF.PI / 6) * 16 / 9), sonda.position);
    }

    [Fact]
    public void PanelAlphaFollowsTheProbesDistance()
    {
        AlPuntoDeExamen();
        Click("BotonSonda");
        var sonda = Objeto("sonda");
        var imagen = Componente<UnityEngine.UI.Image>("slider");
        Engine.Drag(sonda, 0, 0);
        // Straight ahead, the probe is close enough to the patient for alpha 0; 600 to the right,
        // alpha reaches 1.
        Assert.Equal(0, imagen.color.a);
        Engine.Drag(sonda, 600, 0);
        Assert.Equal(1, imagen.color.a);
        // Drags add up, so 600 then -127 leaves the pointer 473 right of centre, which puts the
        // probe between 0.45 and 0.5 from the patient.
        Engine.Drag(sonda, -127, 0);
        float distancia = Vector3.Distance(sonda.transform.position, Objeto("paciente").transform.position);
        Assert.InRange(distancia, 0.45f, 0.5f);
        // Between 0.45 and 0.5, alpha rises linearly; at 0.47, for example, (0.47 - 0.45) / 0.05 =
        // 0.4.
        Assert.Equal((distancia - 0.45f) / 0.05f, imagen.color.a, 3);
        // Only the alpha changes; red stays at 1.
        Assert.Equal(1, imagen.color.r);
    }
}
