using UnityEngine;
using UnityEngine.UI;

public class brillo : MonoBehaviour
{
    //ESTE BRILLO CONTROLA LA IMAGEN QUE OBSTRULLE LA PANTALLA AL MOMENTO DE VISUALIZAR LOS CASOS.
    public Slider slider;
    public float slidervalue;
    public Image panelbrillo;//FONDO NEGRO AL PASAR AL SLIDER.
    void Start()
    {
        // The saved brightness defaults to 0 when the key is absent.
        slider.value = PlayerPrefs.GetFloat("brillo", 0);
        panelbrillo.color = new Color(panelbrillo.color.r, panelbrillo.color.g, panelbrillo.color.b, slider.value);//VALOR DE LA OPACIDA DE LA IMAGEN
    }

    /// <summary>
    /// valor is written straight into alpha, so the slider range should stay within 0..1 to map
    /// onto opacity.
    /// </summary>
    public void ChangeSlider(float valor){
        slidervalue = valor;
        // Saved on every change so the overlay keeps its darkness on the next Start.
        PlayerPrefs.SetFloat("brillo", slidervalue);
        panelbrillo.color = new Color(panelbrillo.color.r, panelbrillo.color.g, panelbrillo.color.b, slidervalue);
     }
}
