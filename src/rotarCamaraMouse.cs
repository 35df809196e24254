/*
 * Gives the main camera mouse look and resets the camera, the probe sonda and the on-screen
 * buttons. Each frame, Update checks a fixed set of panels: while any is active the cursor is free
 * and looking stops, and the first such frame restores the poses saved in Start. While the
 * nuevaposicioncamara object is inactive, Update puts the camera, probe and buttons back every
 * frame; CambiarPosicionCamara activates that object and cambiopaneles toggles it.
 * RegresarSimulacion, hooked to a button, does the same reset once.
 */
using UnityEngine;
using UnityEngine.UI;

public class rotarCamaraMouse : MonoBehaviour
{
    //ESTE SCRIPT CONTROLA LA ORIENTACION DE LA CAMARA
    public float speedH;
    public float speedV;

    public GameObject panelInicio, panelOpciones, panelPrimeravez, panelTuto, P, N, crosshair, tuto1, tuto2, regresarSimulacion2, esc, devolverse, slider;
    public GameObject botonSonda, botonPantalla, botonNota, Quiz;
    public Button regresarSimulacion;

    /// <summary>
    /// Found by name in Start; GameObject.Find returns only active objects, so it must be active
    /// when this Start runs.
    /// </summary>
    private GameObject nuevaposicioncamara;

    public GameObject sonda,tabla,PanelVideo,aprobado,desaprobado;


    private Transform camaraTransform;
    private Vector3 posicionInicial;
    private Quaternion rotacionInicial;
    private Vector3 posicionInicialSonda;
    private Quaternion rotacionInicialSonda;
    private float yaw;
    private float pitch;
    /// <summary>
    /// Makes the panel-triggered reset run once; it is set again by the nuevaposicioncamara reset
    /// and by RegresarSimulacion.
    /// </summary>
    bool primeraVez = true;

    void Start()
    {
        regresarSimulacion.onClick.AddListener(RegresarSimulacion);
        nuevaposicioncamara = GameObject.Find("nuevaposicioncamara");
        camaraTransform = GameObject.FindWithTag("MainCamera").transform;

        // These starting poses are the targets for every later reset of camera and probe.
        posicionInicial = camaraTransform.position;
        rotacionInicial = camaraTransform.rotation;
        yaw = rotacionInicial.eulerAngles.y;
        pitch = rotacionInicial.eulerAngles.x;

        posicionInicialSonda = sonda.transform.position;
        rotacionInicialSonda = sonda.transform.rotation;
    }

    void Update()
    {

        // True while any listed panel is active; it decides cursor visibility and lock, and thus
        // whether mouse look runs.
        bool panelMostrandose = panelInicio.activeSelf || panelOpciones.activeSelf || panelPrimeravez.activeSelf || panelTuto.activeSelf || N.activeSelf || P.activeSelf || tuto1.activeSelf || tuto2.activeSelf || Quiz.activeSelf || slider.activeSelf || aprobado.activeSelf || desaprobado.activeSelf || Quiz.activeSelf;

        Cursor.visible = panelMostrandose;
        Cursor.lockState = panelMostrandose ? CursorLockMode.None : CursorLockMode.Locked;


        if (panelMostrandose && primeraVez)
        {
            // Restablecer la posición y rotación de la cámara y de la sonda en el inicio
            camaraTransform.position = posicionInicial;
            camaraTransform.rotation = rotacionInicial;
            yaw = rotacionInicial.eulerAngles.y;
            pitch = rotacionInicial.eulerAngles.x;
            sonda.transform.position = posicionInicialSonda;
            sonda.transform.rotation = rotacionInicialSonda;

            primeraVez = false;
        }


        // Cursor.visible was just set from panelMostrandose, so mouse look runs only while no
        // listed panel is showing.
        if (Cursor.visible != true)
        {
            yaw += speedH * Input.GetAxis("Mouse X");
            pitch -= speedV * Input.GetAxis("Mouse Y");

            // yaw and pitch accumulate without limits from the last reset and overwrite the rotation
            // entirely.
            camaraTransform.eulerAngles = new Vector3(pitch, yaw, 0f);
        }

        // This block runs after mouse look, so while nuevaposicioncamara is inactive any look
        // applied this frame is overwritten, and yaw and pitch return to the start rotation.
        if (nuevaposicioncamara.activeSelf == false)////vuelve el mouse a la posicion inicial
        {
            Cursor.visible = panelMostrandose;
            Cursor.lockState = panelMostrandose ? CursorLockMode.None : CursorLockMode.Locked;
            primeraVez = true;
            camaraTransform.position = posicionInicial;
            camaraTransform.rotation = rotacionInicial;
            yaw = rotacionInicial.eulerAngles.y;
            pitch = rotacionInicial.eulerAngles.x;
            N.SetActive(false);
            P.SetActive(false);
            crosshair.SetActive(true);
            regresarSimulacion2.SetActive(false);
            esc.SetActive(true);
            devolverse.SetActive(true);
            botonNota.SetActive(false);
            botonPantalla.SetActive(false);
            botonSonda.SetActive(false);

            // The probe is hidden and moved back to its Start pose on each such frame.
            sonda.SetActive(false);
             sonda.transform.position = posicionInicialSonda;
         sonda.transform.rotation = rotacionInicialSonda;
        }

        // While the crosshair shows, tabla and PanelVideo are hidden and set to 90 degrees on X
        // and on Y respectively, keeping their other angles.
        if (crosshair.activeSelf)
        {
        tabla.SetActive(false);
        PanelVideo.SetActive(false); 
        tabla.transform.rotation = Quaternion.Euler(90f, tabla.transform.rotation.eulerAngles.y, tabla.transform.rotation.eulerAngles.z);
        PanelVideo.transform.rotation = Quaternion.Euler(PanelVideo.transform.rotation.eulerAngles.x, 90f, PanelVideo.transform.rotation.eulerAngles.z);
        }
    }


    /// <summary>
    /// Button handler that resets the camera, yaw, pitch and the buttons once, and also hides
    /// slider, tabla and PanelVideo.
    /// </summary>
    void RegresarSimulacion()
    {

        bool panelMostrandose = panelInicio.activeSelf || panelOpciones.activeSelf || panelPrimeravez.activeSelf || panelTuto.activeSelf || N.activeSelf || P.activeSelf || tuto1.activeSelf || tuto2.activeSelf || Quiz.activeSelf || slider.activeSelf|| aprobado.activeSelf || desaprobado.activeSelf || Quiz.activeSelf;

        // Ocultar el cursor al iniciar la simulación
        Cursor.visible = panelMostrandose;
        Cursor.lockState = panelMostrandose ? CursorLockMode.None : CursorLockMode.Locked;
        // Re-arms the one-time panel reset in Update.
        primeraVez = true;

        // Restablecer la posición y rotación de la cámara en el inicio
        camaraTransform.position = posicionInicial;
        camaraTransform.rotation = rotacionInicial;
        yaw = rotacionInicial.eulerAngles.y;
        pitch = rotacionInicial.eulerAngles.x;

        N.SetActive(false);
        P.SetActive(false);

        // Ocultar el cursor y bloquear su movimiento
        Cursor.visible = panelMostrandose;
        Cursor.lockState = panelMostrandose ? CursorLockMode.None : CursorLockMode.Locked;

        crosshair.SetActive(true);
        slider.SetActive(false);
        regresarSimulacion2.SetActive(false);
        esc.SetActive(true);
        devolverse.SetActive(true);
        botonNota.SetActive(false);
        botonPantalla.SetActive(false);
        botonSonda.SetActive(false);
        // The probe is moved to a fixed world position here, not to posicionInicialSonda.
        sonda.transform.position = new Vector3(0.1273f, 1.1206f, -0.5638f);
        sonda.SetActive(false);

        tabla.SetActive(false);
        PanelVideo.SetActive(false);
    }
}
