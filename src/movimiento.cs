using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Rotates the heart model inside the probe while it is dragged with the left mouse button.
/// </summary>
public class movimiento : MonoBehaviour
{
    //ESTE SCRIPT COORDINA LA ROTACION DEL BEATING HEART, ESTE ES PROCESO DE ROTAR EL MODELO 3D QUE ESTA DENTRO DE LA SONDA
    public float speedH = 5f;
    public float speedV = 5f;

    private float moveH;
    private float moveV;
    float rotaciony;

    void Start()
    {
        rotaciony = transform.rotation.eulerAngles.y;
    }

    void OnMouseDrag()
    {
        // Accumulated and negated so the drag direction turns the model the opposite way.
        // Horizontal motion drives Y and vertical motion drives Z.
        moveH -= speedH * Input.GetAxis("Mouse X");
        moveV -= speedV * Input.GetAxis("Mouse Y");


        if (Input.GetMouseButton(0))
        {
            // X is forced to 0, and the whole rotation is replaced rather than added to; Y starts
            // from the yaw read in Start.
            transform.eulerAngles = new Vector3(0, rotaciony + moveH, moveV);
        }
    }
}
