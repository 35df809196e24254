/*
 * Restores saved UI state after a brief coroutine delay: a panel name from PlayerPrefs picks one
 * panel, found even when inactive, to show while other active "Panel"-tagged objects are hidden,
 * and the camera marker and slider follow. A saved flag, if present, sets the button's
 * interactable state.
 */
using UnityEngine;
using UnityEngine.UI; 
using System.Collections;

public class SceneInitializer : MonoBehaviour
{
    public GameObject RegresarSimulacion;
    public GameObject nuevaposicioncamara;
    public Button boton;
    public GameObject slider;
    public GameObject panelInicio;
    private AudioSource music;
    private bool firsttime = true;

    void Start()
    {
        // Requires an active object named "musica" with an AudioSource, otherwise this line
        // throws.
        music = GameObject.Find("musica").GetComponent<AudioSource>();
        StartCoroutine(InitializeScene());
    }

    IEnumerator InitializeScene()
    {
        // Retraso opcional, adapta el tiempo según sea necesario
        yield return new WaitForSeconds(0.0001f);
         // A missing key yields "Panel_inicio"; a stored empty string skips the panel switch
         // entirely.
         string nombreObjeto = PlayerPrefs.GetString("PanelExcepcionID", "Panel_inicio");

        // Busca el panel excepción entre todos los objetos de la escena, incluida la jerarquía inactiva
        if (!string.IsNullOrEmpty(nombreObjeto))
        {
            // Buscar el panel inicialmente inactivo por su nombre
            GameObject panelExcepcion = FindInactiveObjectByName(nombreObjeto);

            if (panelExcepcion != null)
            {
                DesactivarTodosLosPanelesExcepto(panelExcepcion);
            }
            else
            {
                Debug.LogWarning("No se encontró el panel con el ID: " + nombreObjeto);
            }
        }

        // Configurar el estado interactuable del botón
        if (PlayerPrefs.HasKey("BotonInteractuable"))
        {
            int estadoBoton = PlayerPrefs.GetInt("BotonInteractuable");
            // A stored 1 enables the button and any other number disables it.
            boton.interactable = (estadoBoton == 1);
        }
    }

    GameObject FindInactiveObjectByName(string name)
    {
        Transform[] allTransforms = Resources.FindObjectsOfTypeAll<Transform>();
        foreach (Transform trans in allTransforms)
        {
            // Matches by exact name and returns the first hit, so duplicate names resolve to
            // whichever object the engine lists first.
            if (trans.hideFlags == HideFlags.None && trans.name == name)
            {
                return trans.gameObject;
            }
        }
        return null;
    }

    

    public void DesactivarTodosLosPanelesExcepto(GameObject panelExcepcion)
    {
        // FindGameObjectsWithTag returns only active objects, which is why the inactive target is
        // activated separately below.
        GameObject[] allObjects = GameObject.FindGameObjectsWithTag("Panel");
        foreach (GameObject obj in allObjects)
        {
            if (obj != panelExcepcion)
            {
                obj.SetActive(false);
            }
        }
        panelExcepcion.SetActive(true);
        
        if (RegresarSimulacion.activeSelf)
            {
                nuevaposicioncamara.SetActive(false);
            }
        else{
            nuevaposicioncamara.SetActive(true);
        }

        if (panelExcepcion != panelInicio)
        {
            slider.SetActive(true);
        }
    }
}
