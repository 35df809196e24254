/*
 * Serializable question entry for the Inspector; CorrectAnswer counts from 1 and is matched
 * against the option index plus one.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;

[System.Serializable]
public class QNA
{
    public string Question;
    public string[] Answers;
    public int CorrectAnswer;
}
