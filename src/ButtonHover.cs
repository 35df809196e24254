using UnityEngine;
using UnityEngine.EventSystems;

public class ButtonHover : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    public GameObject texto;//ESTE DICE QUE EL TEXTO SE VE CUANDO PASAS EL MOUSE POR ENCIMA DEL BOTON
    /// <summary>
    /// Shows texto while the pointer is over this UI element and hides it on exit.
    /// </summary>
    public void OnPointerEnter(PointerEventData eventData)
    {
        texto.SetActive(true);
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        texto.SetActive(false);
    }
}
