using UnityEngine;

public class Showtexthover : MonoBehaviour
{
    // Referencia al objeto que deseas ocultar/mostrar
    public GameObject textoEncimaBebe;
    

    /// <summary>
    /// The label's active state is set every frame, so changes made to it elsewhere last at most
    /// one frame.
    /// </summary>
    private void Update()
    {
        // Solo se comprueba el objeto bajo el cursor cuando el cursor no es visible
        if (Cursor.visible == false)
        {
            // Lanza un raycast desde la cámara hacia la posición del cursor
            RaycastHit hit;
            // Only the nearest collider counts, so another collider in front of this object hides
            // the label.
            if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit))
            {
                // Verifica si el collider golpeado pertenece a este objeto
                if (hit.collider.gameObject == gameObject)
                {
                    // El cursor está encima del objeto, muestra el texto
                    textoEncimaBebe.SetActive(true);
                }
                else
                {
                    // El cursor no está encima de este objeto, oculta el texto
                    textoEncimaBebe.SetActive(false);
                }
            }
            else
            {
                // No se golpeó ningún objeto, oculta el texto
                textoEncimaBebe.SetActive(false);
            }
        }
        else
        {
            // Si el cursor es visible, oculta el texto
            textoEncimaBebe.SetActive(false);
        }
    }
}
