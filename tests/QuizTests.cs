/*
 * Runs the quiz in the simulation scene by reading the number from the shown question and clicking
 * that option or a different one. It then checks the result panels, the score text and the reset
 * done by retry. Answers are read off the shown text each time, so the tests never rely on
 * question order.
 */
using System.Linq;
using TMPro;
using Xunit;

/// <summary>The quiz, each question "Pregunta N" right at option N.</summary>
public class QuizTests : Juego
{
    static string Pregunta => Componente<TextMeshProUGUI>("Pregunta").text;

    static void Responder(bool bien)
    {
        int correcta = int.Parse(Pregunta.Split(' ')[1]);
        // The wrong option is correcta % 3 + 1, which never equals correcta for 1 to 3: 1 gives 2,
        // 2 gives 3, 3 gives 1.
        Click("Opcion" + (bien ? correcta : correcta % 3 + 1));
    }

    [Fact]
    public void AllRightShowsTheGoodPanelAndThreeOfThree()
    {
        ALaSimulacion();
        Click("BotonQuiz");
        var vistas = new System.Collections.Generic.HashSet<string>();
        for (int i = 0; i < 3; i++)
        {
            Assert.Equal(new[] { "Respuesta A", "Respuesta B", "Respuesta C" }, new[] { 1, 2, 3 }.Select(n => Componente<TextMeshProUGUI>("TextoOpcion" + n).text));
            // HashSet.Add returns false for a repeat, so no question may be shown twice.
            Assert.True(vistas.Add(Pregunta));
            Responder(true);
        }
        Assert.False(Activo("Quiz"));
        Assert.True(Activo("aprobado"));
        Assert.False(Activo("desaprobado"));
        Assert.Equal("3/3", Componente<TextMeshProUGUI>("Puntaje").text);
        Assert.False(Activo("slider"));
    }

    [Fact]
    public void AWrongAnswerShowsTheBadPanelThenRetryStartsOver()
    {
        ALaSimulacion();
        Click("BotonQuiz");
        Responder(false);
        Responder(true);
        Responder(true);
        Assert.True(Activo("desaprobado"));
        Assert.Equal("2/3", Componente<TextMeshProUGUI>("Puntaje").text);
        Click("ReintentarDesaprobado");
        Assert.False(Activo("desaprobado"));
        Assert.True(Activo("Quiz"));
        // Retry sets the score back to 0 and the question list back to all three.
        Assert.Equal(0, Componente<Quizmanager>("Quizmanager").Score);
        Assert.Equal(3, Componente<Quizmanager>("Quizmanager").Qna.Count);
        Assert.StartsWith("Pregunta ", Pregunta);
    }

    [Fact]
    public void AllRightOfTwoQuestionsShowsTheGoodPanel()
    {
        ALaSimulacion(cerrarPrimerPanel: false);
        // Before the quiz's Start, so it has two questions.
        Componente<Quizmanager>("Quizmanager").Qna.RemoveAt(0);
        Click("Continuar");
        Click("BotonQuiz");
        Responder(true);
        Responder(true);
        Assert.True(Activo("aprobado"));
        Assert.Equal("2/2", Componente<TextMeshProUGUI>("Puntaje").text);
    }

    [Fact]
    public void AQuestionWithFewerAnswersClearsTheLastOption()
    {
        ALaSimulacion();
        Click("BotonQuiz");
        // The shown question keeps its three labels; the next one has two answers.
        foreach (QNA pregunta in Componente<Quizmanager>("Quizmanager").Qna)
            pregunta.Answers = new[] { "Respuesta A", "Respuesta B" };
        // Whichever question Opcion1 answers, the next one shown has only two answers, so the
        // third label is emptied and option 3 is not marked correct.
        Click("Opcion1");
        Assert.Equal("", Componente<TextMeshProUGUI>("TextoOpcion3").text);
        Assert.False(Componente<Answerscript>("Opcion3").isCorrect);
    }
}
