/*
 * Runs the 10 s shield. Every 0.2 s ShieldUpdate watches player.shieldActivation. When it turns
 * on, the shield visuals and countdown text are shown. When the countdown reaches zero, they are
 * hidden and the flag is cleared.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShieldTime : MonoBehaviour
{
    public int shieldCount;
    private bool onlyOne;
    private float time;
    private float realTimeShield;
    private float timeShield = 10f;
    private float timeShieldStart;
    private Text textTime;
    private Player player;
    private Image shieldBack;
    private Image shieldImage;
    private MeshRenderer circle;

    private void Awake()
    {
        textTime = transform.GetComponent<Text>();
        player = GameObject.Find("Player").GetComponent<Player>();
        shieldBack = GameObject.Find("Shield").GetComponent<Image>();
        shieldImage = GameObject.Find("ShieldImage").GetComponent<Image>();
        circle = GameObject.Find("CircleShield").GetComponent<MeshRenderer>();
    }

    private void Start()
    {
        timeShieldStart = timeShield;
        InvokeRepeating("ShieldUpdate", 0f, 0.2f);
    }

    private void ShieldUpdate()
    {
        // onlyOne latches, so one activation starts one countdown and adds one to shieldCount,
        // even though the flag stays set for the whole shield.
        if(player.shieldActivation && !onlyOne)
        {
            shieldCount++;
            onlyOne = true;
            circle.enabled = true;
            textTime.enabled = true;
            shieldBack.enabled = true;
            shieldImage.enabled = true;
            // The end time is in whole level seconds. Activating at 23.7 s gives 10 + 23 = 33,
            // while time rounds to 24, so the text starts at 9.
            timeShield = timeShieldStart + (int) Time.timeSinceLevelLoad;
        }

        if(time <= timeShield)
        {
            time = Mathf.Round(Time.timeSinceLevelLoad);
        }

        realTimeShield = timeShield - time;

        // An exact match works here because timeShield and time are always whole numbers.
        if(realTimeShield == 0)
        {
            onlyOne = false;
            circle.enabled = false;
            textTime.enabled = false;
            shieldBack.enabled = false;
            shieldImage.enabled = false;
            player.shieldActivation = false;
        }

        textTime.text = string.Empty + realTimeShield;
    }
}
