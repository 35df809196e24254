/*
 * Holds an AudioSource field and an empty Start; it acts on nothing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class retry : MonoBehaviour
{
    private AudioSource music;
    void Start()
    {
     
    }
}
