/*
 * Turns pickup flags into power-up icons and turns taps on those icons into effects. Every 0.2 s
 * SpellUpdate first places any pending magnet, nitro or shield pickup into a free icon slot. It
 * then checks each icon's UITouch, and for a tapped icon that is showing, it sets the effect flag
 * on MagnetTime or Player. Whether an icon texture is enabled is the only record that a slot holds
 * a power-up.
 */
using UnityEngine;

public class Spell : MonoBehaviour
{
    public bool magnetPickup;
    public bool nitroPickup;
    public bool shieldPickup;

    public AudioClip magic;
    public AudioClip electro;

    /// <summary>
    /// Icon textures per slot. The three textures numbered One share the first slot, and those
    /// numbered Two share the second.
    /// </summary>
    private GUITexture nitroOne;
    private GUITexture nitroTwo;
    private GUITexture nitroThree;

    private GUITexture magnetOne;
    private GUITexture magnetTwo;
    private GUITexture magnetThree;

    private GUITexture shieldOne;
    private GUITexture shieldTwo;
    private GUITexture shieldThree;

    /// <summary>
    /// Touch readers on the same GameObjects as the matching textures. Their touched flag is
    /// cleared here once handled.
    /// </summary>
    private UITouch touchNitroOne;
    private UITouch touchNitroTwo;
    private UITouch touchNitroThree;

    private UITouch touchMagnetOne;
    private UITouch touchMagnetTwo;
    private UITouch touchMagnetThree;

    private UITouch touchShieldOne;
    private UITouch touchShieldTwo;
    private UITouch touchShieldThree;

    private Player player;
    private MagnetTime magnet;

    /// <summary>
    /// Each slot's GameObject is looked up by name twice, once for its texture and once for its
    /// UITouch. GameObject.Find returns null for a name it cannot find, so a renamed object throws
    /// here at load.
    /// </summary>
    private void Awake()
    {
        nitroOne = GameObject.Find("UI_nitro_1").guiTexture;
        nitroTwo = GameObject.Find("UI_nitro_2").guiTexture;
        nitroThree = GameObject.Find("UI_nitro_3").guiTexture;

        magnetOne = GameObject.Find("UI_magnet_1").guiTexture;
        magnetTwo = GameObject.Find("UI_magnet_2").guiTexture;
        magnetThree = GameObject.Find("UI_magnet_3").guiTexture;

        shieldOne = GameObject.Find("UI_shield_1").guiTexture;
        shieldTwo = GameObject.Find("UI_shield_2").guiTexture;
        shieldThree = GameObject.Find("UI_shield_3").guiTexture;


        touchNitroOne = GameObject.Find("UI_nitro_1").GetComponent<UITouch>();
        touchNitroTwo = GameObject.Find("UI_nitro_2").GetComponent<UITouch>();
        touchNitroThree = GameObject.Find("UI_nitro_3").GetComponent<UITouch>();

        touchMagnetOne = GameObject.Find("UI_magnet_1").GetComponent<UITouch>();
        touchMagnetTwo = GameObject.Find("UI_magnet_2").GetComponent<UITouch>();
        touchMagnetThree = GameObject.Find("UI_magnet_3").GetComponent<UITouch>();

        touchShieldOne = GameObject.Find("UI_shield_1").GetComponent<UITouch>();
        touchShieldTwo = GameObject.Find("UI_shield_2").GetComponent<UITouch>();
        touchShieldThree = GameObject.Find("UI_shield_3").GetComponent<UITouch>();

        player = GameObject.Find("Player").GetComponent<Player>();
        magnet = GameObject.Find("MagnetTime").GetComponent<MagnetTime>();
    }

    private void Start()
    {
        InvokeRepeating("SpellUpdate", 0f, 0.2f);
    }

    private void SpellUpdate()
    {
        // Placement runs before taps, so a tap recorded in the same 0.2 s window can use a texture
        // placed in this tick.
        TextureEnabled();
        TouchTextures();
    }

    /// <summary>
    /// Moves each pending pickup into slot one if no texture shows there, and otherwise into slot
    /// two if that slot is empty. All three flags are then cleared, so a pickup that arrives while
    /// both slots are filled is dropped rather than kept.
    /// </summary>
    private void TextureEnabled()
    {
        //------------------------------------Установка текстур--------------------------------------
        if (!magnetOne.enabled && !nitroOne.enabled && !shieldOne.enabled)
        {
            if (magnetPickup)
            {
                // Clearing the flag here stops the slot-two check below from placing the same
                // pickup a second time.
                magnetOne.enabled = true;
                magnetPickup = false;
            }
            if (nitroPickup)
            {
                nitroOne.enabled = true;
                nitroPickup = false;
            }
            if (shieldPickup)
            {
                shieldOne.enabled = true;
                shieldPickup = false;
            }
        }

        if (!magnetTwo.enabled && !nitroTwo.enabled && !shieldTwo.enabled)
        {
            if (magnetPickup)
            {
                magnetTwo.enabled = true;
                magnetPickup = false;
            }
            if (nitroPickup)
            {
                nitroTwo.enabled = true;
                nitroPickup = false;
            }
            if (shieldPickup)
            {
                shieldTwo.enabled = true;
                shieldPickup = false;
            }
        }
        //------------------------------------Установка текстур--------------------------------------

        magnetPickup = false;
        nitroPickup = false;
        shieldPickup = false;
    }

    /// <summary>
    /// For each slot, a tap on a shown icon fires its power-up and hides the icon. A tap on a
    /// hidden icon is just cleared, so it cannot fire later once a pickup fills that slot.
    /// </summary>
    private void TouchTextures()
    {
        //------------------------Действие при нажатии текстуры----------------------------
        //MAGNET
        if (touchMagnetOne.touched && magnetOne.enabled)
        {
            // Starts the magnet effect through MagnetTime's flag and plays the electro clip.
            magnet.magnet = true;
            magnetOne.enabled = false;
            touchMagnetOne.touched = false;
            AudioSource.PlayClipAtPoint(electro, transform.position);
        }
        if (touchMagnetOne.touched && !magnetOne.enabled)
        {
            touchMagnetOne.touched = false;
        }

        if (touchMagnetTwo.touched && magnetTwo.enabled)
        {
            magnet.magnet = true;
            magnetTwo.enabled = false;
            touchMagnetTwo.touched = false;
            AudioSource.PlayClipAtPoint(electro, transform.position);
        }
        if (touchMagnetTwo.touched && !magnetTwo.enabled)
        {
            touchMagnetTwo.touched = false;
        }

        if (touchMagnetThree.touched && magnetThree.enabled)
        {
            magnet.magnet = true;
            magnetThree.enabled = false;
            touchMagnetThree.touched = false;
            AudioSource.PlayClipAtPoint(electro, transform.position);
        }
        if (touchMagnetThree.touched && !magnetThree.enabled)
        {
            touchMagnetThree.touched = false;
        }

        //NITRO
        if (touchNitroOne.touched && nitroOne.enabled)
        {
            // Nitro only sets Player.acceleration and plays no sound.
            player.acceleration = true;
            nitroOne.enabled = false;
            touchNitroOne.touched = false;
        }
        if (touchNitroOne.touched && !nitroOne.enabled)
        {
            touchNitroOne.touched = false;
        }

        if (touchNitroTwo.touched && nitroTwo.enabled)
        {
            player.acceleration = true;
            nitroTwo.enabled = false;
            touchNitroTwo.touched = false;
        }
        if (touchNitroTwo.touched && !nitroTwo.enabled)
        {
            touchNitroTwo.touched = false;
        }

        //SHIELD
        if (touchShieldOne.touched && shieldOne.enabled)
        {
            // ShieldTime sees this flag on its next tick and starts the 10 s shield countdown. The
            // magic clip plays here.
            player.shieldActivation = true;
            shieldOne.enabled = false;
            AudioSource.PlayClipAtPoint(magic, transform.position);
            touchShieldOne.touched = false;
        }
        if (touchShieldOne.touched && !shieldOne.enabled)
        {
            touchShieldOne.touched = false;
        }

        if (touchShieldTwo.touched && shieldTwo.enabled)
        {
            player.shieldActivation = true;
            shieldTwo.enabled = false;
            AudioSource.PlayClipAtPoint(magic, transform.position);
            touchShieldTwo.touched = false;
        }
        if (touchShieldTwo.touched && !shieldTwo.enabled)
        {
            touchShieldTwo.touched = false;
        }
    }
}
