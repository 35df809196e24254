/*
 * Runs a quiz that asks every entry of Qna once, in random order. Start copies the list.
 * generateQuestion then picks an index, and SetAnswers writes the texts and isCorrect flags onto
 * the option buttons. An Answerscript click calls correct or wrong, which removes the asked entry
 * and picks again. When the list is empty, GameOver shows the result panel, and Retry restores the
 * copy to play again.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;

public class Quizmanager : MonoBehaviour
{
    public List<QNA> Qna;
    public GameObject[] options;
    /// <summary>
    /// Shallow copy of Qna taken in Start; the working list shrinks as questions are asked, and
    /// Retry rebuilds it from here.
    /// </summary>
    private List<QNA> originalQna;
    public int currentQuestion;
    public GameObject quizPanel;
    public GameObject GOPanelgood;
    public GameObject GOPanelbad;
    public GameObject slider;

    public TextMeshProUGUI QuestionTxt;
    public TextMeshProUGUI ScoreTxt;

    /// <summary>
    /// Question count fixed at Start or Retry; it is the denominator after Qna has been emptied.
    /// </summary>
    private int TotalQuestion = 0;

    public int Score;

    void Start()
    {
        originalQna = new List<QNA>(Qna);

        GOPanelgood.SetActive(false);
        GOPanelbad.SetActive(false);
        TotalQuestion = Qna.Count;
        generateQuestion();
    }

    public void Retry()
    {
        Score = 0;
        Qna = new List<QNA>(originalQna);
        quizPanel.SetActive(true);
        GOPanelgood.SetActive(false);
        GOPanelbad.SetActive(false);
        TotalQuestion = Qna.Count;
        generateQuestion();
    }

    public void GameOver()
    {
        quizPanel.SetActive(false);
        // The good panel shows only when every question was right. Any other score shows the bad
        // panel.
        if (Score == TotalQuestion)
        {
            GOPanelgood.SetActive(true);
            ScoreTxt.text = Score.ToString() + "/" + TotalQuestion.ToString();
            slider.SetActive(false);
        }
        else
        {
            GOPanelbad.SetActive(true);
            ScoreTxt.text = Score.ToString() + "/" + TotalQuestion.ToString();
            slider.SetActive(false);
        }
    }

    public void correct()
    {
        Score += 1;
        // The asked entry is removed so it cannot be drawn again; the next draw is over the
        // remaining entries only.
        Qna.RemoveAt(currentQuestion);
        generateQuestion();
    }

    public void wrong()
    {
        Qna.RemoveAt(currentQuestion);
        generateQuestion();
    }

    void SetAnswers()
    {
        Debug.Log("Setting answers for question: " + Qna[currentQuestion].Question);

        // Buttons beyond the answer count are cleared and count as wrong.
        for (int i = 0; i < options.Length; i++)
        {
            if (i < Qna[currentQuestion].Answers.Length)
            {
                GameObject optionGameObject = options[i];

                if (optionGameObject == null)
                {
                    Debug.LogError("Option " + i + " is not assigned in the Inspector.");
                    continue; // Continuar con la siguiente opción en lugar de retornar
                }

                // The option's label is read from its first child.
                TextMeshProUGUI optionText = optionGameObject.transform.GetChild(0).GetComponent<TextMeshProUGUI>();

                if (optionText != null)
                {
                    optionText.text = Qna[currentQuestion].Answers[i];
                    Debug.Log("Option " + i + ": Text assigned: " + Qna[currentQuestion].Answers[i]);
                }
                else
                {
                    Debug.LogError("Option " + i + ": TextMeshProUGUI component not found in child.");
                }

                Answerscript answerScript = optionGameObject.GetComponent<Answerscript>();

                if (answerScript != null)
                {
                    // CorrectAnswer counts from 1, so CorrectAnswer 2 marks options[1] as correct;
                    // 0 or an out-of-range value marks none.
                    answerScript.isCorrect = Qna[currentQuestion].CorrectAnswer == i + 1;

                    if (answerScript.isCorrect)
                    {
                        Debug.Log("Option " + i + " is the correct answer.");
                    }
                }
                else
                {
                    Debug.LogError("Option " + i + ": Answerscript component not found.");
                }
            }
            else
            {
                Debug.LogWarning("More options than answers for this question.");
                options[i].transform.GetChild(0).GetComponent<TextMeshProUGUI>().text = "";
                options[i].GetComponent<Answerscript>().isCorrect = false;
            }
        }
    }

    void generateQuestion()
    {
        if (Qna.Count > 0)
        {
            // Random.Range with ints excludes the upper bound, so with 3 entries the index is 0, 1
            // or 2.
            currentQuestion = Random.Range(0, Qna.Count);

            QuestionTxt.text = Qna[currentQuestion].Question;
            Debug.Log("Generated question: " + Qna[currentQuestion].Question);

            SetAnswers();
        }
        else
        {
            Debug.Log("No more questions available.");
            // With a list empty from the start, TotalQuestion is 0 and Score is 0, so GameOver
            // shows the good panel.
            GameOver();
        }
    }
}
