using UnityEngine;

/// <summary>
/// Wipes all saved prefs, including brightness and the button state, whenever this object awakes.
/// </summary>
public class PlayerPrefsCleaner : MonoBehaviour
{
    private void Awake()
    {
        // Borra todos los PlayerPrefs al iniciar el juego
        PlayerPrefs.DeleteAll();
    }
}
