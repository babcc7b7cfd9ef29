/*
 * Runs a menu button whose role is the text after the first underscore in its object name, so
 * "Button_Play" gives "Play" and a name with no underscore gives an empty string. Hovering shows
 * the "_Hover" image and plays a sound once until the pointer leaves. Leaving restores the default
 * image, or the On/Off image for Fullscreen. Clicking Fullscreen flips and saves that preference;
 * any other button sends its name to the first registered UIManager.
 */
using OffalScriptAPI;
using System;
using System.Linq;

namespace ExodusScripts;
public class UIButton : OffalBehaviour
    {
        public string? buttonName;
        public OffalUI? _ui;
        public OffalAudioSource? _audioSource;
        public bool isHovering;//Needed to stop button from spamming Hover
        public override void Awake()
        {
            string[] splitString = name.Split('_');
            // Determine buttonName
            buttonName = splitString.Length > 1 ? splitString[1] : "";
            
            _ui = GetComponent<OffalUI>();
            _audioSource = GetComponent<OffalAudioSource>();


            if (buttonName == "Fullscreen")
            {
                bool fullscreen = PlayerPrefs.GetBool("Fullscreen",false);
                
                // Saves the value just read, so a missing Fullscreen key is stored as false.
                PlayerPrefs.SetBool("Fullscreen", fullscreen);
                _ui.SetImage(fullscreen ? buttonName + "_On.png" : buttonName + "_Off.png");
            }
        }

        #region Hover
        public override void OnMouseHover()
        {
            if (!isHovering)//required as there is no exit condition. If it is true, it has already
                            // run the sound and hover so no need to run these things again
            {
                // The image name is buttonName plus "_Hover.png", so each button needs a matching
                // asset.
                _ui!.SetImage((buttonName + "_Hover.png"));
                isHovering = true;
                _audioSource!.PlayOneShot("2D SFX/Button Hover",1f,1f);
            }
            
        }

        public override void OnMouseHoverExit()
        {
            if(buttonName == "Fullscreen"){
                bool fullscreen = PlayerPrefs.GetBool("Fullscreen",false);
                // Fullscreen's resting image shows its saved state instead of a "_Default" image.
                _ui!.SetImage(fullscreen ? buttonName + "_On.png" : buttonName + "_Off.png");
            }else{
                _ui!.SetImage((buttonName + "_Default.png"));
            }
            isHovering = false;
        }
        #endregion
        #region Click
        public override void OnMouseClick()
        {
            // HandleClick runs before the press sound plays.
            HandleClick();
            _audioSource!.PlayOneShot("2D SFX/Button Press",1f,1f);
        }

        private void HandleClick()
        {
            if (buttonName == "Fullscreen")
            {
                // Negates the stored value, so each click toggles between On and Off.
                bool fullscreen = !PlayerPrefs.GetBool("Fullscreen",false);

                PlayerPrefs.SetBool("Fullscreen", fullscreen);
                
                _ui!.SetImage(fullscreen ? buttonName + "_On.png" : buttonName + "_Off.png");
            }
            else
            {
                // On an empty container, FirstOrDefault yields key 0 and the indexer throws
                // KeyNotFoundException.
                UIManager.container_UIManager[UIManager.container_UIManager.FirstOrDefault().Key].HandleButtons(buttonName!);//The container version, so everytime its called, it's updated
            }
        }
        #endregion
    }
