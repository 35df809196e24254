using UnityEngine;
using UnityEngine.UI;

public class ButtonHandler : MonoBehaviour
{
    //ESTE SCRIPT HABILITA EL BOTON DE COMENZAR SIMULACION
    public Button buttonToActivate;
    public Button activatingButton;

    void Start()
    {
        // activatingButton is optional. Without it the target button is only restored from
        // PlayerPrefs.
        if (activatingButton != null)
        {
            activatingButton.onClick.AddListener(OnActivatingButtonClick);
        }

        // Verificar si el estado ha sido guardado anteriormente y aplicarlo
        if (PlayerPrefs.HasKey("BotonInteractuable"))
        {
            int interactuable = PlayerPrefs.GetInt("BotonInteractuable");
            buttonToActivate.interactable = (interactuable == 1);
        }
    }

    void OnActivatingButtonClick()
    {
        if (buttonToActivate != null)
        {
            // The button is only ever enabled here, so once saved as 1 it stays enabled until the
            // prefs are cleared.
            buttonToActivate.interactable = true;
            PlayerPrefs.SetInt("BotonInteractuable", buttonToActivate.interactable ? 1 : 0);
            PlayerPrefs.Save();
        }
    }
}
