/*
 * Holds scene references and series counters in static fields so gameplay and menu code can share
 * them without instance links, and builds the score screen at the end of a game. Its Start looks
 * up objects by tag, while ScreenManager.Start assigns the canvases, labels, act and audio.
 * ShowScore swaps the game canvas for the score canvas and fills the labels by game type. Arcade
 * shows the score against the stored best, while Single and Double count won and lost rounds over
 * three calls and advance ArrowShoot.series. GetScore compares the current score with the best
 * kept in PlayerPrefs and saves it when beaten.
 */
using UnityEngine;
using UnityEngine.UI;

public class StaticCollection : MonoBehaviour 
{

    public static Transform target;
    public static Transform bow;
    public static Transform newHighScore;
    public static Transform act;
    public static MoveTarget moveTarget;
    public static Text Score,Score2,FinalScore,BestScore,ScoreLabel1,ScoreLabel2,Header,Footer,action;
    public static Canvas scoreScreen,gameScreen;
    public static RectTransform arrow,arrow2;
    public static AudioSource audio;
    public static Transform Can,Turn1,Turn2;
    public static GameObject you,cpu;
    public static ArrowShoot arrowShoot;
    /// <summary>
    /// Rounds won and lost in the current series (player 1 and player 2 in Double). A drawn round
    /// changes neither, and both reset to zero after the third round.
    /// </summary>
    public static int won,lost;


	/// <summary>
	/// FindGameObjectWithTag returns null when no active object carries the tag, and the
	/// GetComponent call on that null then throws.
	/// </summary>
	void Start ()
    {
        target = GameObject.FindGameObjectWithTag("Target").GetComponent<Transform>();
        bow = GameObject.FindGameObjectWithTag("Baw").GetComponent<Transform>();
        newHighScore = GameObject.FindGameObjectWithTag("New").GetComponent<Transform>();
        Score = GameObject.FindGameObjectWithTag("Score").GetComponent<Text>();
        Score2 = GameObject.FindGameObjectWithTag("ScoreApposite").GetComponent<Text>();
        FinalScore = GameObject.FindGameObjectWithTag("FinalScore").GetComponent<Text>();
        BestScore = GameObject.FindGameObjectWithTag("BestScore").GetComponent<Text>();
        // Same Target object as above, here for its MoveTarget component.
        moveTarget = GameObject.FindGameObjectWithTag("Target").GetComponent<MoveTarget>();
    }

    public static void ShowScore()
    {
        // Shown by default; only Arcade and the last round of a series hide it again, since no
        // next round follows.
        act.localScale = Vector2.one;
        gameScreen.enabled = false;
        scoreScreen.enabled = true;
        
        if (ArrowShoot.gameType == ArrowShoot.GameType.Arcade)
        {
            act.localScale = Vector2.zero;
            FinalScore.text = Score.text;
            // May save a new best and reveal newHighScore.
            BestScore.text = GetScore();
            ScoreLabel1.text = "YOUR SCORE";
            ScoreLabel2.text = "BEST SCORE";
            Footer.text = string.Empty;
        }
        else if (ArrowShoot.gameType == ArrowShoot.GameType.Single)
        {
            // Hidden because Single keeps no best score.
            newHighScore.localScale = Vector3.zero;
            // int.Parse throws FormatException if a label holds anything but an integer.
            int score = int.Parse(Score.text);
            int opponentScore = int.Parse(Score2.text);
            // Example: 7 against 4 sets roundWon and adds 1 to won, while 5 against 5 sets neither
            // flag, so the round counts as a draw.
            bool roundWon = score > opponentScore;
            bool roundLost = score < opponentScore;

            if (roundWon)
                won++;
            if (roundLost)
                lost++;


            FinalScore.text = won + string.Empty;
            BestScore.text = lost + string.Empty;
            ScoreLabel1.text = "WON";
            ScoreLabel2.text = "LOST";

            // series steps from primary to middle to final and back to primary, one step per call,
            // so three calls make one series.
            if (ArrowShoot.series == ArrowShoot.Series.primary)
            {
                ArrowShoot.series = ArrowShoot.Series.middle;
                 if (roundWon)
                    Header.text = "You Win!";
                else if (roundLost)
                    Header.text = "You lost!";
                else
                    Header.text = "Round Draw!";

                Footer.text = "First Round Completed";
                action.text = "Second Round";
            }
            else if (ArrowShoot.series == ArrowShoot.Series.middle)
            {
                ArrowShoot.series = ArrowShoot.Series.final;
                 if (roundWon)
                    Header.text = "You Win!";
                else if (roundLost)
                    Header.text = "You lost!";
                else
                    Header.text = "Round Dro!";
                Footer.text = "Second Round Completed";
                action.text = "Third Round";
            }
            else
            {
                ArrowShoot.series = ArrowShoot.Series.primary;
                // Decided by rounds, not points: one win, one loss and one draw leave won equal to
                // lost and give the tie header.
                if (won > lost)
                    Header.text = "You Win Turnament";
                else if (lost > won)
                    Header.text = "You Lost Turnament";
                else
                    Header.text = "Turnament Dro";
                // Reset so the next series starts from zero.
                won = 0;
                lost = 0;
                Footer.text = "Turnament Completed";
                act.localScale = Vector2.zero;
            }
            
        }
        else
        {
            
            newHighScore.localScale = Vector3.zero;
            // Same counting as Single, with won tracking player 1 (Score) and lost tracking player
            // 2 (Score2).
            int score = int.Parse(Score.text);
            int opponentScore = int.Parse(Score2.text);
            bool roundWon = score > opponentScore;
            bool roundLost = score < opponentScore;

            if (roundWon)
                won++;
            if (roundLost)
                lost++;


            FinalScore.text = won + string.Empty;
            BestScore.text = lost + string.Empty;
            ScoreLabel1.text = "PLAYER 1";
            ScoreLabel2.text = "PLAYER 2";
            Footer.text = "Series Of 3 Match";

            if (ArrowShoot.series == ArrowShoot.Series.primary)
            {
                ArrowShoot.series = ArrowShoot.Series.middle;
                if (roundWon)
                    Header.text = "Player 1 Win";
                else if (roundLost)
                    Header.text = "Player 2 Win";
                else
                    Header.text = "Round Dro";
                Footer.text = "First Round Completed";
                action.text = "Second Round";
            }
            else if (ArrowShoot.series == ArrowShoot.Series.middle)
            {
                ArrowShoot.series = ArrowShoot.Series.final;
                if (roundWon)
                    Header.text = "Player 1 Win";
                else if (roundLost)
                    Header.text = "Player 2 Win";
                else
                    Header.text = "Round Dro";
                Footer.text = "Second Round Completed";
                action.text = "Third Round";
            }
            else
            {
                ArrowShoot.series = ArrowShoot.Series.primary;
                if (won > lost)
                    Header.text = " Player 1 Win Turnament";
                else if (lost > won)
                    Header.text = " Player 2 Win Turnament";
                else
                    Header.text = "Turnament Dro";
                won = 0;
                lost = 0;
                Footer.text = "Turnament Completed";
                act.localScale = Vector2.zero;
            }

            
            
        }
    }
    public static string GetScore()
    {
        int score = int.Parse(Score.text);
        // The stored best is 0 when no value exists yet, so any positive first score becomes the
        // best.
        int highestScore = PlayerPrefs.GetInt("score");

        // Strictly greater, so matching the best neither saves nor plays the sound, and a later
        // call for the same score, such as Home's, hides newHighScore again. Example: best 12 and
        // score 15 saves 15 and returns "15"; score 12 returns "12".
        if (score>highestScore)
        {
            highestScore = score;
            PlayerPrefs.SetInt("score", highestScore);
            newHighScore.localScale = Vector3.one;
            audio.Play();
        }
        else
        {
            newHighScore.localScale = Vector3.zero;
        }

        return string.Empty+highestScore;


    }
   

}
