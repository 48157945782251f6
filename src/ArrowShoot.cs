using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shoots an arrow at the target on each tap, counts the hits in the score texts and ends the round.
/// </summary>
public class ArrowShoot : MonoBehaviour
{
    public enum GameType { Single, Double, Arcade }
    // A new match starts at primary.
    public enum Series { primary, middle, final }

    public static GameType gameType;
    public static Series series;
    // True while player 1 has the shot, false while player 2 or the CPU has it.
    public static bool hasShoot;

    public ScreenManager screenManager;
    public int arrows = 3;
    public float reach = 0.5f;
    public float cpuDelay = 1;

    bool active;
    int arrows1, arrows2;
    float shotSince;

    public void Activate()
    {
        active = true;
        shotSince = Time.time;
    }
    public void Deactivate()
    {
        active = false;
    }
    public void ResetGame()
    {
        StaticCollection.Score.text = "0";
        StaticCollection.Score2.text = "0";
        arrows1 = arrows;
        arrows2 = arrows;
    }

    void Update()
    {
        if (!active)
            return;
        // The CPU shoots by itself, and taps wait for its shot.
        if (gameType == GameType.Single && !hasShoot)
        {
            if (Time.time - shotSince >= cpuDelay)
                Shoot();
        }
        else if (Input.GetMouseButtonDown(0))
        {
            Shoot();
        }
    }

    void Shoot()
    {
        bool hit = Mathf.Abs(StaticCollection.target.position.y - StaticCollection.bow.position.y) <= reach;
        // Every arrow of Arcade is player 1's.
        bool player1 = hasShoot || gameType == GameType.Arcade;
        Text score = player1 ? StaticCollection.Score : StaticCollection.Score2;
        if (hit)
            score.text = (int.Parse(score.text) + 1).ToString();

        if (gameType == GameType.Arcade)
        {
            if (!hit)
                EndRound();
            return;
        }
        if (player1)
            arrows1--;
        else
            arrows2--;
        hasShoot = !hasShoot;
        shotSince = Time.time;
        if (arrows1 == 0 && arrows2 == 0)
            EndRound();
    }

    void EndRound()
    {
        Deactivate();
        StaticCollection.ShowScore();
        StartCoroutine(screenManager.DisplayAds());
    }
}
