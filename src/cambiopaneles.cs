using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// Switches between panels tagged "Panel" and remembers one to return to.
/// </summary>
public class cambiopaneles : MonoBehaviour
{
    //Este script controla el proceso de cambio de paneles de la opcion retroceder y del botoon comenzar simulacion
    private GameObject panelActual;//CONTROLA EL PANEL ACTUAL
    private GameObject RegresarSimulacion;
    private GameObject nuevaposicioncamara;
    private GameObject panelActivoAnterior;
    public GameObject panelDefecto;//SIEMPRE VOLVERA A UN PANEL NORMAL.

    GameObject slider;
    GameObject tabla;
    void Start()
    {
        // Both lookups run once and only find objects that are active at scene start. If
        // RegresarSimulacion was not found, the camera marker is never toggled below.
        RegresarSimulacion = GameObject.Find("RegresarSimulacion");
        nuevaposicioncamara = GameObject.Find("nuevaposicioncamara");
    }

    /// <summary>
    /// Leaves exactly one tagged panel active. The exception is enabled afterwards, so it ends up
    /// active even if the tag search missed it while it was inactive.
    /// </summary>
    public void DesactivarTodosLosPanelesExcepto(GameObject panelExcepcion)
    {
        GameObject[] paneles = GameObject.FindGameObjectsWithTag("Panel");

        foreach (GameObject panel in paneles)
        {
            if (panel != panelExcepcion)
            {
                panel.SetActive(false);
            }
        }

        panelExcepcion.SetActive(true);


        // While the return-to-simulation button shows, the exam-spot marker is hidden, and
        // otherwise it is shown. Other scripts read this marker.
        if (RegresarSimulacion != null)
        {
            if (RegresarSimulacion.activeSelf == true)
            {
                nuevaposicioncamara.SetActive(false);
            }

            else
            {
                nuevaposicioncamara.SetActive(true);

            }
        }

    }

    public void GuardarPanelActivo()
    {
        // FindGameObjectWithTag returns only an active object, so this keeps whichever active
        // "Panel" it returns first, or null when none is active.
        panelActivoAnterior = GameObject.FindGameObjectWithTag("Panel");
    }

    public void RestaurarPanelActivo()
    {
        GameObject panelActivo = GameObject.FindGameObjectWithTag("Panel");
        slider = GameObject.Find("slider");
        // If the saved panel differs from the current one, it is restored. The slider is hidden
        // when the saved panel is the default one; Find gives null when it is hidden already.
        if (panelActivoAnterior != null && panelActivoAnterior != panelActivo)
        {
            DesactivarTodosLosPanelesExcepto(panelActivoAnterior);
            if (panelActivoAnterior == panelDefecto && slider != null)
            {
                slider.SetActive(false);
            }
        }

        // If the saved panel is still the current one, going back falls through to the default
        // panel.
        if (panelActivoAnterior != null && panelActivoAnterior == panelActivo)
        {
            DesactivarTodosLosPanelesExcepto(panelDefecto);
            if (slider != null)
            {
                slider.SetActive(false);
            }
        }

    }

}
