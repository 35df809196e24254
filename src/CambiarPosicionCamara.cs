using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Clicking this object's collider glides the main camera to the exam spot over duracionTransicion
/// seconds, then swaps the UI to the exam controls.
/// </summary>
public class CambiarPosicionCamara : MonoBehaviour
{
    //ESTE CONTROLA LA POSICION DE LA CAMARA MIENTRAS SE REALIZA LA SIMULACION
    // Posición y rotación que la cámara principal tomará
    public Transform nuevaPosicionCamara;
    public Transform nuevaRotacionCamara;
    public GameObject crosshair;
    public GameObject botonPantalla;
    public GameObject botonNota;
    public GameObject botonSonda;
    public GameObject P;
    public GameObject N;
    public GameObject sonda;
    public GameObject botonVolver;
    public GameObject esc;
    public GameObject slider;
    public GameObject regresar;
    public GameObject regresar_simulacion;
    public GameObject Tuto1;
    public GameObject Tuto2;

    /// <summary>
    /// Found by name once in Start. This object must be active in the scene at load, because
    /// GameObject.Find skips inactive objects.
    /// </summary>
    private GameObject nuevaposicioncamara; //este gameobject es usado de control en la posicion.
    public Transform bebetiltanimation; 
    public GameObject panelInicio, panelOpciones, panelPrimeravez, panelTuto;

    private bool enTransicion = false;
    private Vector3 posicionInicial;
    private Quaternion rotacionInicial;
    // Duración de la transición en segundos (valor que controla el tiempo de cuando se empieza a ir la camara hasta que llegue hasta la posicion final)
    public float duracionTransicion = 1f;
    private float tiempoInicioTransicion;

    void Start()
    {
        nuevaposicioncamara = GameObject.Find("nuevaposicioncamara");
    }

    void OnMouseDown()
    {
        // Reactivated on every click. Other scripts read its active state to tell whether the
        // camera is at the exam spot.
        nuevaposicioncamara.SetActive(true);
        // Verificar si ninguno de los paneles está activo
        if (panelInicio.activeSelf != true && panelOpciones.activeSelf != true && panelPrimeravez.activeSelf != true && panelTuto.activeSelf != true && P.activeSelf != true && N.activeSelf != true && Tuto1.activeSelf != true && Tuto2.activeSelf != true)
        {
            // Ignores clicks during a glide so the start pose is not recaptured halfway through.
            if (!enTransicion)
            {
                enTransicion = true;
                tiempoInicioTransicion = Time.time;

                // Guardar la posición y rotación inicial de la cámara principal que se obtiene al comienzo de la simulación
                posicionInicial = Camera.main.transform.position;
                rotacionInicial = Camera.main.transform.rotation;
            }
        }
    }

    void Update()
    {
        if (enTransicion)
        {
            // Calcular el progreso de la transición en base al tiempo
            float progreso = Mathf.Clamp01((Time.time - tiempoInicioTransicion) / duracionTransicion);

            // Interpolar la posición y rotación de la cámara gradualmente según el progreso utiliza Lerp
            Camera.main.transform.position = Vector3.Lerp(posicionInicial, nuevaPosicionCamara.position, progreso);
            Camera.main.transform.rotation = Quaternion.Lerp(rotacionInicial, nuevaRotacionCamara.rotation, progreso);

            // These toggles are applied every frame of the glide, not only once.
            P.SetActive(true);
            N.SetActive(true);
            crosshair.SetActive(false);

            // Only on arrival is the cursor freed and the exam UI shown, so its buttons cannot be
            // used mid-move.
            if (progreso >= 1f)
            {
                enTransicion = false;
                Cursor.visible = true;
                Cursor.lockState = CursorLockMode.None;
                botonPantalla.SetActive(true);
                botonNota.SetActive(true);
                botonSonda.SetActive(true);
                botonVolver.SetActive(false);
                esc.SetActive(false);
                slider.SetActive(true);
                regresar.SetActive(false);
                regresar_simulacion.SetActive(true);
            }
        }
    }
}
