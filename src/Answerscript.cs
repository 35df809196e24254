/*
 * Reports an answer button's click to the quiz manager, which sets isCorrect on each button before
 * every question.
 */
using UnityEngine;

public class Answerscript : MonoBehaviour
{
    public bool isCorrect = false;
    public Quizmanager quizmanager;
  
    public void Answer()
    {
        
        if(isCorrect)
        {
            Debug.Log("correct Answer");
            quizmanager.correct();
        }
        else
        {
            Debug.Log("wrong Answer");
            quizmanager.wrong();
        }
    }
}
