using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fades a UI panel by the distance between this object and objetoReferencia.
/// </summary>
public class AdjustPanelOpacity : MonoBehaviour
{
    //ESTE ADJUGO ES EL PARA INTERACTUAR CON EL PANEL SLIDER DE VISUALIZACION
    public Transform objetoReferencia;  // Objeto con el que se mide la distancia
    public Image panel;  // Panel UI que se modificará
    public float distanciaMaxima = 0.5f;  // Distancia máxima para opacidad completa (opaca)
    public float distanciaMinima = 0.45f;  // Distancia mínima para transparencia completa

    void Update()
    {
        float distancia = Vector3.Distance(transform.position, objetoReferencia.position);

        // Calculamos la opacidad invertida
        float opacidad = Mathf.Clamp01(1 - (distancia - distanciaMinima) / (distanciaMaxima - distanciaMinima));
        opacidad = 1.0f - opacidad;  // Invertimos el valor de opacidad para hacer el panel más opaco cuando está lejos

        // Only alpha changes; the panel keeps its RGB tint.
        panel.color = new Color(panel.color.r, panel.color.g, panel.color.b, opacidad);
    }
}
