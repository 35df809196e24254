/*
 * Drives the game from text. Ejecutar starts Escenas.Lista through Engine.Play, then hands each
 * input line to Comando. Comando splits off trailing numbers, treats the words in between as an
 * object name and turns the command into Engine calls, most of which run frames. Mostrar prints
 * the active scene, frame, time and cursor, then one line per object with the values of the
 * components it knows.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Video;
using UnityStub;

/// <summary>
/// The start: plays the engine's part on the stand-in in stubs/. It loads scene 0 of Escenas.Lista,
/// then reads commands, one a line, until the input ends or the game quits (README.md lists them).
/// </summary>
public static class Programa
{
    public static void Main() => Ejecutar(Console.In);

    public static void Ejecutar(TextReader entrada)
    {
        // The invariant culture makes float.TryParse read "0.5" with a point and makes Mostrar
        // print points, whatever the machine's locale.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Engine.Play(Escenas.Lista);
        string linea;
        // QuitRequested is checked before reading, so a quit stops the loop without consuming
        // another line.
        while (!Engine.QuitRequested && (linea = entrada.ReadLine()) != null)
        {
            // Runs of spaces collapse, and a blank line gives no words and is skipped silently.
            var palabras = linea.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (palabras.Length > 0 && !Comando(palabras))
                Console.WriteLine("Unknown command or name: " + linea.Trim());
        }
    }

    /// <summary>Runs one command; false when its word, name or numbers are unknown.</summary>
    static bool Comando(string[] palabras)
    {
        string orden = palabras[0];
        // How many trailing numbers the command takes. "key Space 5" has three words, so the 5
        // counts as a frame number.
        int cuantos = orden switch
        {
            "mouse" or "drag" => 2,
            "slider" or "select" or "frames" => 1,
            "key" => palabras.Length > 2 ? 1 : 0,
            _ => 0,
        };
        var numeros = new float[cuantos];
        for (int i = 0; i < cuantos; i++)
            if (palabras.Length - cuantos + i < 1 || !float.TryParse(palabras[palabras.Length - cuantos + i], out numeros[i]))
                return false;
        // Names with spaces work, such as "Panel seleccion de casos", joined with single spaces.
        string nombre = string.Join(" ", palabras.Skip(1).Take(palabras.Length - 1 - cuantos));
        // Among objects with the same name, an active one wins; the sort is stable, so ties go to
        // the earliest created.
        var objeto = Engine.Objects.Where(o => o.name == nombre).OrderBy(o => !o.activeInHierarchy).FirstOrDefault();
        switch (orden)
        {
            case "frames" when nombre == "":
                // A fraction rounds up: "frames 2.5" runs three frames.
                for (int i = 0; i < numeros[0]; i++)
                    Engine.Frame();
                return true;
            case "mouse" when nombre == "":
                Engine.MoveMouse(numeros[0], numeros[1]);
                return true;
            case "key":
                // The name must be an exact, case-sensitive KeyCode name. The key is held for the
                // given frames, one by default, then released.
                if (!Enum.GetNames<KeyCode>().Contains(nombre))
                    return false;
                var tecla = Enum.Parse<KeyCode>(nombre);
                Engine.Hold(tecla);
                for (int i = 0; i < (cuantos == 1 ? numeros[0] : 1); i++)
                    Engine.Frame();
                Engine.Release(tecla);
                return true;
            case "show" when nombre == "":
                Mostrar(Engine.Objects);
                return true;
        }
        if (objeto == null)
            return false;
        switch (orden)
        {
            case "show": Mostrar(new[] { objeto }); return true;
            case "click": Engine.Click(objeto); return true;
            case "hover": Engine.PointerEnter(objeto); return true;
            case "leave": Engine.PointerExit(objeto); return true;
            case "drag": Engine.Drag(objeto, numeros[0], numeros[1]); return true;
            // The value is set during the frame's event step, before Update sees it.
            case "slider" when objeto.GetComponent<Slider>() is Slider slider:
                Engine.Frame(() => slider.value = numeros[0]);
                return true;
            case "select" when objeto.GetComponent<TMP_Dropdown>() is TMP_Dropdown desplegable:
                // The cast truncates: "select Dropdown1 1.9" picks 1.
                Engine.Frame(() => desplegable.value = (int)numeros[0]);
                return true;
        }
        // Also reached when the object lacks the needed component.
        return false;
    }

    static void Mostrar(GameObject[] objetos)
    {
        var escena = SceneManager.GetActiveScene();
        Console.WriteLine($"scene {escena.buildIndex} \"{escena.name}\", frame {Engine.FrameCount}, time {Time.time:F2}, cursor {(Cursor.visible ? "visible" : "hidden")} {Cursor.lockState}");
        foreach (var objeto in objetos)
        {
            var partes = new List<string> { objeto.name + ":", objeto.activeSelf ? "active" : "inactive", "pos " + objeto.transform.position, "rot " + objeto.transform.eulerAngles };
            foreach (var componente in objeto.GetComponents<Component>())
            {
                partes.Add(componente switch
                {
                    TextMeshProUGUI texto => "text \"" + texto.text.Replace("\n", "\\n") + "\"",
                    Image imagen => $"alpha {imagen.color.a:F2}",
                    Button boton => "interactable " + boton.interactable,
                    Slider slider => $"value {slider.value:F2}",
                    TMP_Dropdown desplegable => "value " + desplegable.value,
                    AudioSource audio => audio.isPlaying ? "playing" : "paused",
                    VideoPlayer video => video.isPlaying ? "video playing" : "video stopped",
                    Rigidbody cuerpo => "velocity " + cuerpo.velocity,
                    _ => null,
                });
                // Any disabled Behaviour is listed, even if the switch above printed nothing for
                // it.
                if (componente is Behaviour comportamiento && !comportamiento.enabled)
                    partes.Add(componente.GetType().Name + " disabled");
            }
            Console.WriteLine(string.Join(" ", partes.Where(parte => parte != null)));
        }
    }
}
