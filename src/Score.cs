/*
 * Keeps the run score as the player's distance from x = 0, and stores it and a per-level high
 * score in PlayerPrefs. After death it counts a displayed value up to the final score. Update
 * reads Player every frame. GameOverScoreCount ticks every 0.1 s from Awake, but it only moves
 * once startCountScore is set a second after death.
 */
using System.Collections;
using UnityEngine;

public class Score : MonoBehaviour
{
    public int score;
    public int count;
    public int highScore;

    private bool startCountScore;
    private bool scoreCountTrue;
    private int units;
    private int decade;
    private int hundred;
    private int thousand;
    private int myriad;
    private Player player;
    private GameObject objectPlayer;

    private void Awake()
    {
        // The key includes the level name, so each level keeps its own high score.
        highScore = PlayerPrefs.GetInt("HighScore" + Application.loadedLevelName);
        objectPlayer = GameObject.Find("Player");
        player = GameObject.Find("Player").GetComponent<Player>();
        StartCoroutine(ScoreCountStart());
        InvokeRepeating("GameOverScoreCount", 0f, 0.1f);
    }

    private void Update()
    {
        if(player.death)
        {
            StartCoroutine(startCountScoreTrue());
        }

        if(!player.death)
        {
            // This is saved only while alive, so after death "Score" keeps the last value from
            // before death.
            PlayerPrefs.SetInt("Score", score);
        }

        if(!player.death && scoreCountTrue)
        {
            // This only runs after ScoreCountStart's 4 s delay. Abs makes leftward travel count as
            // well.
            score = (int) Mathf.Abs(objectPlayer.transform.position.x);
        }

        if(score > highScore)
        {
            highScore = score;
            PlayerPrefs.SetInt("HighScore" + Application.loadedLevelName, highScore);
        }
    }

    /// <summary>
    /// Raises count by one digit place per tick, thousands first, then hundreds, tens and units,
    /// until it equals score. For a score of 2345, thousand takes 2 ticks, hundred 3, decade 4 and
    /// units 5. So count reaches 2345 after 14 ticks, which is 1.4 s.
    /// </summary>
    private void GameOverScoreCount()
    {
        //--Count score--
        if(count < score && startCountScore)
        {
            if(thousand < (score/1000)*1000)
            {
                thousand += 1000;
            }
            else if (hundred < (score/100%10)*100)
            {
                hundred += 100;
            }
            else if (decade < ((score%100)/10*10))
            {
                decade += 10;
            }
            else if (units < score%10)
            {
                units++;
            }
            count = thousand + hundred + decade + units;
        }
    }

    private IEnumerator startCountScoreTrue()
    {
        yield return new WaitForSeconds(1f);
        startCountScore = true;
    }

    private IEnumerator ScoreCountStart()
    {
        yield return new WaitForSeconds(4f);
        scoreCountTrue = true;
    }
}
