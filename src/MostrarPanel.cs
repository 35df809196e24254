/*
 * Exposes two panel references and a hide key to the Inspector, but its Update does nothing with
 * them.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MostrarPanel : MonoBehaviour
{
    //ESTE SCRIPT NO ES USADO
    public GameObject panelParaMostrar;
    public GameObject panelParaMostrar2;
    public KeyCode teclaOcultar = KeyCode.Escape;

    void Update()
    {
      
    }
}
