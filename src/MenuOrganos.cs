/*
 * Loads the scene after the active one in build order, e.g. index 2 to 3.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;

public class MenuOrganos : MonoBehaviour
{
    public void Ingresar()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
    }
}
