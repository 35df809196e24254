/*
 * Feeds Programa.Ejecutar a script of typed commands through a StringReader, then checks the
 * captured log, the quit request and the final scene.
 */
using System.IO;
using UnityStub;
using Xunit;

/// <summary>The start's typed commands, from the menu to the simulation and back.</summary>
public class ProgramaTests : Juego
{
    [Fact]
    public void TypedCommandsRunTheGameUntilSalir()
    {
        // The unknown word jump is logged without stopping the run, and the final scene 0 shows
        // the click Ingresar after Salir changes nothing.
        string registro = Registro(() => Programa.Ejecutar(new StringReader(string.Join("\n",
            "click Ingresar", "frames 2", "click Casos", "frames 2", "click Caso1", "click Comenzar", "show",
            "key Escape", "frames 2", "show Panel seleccion de casos", "click Regresar", "show", "jump", "click Salir", "click Ingresar"))));
        Assert.Contains("scene 2 \"simulacion\"", registro);
        Assert.Contains("Panel seleccion de casos: active", registro);
        Assert.Contains("scene 0 \"menu\"", registro);
        Assert.Contains("Unknown command or name: jump", registro);
        Assert.True(Engine.QuitRequested);
        Assert.Equal(0, Escena);
    }
}
