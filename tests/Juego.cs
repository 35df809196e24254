/*
 * Each test class derives from this base: xUnit builds a new instance for every test, so the
 * constructor restarts Engine with the game's scene list, and the helpers act for the user.
 * Objects are looked up by name among all objects, then clicked or given keys through Engine while
 * frames run one by one. The walk-through helpers chain these steps to reach the panel menu, the
 * simulation and the exam spot, each building on the one before.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStub;
using Xunit;

// The stand-in's state is static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts a game from the start's own scene list, and plays the user's part.</summary>
public abstract class Juego
{
    protected Juego() => Engine.Play(Escenas.Lista);

    /// <summary>
    /// Inactive objects are searched too, but active ones sort first; OrderBy is stable, so ties
    /// keep Engine's order, and First throws if no object has the name.
    /// </summary>
    protected static GameObject Objeto(string nombre) => Engine.Objects.Where(o => o.name == nombre).OrderBy(o => !o.activeInHierarchy).First();
    protected static T Componente<T>(string nombre) => Objeto(nombre).GetComponent<T>();
    /// <summary>
    /// activeSelf ignores the parents, so an object under a hidden parent still counts as shown.
    /// </summary>
    protected static bool Activo(string nombre) => Objeto(nombre).activeSelf;
    protected static int Escena => SceneManager.GetActiveScene().buildIndex;
    protected static string[] Paneles() => GameObject.FindGameObjectsWithTag("Panel").Select(panel => panel.name).ToArray();

    protected static void Click(string nombre) => Engine.Click(Objeto(nombre));

    protected static void Frames(int cuantos)
    {
        for (int i = 0; i < cuantos; i++)
            Engine.Frame();
    }

    /// <summary>
    /// Hold marks the key as first held on the next frame count, so the key is down for the one
    /// frame run here and released before any later one.
    /// </summary>
    protected static void Key(KeyCode tecla)
    {
        Engine.Hold(tecla);
        Engine.Frame();
        Engine.Release(tecla);
    }

    /// <summary>Scene 1 with Panel_inicio picked.</summary>
    protected static void AlMenuDePaneles()
    {
        Click("Ingresar");
        // Frames run after the click because a scene load takes effect only at a frame's end.
        Frames(2);
    }

    /// <summary>Through the case selection into the simulation, past its first panel unless told.</summary>
    protected static void ALaSimulacion(bool cerrarPrimerPanel = true)
    {
        AlMenuDePaneles();
        Click("Casos");
        Frames(2);
        Click("Caso1");
        Click("Comenzar");
        if (cerrarPrimerPanel)
            Click("Continuar");
    }

    protected static void AlPuntoDeExamen()
    {
        ALaSimulacion();
        Click("paciente");
        // 51 frames cover the 50-frame glide to the exam spot and the frame in which it ends.
        Frames(51);
    }

    protected static string Registro(Action accion)
    {
        var antes = Console.Out;
        var registro = new StringWriter();
        Console.SetOut(registro);
        try
        {
            accion();
        }
        finally
        {
            Console.SetOut(antes);
        }
        return registro.ToString();
    }

    /// <summary>
    /// The distance must be below 0.001; Euler angles are compared as plain vectors, so an angle
    /// written as -10 would not match 350.
    /// </summary>
    protected static void Cerca(Vector3 esperado, Vector3 real) => Assert.True(Vector3.Distance(esperado, real) < 1e-3f, $"expected {esperado}, got {real}");
}
