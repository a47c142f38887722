/*
 * Counts down the time left before the player dies, starting 4 s into the level. Every 0.2 s
 * TimeUpdate turns a point pickup into a fresh 60 s deadline. It calls Player.Death when the time
 * runs out, and turns the text red with a horn once 10 s remain.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class TimeCount : MonoBehaviour
{
    public float timeAdd = 60;
    public float time;
    public float timeLost;

    public bool pointPickup;
    public bool lowTime;

    public AudioClip hooter;
    public AudioClip wind;

    private bool onlyStartPickup;
    private bool timeStartCountTrue;
    private Color startColor;
    private Player player;
    private Image greenClock;
    private Text UI_text;

    private void Awake()
    {
        UI_text = transform.GetComponent<Text>();
        startColor = UI_text.color;
        player = GameObject.Find("Player").GetComponent<Player>();
        greenClock = GameObject.Find("GreenClock").GetComponent<Image>();
    }

    private void Start()
    {
        StartCoroutine(timeStartTrue());
        InvokeRepeating("TimeUpdate", 0f, 0.2f);
    }

    private void TimeUpdate()
    {
        if (timeStartCountTrue)
        {
            //-----стартовый пикап ------
            if (onlyStartPickup)
            {
                // The first counted tick acts as a pickup. At 4.1 s the deadline becomes 60 + 4 =
                // 64 while time rounds to 4, so the text shows 60.
                pointPickup = true;
                onlyStartPickup = false;
            }

            //----- пикап для обычной работы --------
            if (pointPickup)
            {
                AudioSource.PlayClipAtPoint(wind, GameObject.Find("Player").transform.position, 0.3f);
                timeAdd = 60 + (int) Time.timeSinceLevelLoad;
                greenClock.enabled = true;
                UI_text.color = startColor;
                pointPickup = false;
                lowTime = false;
            }

            //-----Счётчик времени---------
            if (time <= timeAdd)
            {
                time = Mathf.Round(Time.timeSinceLevelLoad);
            }

            timeLost = timeAdd - time;

            if (timeLost <= 0)
            {
                player.Death();
            }

            // An exact match works because timeAdd and time are always whole numbers. lowTime
            // limits the horn to one play across the ticks that share this value, until a pickup
            // resets it.
            if (timeLost == 10 && !lowTime && !player.death)
            {
                AudioSource.PlayClipAtPoint(hooter, transform.position, 0.35f);
                UI_text.color = Color.red;
                greenClock.enabled = false;
                lowTime = true;
            }

            // time stops following the clock once it passes the deadline, so timeLost can reach
            // -1. This check keeps that value off the text.
            if (timeLost >= 0)
            {
                UI_text.text = string.Empty + timeLost;
            }
        }
    }

    private IEnumerator timeStartTrue()
    {
        yield return new WaitForSeconds(4f);
        timeStartCountTrue = true;
        onlyStartPickup = true;
    }
}
