/*
 * Each ToggleVisibility call flips the target's active state, so two calls restore it.
 */
using UnityEngine;

public class ToggleObjectVisibility : MonoBehaviour
{
    public GameObject objetoParaMostrarOcultar;
    private bool objetoVisible = false;

    public void ToggleVisibility()
    {
        if (objetoParaMostrarOcultar.activeSelf)
        {
            objetoVisible = false;
        }
        else
        {
            objetoVisible = true;
        }

        // objetoVisible keeps only the last state set here.
        objetoParaMostrarOcultar.SetActive(objetoVisible);
    }
}
