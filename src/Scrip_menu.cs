/*
 * Menu actions that load scenes and pass a panel name to the next scene through PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.SceneManagement;//INCLUIR

public class Scrip_menu : MonoBehaviour
{
    public string simul = "";
    private AudioSource music;
    private GameObject musicObject;
    private KeyCode teclaOcultar = KeyCode.Escape;
    private string panelExcepcionID = "Panel_inicio";

    void Start()
    {
        musicObject = GameObject.Find("musica");
        music = musicObject.GetComponent<AudioSource>();
    }


    /// <summary>
    /// The parameter simul hides the field. The current scene is requested first; then the ID is
    /// stored under "PanelExcepcionID" and the named scene is requested.
    /// </summary>
    public void Comenzar(string simul, string panelExcepcionID)
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
        PlayerPrefs.SetString("PanelExcepcionID", panelExcepcionID);
        SceneManager.LoadScene(simul);
    }

     public void cambioEscena()
    {
        // Uses the field simul, set in the Inspector or by ComenzarIntermediario.
        SceneManager.LoadScene(simul);
    }

    public void ComenzarIntermediario(string panelExcepcionID)
    {
        simul = "solo paneles";
        Comenzar(simul, panelExcepcionID);
    }


    public void atras()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }

    public void Salir()
    {
        Application.Quit();
        Debug.Log("aqui se cierra el simulador :D");
    }


    private void Update()
    {
        // GetKey is true on every frame Escape is held, so the load runs on each such frame.
        if (Input.GetKey(teclaOcultar))
        {

            ComenzarIntermediario("Panel seleccion de casos");

        }

    }

}
