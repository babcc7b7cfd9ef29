/*
 * Each frame, the entity named "HUD_HP" shows the player's current health as text, read from
 * PlayerScript's container by the player's entity ID. Other entities with this script only get
 * alpha 100 in Awake.
 */
using OffalScriptAPI;

namespace ExodusScripts;
public class UIhud : OffalBehaviour
    {
        OffalUI _ui;
        OffalFont _font;
        public required GameObject PLAYER = new GameObject(0);
        public override void Awake()
        {
            _ui = GetComponent<OffalUI>();
            _font = GetComponent<OffalFont>();
            _ui.Alpha = 100f;
            PLAYER = PLAYER.GetPlayer();
        }
        public override void Update()
        {//Checks for Health UI element and alters the text
            // Wraps its own entity ID each frame to read the current object name.
            GameObject uiGameObj = new GameObject(GetEntityID());
            if (uiGameObj.name == "HUD_HP")
            {
                _font.Text = PlayerScript.container_Player[PLAYER.GetEntityID()].currentHealth.ToString();
            }
        }
    }
