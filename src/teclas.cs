using UnityEngine;

public class teclas : MonoBehaviour
{
    public MonoBehaviour scriptSecundario;  // El script que deseas activar al presionar la tecla.
    public KeyCode tecla; // La tecla que va a desbloquear el control del script secundario.

    void Start()
    {

    }

    /// <summary>
    /// The script is only enabled here, never disabled, so the key works as a one-way unlock.
    /// </summary>
    void Update()
    {
        // Si la tecla es presionada y el script secundario está asignado
        if (Input.GetKeyDown(tecla) && scriptSecundario != null)
        {
            // Activa el script secundario
            scriptSecundario.enabled = true;             
        }

        
    }

}
