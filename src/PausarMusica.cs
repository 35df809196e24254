using UnityEngine;

/// <summary>
/// Pauses the "musica" source while panelTuto is active and resumes it otherwise.
/// </summary>
public class PausarMusica : MonoBehaviour
{
    //ESTE SCRIPT PAUSA EL AUDIO CUANDO SALE EL PANEL DE TUTORIAL Y COMENCIA NUEVAMENTE CUANDO SALE DE ESTE TUTORIAL
    private GameObject musicObject;
    public GameObject panelTuto;
    private AudioSource music;
    void Start()
    {
        // "musica" must be active at Start for Find to return it.
        musicObject = GameObject.Find("musica");
        music = musicObject.GetComponent<AudioSource>();
    }

    void Update()
    {
        // Runs every frame. UnPause only resumes a source that was paused.
        if (panelTuto.activeSelf == true)
        {
            music.Pause();
        }

        else
        {
            music.UnPause();
        }
    }
}
