/*
 * Trigger volume tied to a ShutterDoor whose name sits inside square brackets in the trigger's own
 * name. When the player enters, a trigger whose name contains "End" opens the door. Any other
 * trigger shows the locked subtitle while the door is closed and hides it again when the player
 * leaves.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using OffalScriptAPI;

namespace ExodusScripts
{
    public class LockedDoorTrigger : OffalBehaviour
    {
        string doorName;
        public required GameObject PLAYER = new GameObject(0);
        private ShutterDoor _door;
        private bool isEnd;

        public override void Awake()
        {
            doorName = GetTriggerName(name);
            PLAYER = PLAYER.GetPlayer();

            if(name.Contains("End"))
            {
                isEnd = true;
            }

            _door = GameObject.Find($"{doorName}").GetComponent<ShutterDoor>();
        }

        public override void Update()
        {
           
        }

        public string GetTriggerName(string input)
        {
            // The lazy match takes the first bracketed text, so "Trigger [Door A] [x]" yields
            // "Door A"; a name with no brackets yields null.
            Regex regex = new Regex(@"\[(.*?)\]");
            Match match = regex.Match(input);

            if (match.Success)
            {
                return match.Groups[1].Value;
            }

            return null;
        }

        public override void OnTriggerEnter(int entity)
        {
            // Entity 0 is ignored; the rest compares the entering entity's ID with the player's.
            if (entity == 0)
            {
                return;
            }

            if(new GameObject(entity).GetEntityID() == PLAYER.GetEntityID())
            {
                if(isEnd)
                {
                    _door.SetDoorOpen(true);
                    return;
                }

                if (!_door.isOpened)
                {
                    // Uses the first registered UIManager, whichever one the dictionary yields
                    // first.
                    UIManager.container_UIManager[UIManager.container_UIManager.FirstOrDefault().Key].ShowLockedSubtitle();
                }
            }
        }

        public override void OnTriggerExit(int entity)
        {
            if (entity == 0)
            {
                return;
            }

            if (new GameObject(entity).GetEntityID() == PLAYER.GetEntityID())
            {
                if (!_door.isOpened)
                {
                    UIManager.container_UIManager[UIManager.container_UIManager.FirstOrDefault().Key].HideLockedSubtitle();
                }
            }
        }
    }
}
