using System.Collections;
using UnityEngine;
using UnityEngine.Video;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class videoooo : MonoBehaviour
{
    private bool rotacionEnProceso = false;
    public VideoPlayer visor;
    public float velocidadRotacion = 10f;
    public GameObject objetoARotar;
    private GameObject nuevaposicioncamara;
    /// <summary>
    /// This alternates with each started rotation: true turns to 0 degrees and plays the video,
    /// false turns to 90 and stops it. The hide on the way back always turns to 90.
    /// </summary>
    private bool rotacionHaciaAdelante = true;
    public GameObject crosshair;
    public Button botonDiagnosticar;
    private bool primeraVez = true; // Marca para controlar la primera vez que se ejecuta el código
    private bool arriba = true;

    public GameObject panelParaMostrar;
    public GameObject panelcerdo;
    // Start is called before the first frame update
    void Start()
    {
        nuevaposicioncamara = GameObject.Find("nuevaposicioncamara");
        visor.isLooping = true;
        
    }

    // Update is called once per frame
    void Update()
    {
        // GetKeyDown is true only in the frame the key goes down; rotacionEnProceso blocks a new
        // rotation until the current one ends.
        if (Input.GetKeyDown(KeyCode.P) && !rotacionEnProceso)
        {
            primeraVez = true;
            objetoARotar.SetActive(true);
            StartCoroutine(ReducirRotacionY(objetoARotar, rotacionHaciaAdelante));
            rotacionHaciaAdelante = !rotacionHaciaAdelante;
        }
        
        // This runs once each time the camera marker goes inactive; primeraVez is set again only
        // while the marker is active.
        if (nuevaposicioncamara.activeSelf == false && primeraVez == true)
        {
            if (!rotacionEnProceso)
            {
                objetoARotar.SetActive(false);
                StartCoroutine(ReducirRotacionY(objetoARotar, false));
                rotacionHaciaAdelante = true;
                
            }
              primeraVez = false; // Restablecer la marca para que solo se ejecute una vez
              // The video stops even when a rotation is already running and no new one starts.
              visor.Stop();
        }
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
            objetoARotar.SetActive(true);
            StartCoroutine(ReducirRotacionY(objetoARotar, rotacionHaciaAdelante));
            rotacionHaciaAdelante = !rotacionHaciaAdelante;
            arriba = !arriba;
        }
    }

   


    //RUTINA: Reducir X y aumentar Z
   IEnumerator ReducirRotacionY(GameObject objeto, bool haciaAdelante)
    {
        // This is set before the first yield, so Update and OnClick see it in the same frame.
        rotacionEnProceso = true; // Rotación en proceso

        // El objetivo de rotación es hacia adelante o hacia atrás según el estado de la rotación
        float objetivoRotacion = haciaAdelante ? 0f : 90f; // Girar hacia 0 grados o hacia 90 grados
        
        // Ajustar la condición para llevar el objeto a su posición después de la rotación
        while ((haciaAdelante ? objeto.transform.rotation.eulerAngles.y > 0.1f : objeto.transform.rotation.eulerAngles.y < 89.9f))
        {
            // Rotar el objeto hacia el objetivoRotacion
            float rotacionActual = Mathf.LerpAngle(objeto.transform.rotation.eulerAngles.y, objetivoRotacion, Time.deltaTime * velocidadRotacion);
            objeto.transform.rotation = Quaternion.Euler(objeto.transform.rotation.eulerAngles.x, rotacionActual, objeto.transform.rotation.eulerAngles.z);
            yield return null;
        }

        if (objetivoRotacion == 0f)
        {
            visor.Play();
        }
        // De lo contrario, detener el video cuando la rotación llega a 90 grados
        else
        {
            visor.Stop();
        }
        // Asegurarse de que el objeto esté exactamente en la posición deseada
        objeto.transform.rotation = Quaternion.Euler(objeto.transform.rotation.eulerAngles.x, objetivoRotacion, objeto.transform.rotation.eulerAngles.z);
        rotacionEnProceso = false; // Termina la rotación
    }


    

}
