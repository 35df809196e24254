using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Keeps one manager plus the "musica" and "QM" objects alive across scene loads.
/// </summary>
public class DontDestroyOnLoadManager : MonoBehaviour
{
    //ESTE SCRIPT SE ENCARGA DE CONTROLAS LOS OBJETOS QUE NO SE DESTRUYAN EN LA CARGA DE LA SIMULACION
    private static DontDestroyOnLoadManager instance;

    private List<GameObject> objectsToPersist = new List<GameObject>();

    private void Awake()
    {
        // The first instance wins. A copy arriving with a reloaded scene destroys itself and that
        // scene's "musica" and "QM", so music and quiz objects are not duplicated.
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
            AddObjectToPersist("musica");
            AddObjectToPersist("QM");

            foreach (GameObject obj in objectsToPersist)
            {
                DontDestroyOnLoad(obj);
            }
        }
        else
        {
            foreach (GameObject obj in gameObject.scene.GetRootGameObjects())
            {
                if (obj.name == "musica" || obj.name == "QM")
                {
                    Destroy(obj);
                }
            }
            Destroy(gameObject);
        }
    }

    private void AddObjectToPersist(string objectName)
    {
        // Find only sees active objects, so both must be active when this Awake runs. A missing
        // one is logged and skipped.
        GameObject obj = GameObject.Find(objectName);
        if (obj != null)
        {
            objectsToPersist.Add(obj);
        }
        else
        {
            Debug.LogError("No se encontró el GameObject '" + objectName + "'.");
        }
    }
}
