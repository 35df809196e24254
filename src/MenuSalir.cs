/*
 * Loads the scene before the active one in build order, e.g. index 3 to 2.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;

public class MenuSalir : MonoBehaviour
{
    public void Regresar()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex -1);
    }
}
