using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Swings the note between 90 and 0 degrees around X, toggling direction on each trigger.
/// </summary>
public class MOVERNOTA : MonoBehaviour
{
    //ESTE SCRIPT COORDINA EL MOVIMIENTO DE LA NOTA QUE APARECE COMO PANEL
    public float velocidadRotacion = 5f;
    bool rotacionEnProceso = false;
    public GameObject objetoARotar; // El objeto al que quieres aplicar la rotación
    private GameObject nuevaposicioncamara;
    public GameObject crosshair;
    public Button botonDiagnosticar;
    private bool arriba;
    private bool rotacionHaciaAdelante = true; // Variable para controlar la dirección de la rotación
    public GameObject panelcerdo;
    /// <summary>
    /// Lets the auto-hide on returning from the exam spot fire only once per return. It is re-armed
    /// while the marker is active.
    /// </summary>
    private bool primeraVez=true;
    void Start()
    {
        nuevaposicioncamara = GameObject.Find("nuevaposicioncamara");

    }

    void Update()
    {
        // N starts a swing only when none is running. Holding the key does not retrigger it.
        if (Input.GetKeyDown(KeyCode.N) && !rotacionEnProceso)
        {
            primeraVez = true;
            // Verificar si el objeto está inactivo y activarlo
            objetoARotar.SetActive(true);

            // Iniciar la corutina para reducir progresivamente la rotación en el eje X del objeto
            StartCoroutine(ReducirRotacionX(objetoARotar, rotacionHaciaAdelante));

            // Invertir la dirección de la rotación para la próxima iteración
            rotacionHaciaAdelante = !rotacionHaciaAdelante;
        }

        // Esconder la nota cuando vuelve a la posicion principal
        if (nuevaposicioncamara.activeSelf == false && primeraVez == true && arriba == true)
        {
            if (!rotacionEnProceso)
            {
                objetoARotar.SetActive(false);

                StartCoroutine(ReducirRotacionX(objetoARotar, false));

                rotacionHaciaAdelante = true;
                arriba = false;
            }

            primeraVez = false;
        }

        // While at the exam spot the hide is re-armed for the next return.
        if (nuevaposicioncamara.activeSelf == true)
        {
            primeraVez = true;
        }
    }

    public void OnClick()
    {
        if (!rotacionEnProceso)
        {
            primeraVez = true;
            // Verificar si el objeto está inactivo y activarlo
            objetoARotar.SetActive(true);

            StartCoroutine(ReducirRotacionX(objetoARotar, rotacionHaciaAdelante));

            rotacionHaciaAdelante = !rotacionHaciaAdelante;

            // Tracks note up or down for the auto-hide. Button clicks flip it and the auto-hide
            // clears it; the N key does not.
            arriba = !arriba;
        }

    }

    /// <summary>
    /// Eases X toward 0 when haciaAdelante is true and toward 90 otherwise, then snaps exactly.
    /// eulerAngles.x reads in 0..360, so the loop stops within 0.1 degrees of the target.
    /// </summary>
    System.Collections.IEnumerator ReducirRotacionX(GameObject objeto, bool haciaAdelante)
    {
        rotacionEnProceso = true;

        float objetivoRotacion = haciaAdelante ? 0f : 90f;

        // Each frame closes Time.deltaTime * velocidadRotacion of the remaining angle, for example
        // 0.1 at 50 fps with speed 5.
        while (haciaAdelante ? objeto.transform.rotation.eulerAngles.x > 0.1f : objeto.transform.rotation.eulerAngles.x < 89.9f)
        {
            float nuevaRotacionX = Mathf.LerpAngle(objeto.transform.rotation.eulerAngles.x, objetivoRotacion, Time.deltaTime * velocidadRotacion);

            objeto.transform.rotation = Quaternion.Euler(nuevaRotacionX, objeto.transform.rotation.eulerAngles.y, objeto.transform.rotation.eulerAngles.z);

            yield return null;
        }

        objeto.transform.rotation = Quaternion.Euler(objetivoRotacion, objeto.transform.rotation.eulerAngles.y, objeto.transform.rotation.eulerAngles.z);

        rotacionEnProceso = false;
    }
}
