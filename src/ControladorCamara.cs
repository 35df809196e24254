using UnityEngine;

public class ControladorCamara : MonoBehaviour
{
    public Transform objetoASeguir; // El objeto que la cámara seguirá (el otro ventrículo)
    public float velocidadMovimiento = 10f; // Velocidad de movimiento de la cámara en los ejes X e Y
    public float velocidadSeguimiento = 5f; // Velocidad de seguimiento de la cámara

    /// <summary>
    /// Moves the camera in its local X/Y plane from the Horizontal and Vertical axes, scaled by
    /// time so speed does not depend on frame rate.
    /// </summary>
    private void Update()
    {
        // Capturar las teclas de movimiento en los ejes X e Y utilizando los ejes por defecto de Unity (Horizontal y Vertical)
        float inputX = Input.GetAxis("Horizontal");
        float inputY = Input.GetAxis("Vertical");

        // Calcular el desplazamiento en los ejes X e Y
        Vector3 movimiento = new Vector3(inputX, inputY, 0f) * velocidadMovimiento * Time.deltaTime;

        // Mover la cámara sin cambiar su orientación
        transform.Translate(movimiento);
    }


    /// <summary>
    /// Runs after Update's input move, so following the target wins the frame. The step
    /// velocidadSeguimiento * deltaTime is the fraction of the remaining gap closed, for example 5
    /// * 0.02 = 0.1 per frame at 50 fps.
    /// </summary>
    private void LateUpdate()
    {
        if (objetoASeguir != null)
        {
            // Obtener la posición del objeto que la cámara seguirá
            Vector3 posicionObjetivo = objetoASeguir.position;

            // Mover la cámara suavemente hacia la posición del objetivo utilizando la posición obtenida
            transform.position = Vector3.Lerp(transform.position, posicionObjetivo, velocidadSeguimiento * Time.deltaTime);
        }
    }
}
