/*
 * Quits the running player; Application.Quit is ignored inside the Unity editor.
 */
using UnityEngine;
using UnityEngine.UI;

public class CerrarJuego : MonoBehaviour
{
    public void Cerrar()
    {
        Application.Quit();
    }
}
