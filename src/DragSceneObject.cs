using UnityEngine;
using UnityEngine.EventSystems;

public class DragSceneObject : MonoBehaviour, IDragHandler
{
    // Es el valor de la coordenada Z que se mantendrá fija mientras se arrastra el objeto en el espacio 3D.
    public float z;

    /// <summary>
    /// Moves the object under the pointer at a fixed camera depth z. A z of 0 would place it at the
    /// camera itself.
    /// </summary>
    public void OnDrag(PointerEventData eventData)
    {
        Vector3 pos = Input.mousePosition;
        pos.z = z;
        transform.position = Camera.main.ScreenToWorldPoint(pos);
    }
}
