/*
 * Runs the game's screen UI from one component. In the Main Menu scene it plays the logo intro,
 * flashes the press-start prompt and fades the menu in; in other scenes it fades the HUD and
 * pickup icon and shows subtitles. Awake looks up every UI object by name once, choosing a menu
 * set or a HUD set by scene name, and later methods rely on those lookups. Other scripts reach the
 * instance through the static container_UIManager map and call the public Show/Hide/Update
 * methods, and Update advances the timers those calls start. HandleButtons swaps which menu panels
 * are active, and HandleOptions steps, clamps and relabels the audio, mouse and gamma settings.
 */
using System;
using System.Collections.Generic;
using OffalScriptAPI;

namespace ExodusScripts
{
    /// <summary>
    /// Menu-only fields are assigned only when the scene is named "Main Menu", and HUD fields only
    /// in other scenes, so a method that touches the other scene's set calls GetComponent on a
    /// field that was never assigned.
    /// </summary>
    public class UIManager : OffalBehaviour
    {
        // Global variables
        OffalScriptAPI.GameObject logo,
            buttonStart,
            uiFooter,
            pressStart,
            buttonCredits,
            buttonQuit,
            buttonOptions,
            buttonControls,
            buttonBack,
            controlsScreen,
            controlsHeader,
            buttonYes,
            buttonNo,
            quitHeader,
            optionsScreen,
            optionsHeader,
            mouseSensLeft,
            mouseSensRight,
            sfxLeft,
            sfxRight,
            voLeft,
            voRight,
            bgmLeft,
            bgmRight,
            gammaLeft,
            gammaRight,
            fullscreenCheck,
            mouseSens,
            gammaLevel,
            sfxVol,
            voVol,
            bgmVol,
            hudHP,
            hudAmmo,
            hudBulletTime,
            buttonResume,
            buttonBackToMenu,
            pausedHeader;
        /// <summary>
        /// Public, unlike the other UI references. It is assigned only outside the Main Menu scene.
        /// </summary>
        public OffalScriptAPI.GameObject bgTransparent;
        OffalScriptAPI.GameObject crosshair,
            uiHudBG,
            lockedDoorSubtitle;
        /// <summary>
        /// Audio source on this entity, used to play one-shot sounds and to read and set bus
        /// volumes.
        /// </summary>
        OffalAudioSource _audioSource;
        OffalScriptAPI.GameObject hudAmmoPreview, hudShottyAmmo, hudDeagleAmmo, hudRifleAmmo, hudPickup, hudRetryCount;
        /// <summary>
        /// Fade component on the BlackScreen object. HandleButtons gives it a completion callback
        /// that loads the next scene.
        /// </summary>
        private FadeInOut fade;
        /// <summary>
        /// Opacities use a 0 to 100 scale, the same scale SetOpacity writes into OffalUI.Alpha.
        /// </summary>
        private float mainMenuTargetOpacity = 100.0f;
        private float hudTargetOpacity = 100.0f;
        /// <summary>
        /// Seconds for one full fade. Update divides elapsed time by this, so with 1.0 the
        /// interpolation factor equals the seconds elapsed.
        /// </summary>
        private float fadeDuration = 1.0f;
        /// <summary>
        /// Seconds between toggles of the press-start prompt: shown for 0.4 s, hidden for 0.4 s,
        /// and so on.
        /// </summary>
        private float flickerSpeed = .4f;

        /// <summary>
        /// Within this class HudActive is only written, by ShowHUD and HideHUD. MainMenuActive
        /// gates the menu fade in Update.
        /// </summary>
        public bool HudActive, MainMenuActive;
        /// <summary>
        /// Current opacities, moved toward their targets a little each frame by Update.
        /// </summary>
        private float mainMenuOpacity, hudOpacity;

        /// <summary>
        /// startFadeTimer is reused by every intro stage and is reset to 0 when a stage ends.
        /// fadeTimer drives the HUD fade or the menu fade, depending on the scene. pickUpFadeTimer
        /// measures how long the pickup icon has been fading.
        /// </summary>
        private float startFadeTimer, fadeTimer, flickerTimer, pickUpFadeTimer;
        /// <summary>
        /// Intro stage flags. logoFadedIn is set first, then logoMovingUp. startOver is set when
        /// the start key is pressed, which stops the flicker and the key check.
        /// </summary>
        private bool logoFadedIn,
            logoMovingUp,
            logoMovedUp,
            isFlickering,
            startOver;
        /// <summary>
        /// Set after the PreLevel1 locked-door voice line plays, so later calls do not play it
        /// again.
        /// </summary>
        public bool preLevel1Lock;
        /// <summary>
        /// pickedUp is true while the pickup icon is fading out. isZoomed comes from ZoomHUD and
        /// freezes the HUD branch of Update.
        /// </summary>
        private bool pickedUp,
            isZoomed;

        /// <summary>
        /// Static registry of instances keyed by entity id, which other scripts use to find this
        /// component. Being static, it outlives scene loads until ScriptUnload clears it.
        /// </summary>
        public static Dictionary<int, UIManager> container_UIManager = new Dictionary<int, UIManager>();
        public override void ScriptUnload()
        {
            // Empties the whole registry, not only this instance's entry, so no entity ids from
            // the unloaded scripts are left pointing at old instances.
            container_UIManager.Clear();
        }
        // Start is called before the first frame update
        public override void Awake()
        {
            // Registers this instance under its entity id and replaces any earlier entry for the
            // same id.
            container_UIManager[GetEntityID()] = this;

            _audioSource = GetComponent<OffalAudioSource>();

            if (GetSceneName() == "Main Menu")
            {
                logo = OffalScriptAPI.GameObject.Find("UI_Logo");
                // Starting point of the intro. Update later moves the logo from y 50 to y 75.9
                // with x held at 50.
                logo.GetComponent<OffalUI>().Position = new Vector2(50, 50);
                buttonNo = OffalScriptAPI.GameObject.Find("Button_No");
                buttonStart = OffalScriptAPI.GameObject.Find("Button_Start");
                uiFooter = OffalScriptAPI.GameObject.Find("UI_Footer");
                pressStart = OffalScriptAPI.GameObject.Find("UI_PressStart");
                buttonCredits = OffalScriptAPI.GameObject.Find("Button_Credits");

                // The cursor stays hidden during the intro. Update turns it back on once the menu
                // has fully faded in.
                OffalScriptAPI.Input.CursorOff();
            }
            else
            {
                hudHP = OffalScriptAPI.GameObject.Find("HUD_HP");
                // HUD text starts at full health and empty bullet time until UpdateHealth and
                // UpdateBulletTime overwrite it.
                hudHP.GetComponent<OffalFont>().Text = "100%";
                hudAmmo = OffalScriptAPI.GameObject.Find("HUD_Ammo");
                hudBulletTime = OffalScriptAPI.GameObject.Find("HUD_BulletTime");
                hudBulletTime.GetComponent<OffalFont>().Text = "0%";
                buttonResume = OffalScriptAPI.GameObject.Find("Button_Resume");
                buttonBackToMenu = OffalScriptAPI.GameObject.Find("Button_BackToMenu");
                pausedHeader = OffalScriptAPI.GameObject.Find("Paused Header");
                bgTransparent = OffalScriptAPI.GameObject.Find("UI_BackgroundTransparent");
                crosshair = OffalScriptAPI.GameObject.Find("Crosshair");
                uiHudBG = OffalScriptAPI.GameObject.Find("UI_HUDBG");
                hudAmmoPreview = OffalScriptAPI.GameObject.Find("HUD_AmmoPreview");
                hudShottyAmmo = OffalScriptAPI.GameObject.Find("HUD_ShottyAmmo");
                hudDeagleAmmo = OffalScriptAPI.GameObject.Find("HUD_DeagleAmmo");
                hudRifleAmmo = OffalScriptAPI.GameObject.Find("HUD_RifleAmmo");
                hudPickup = OffalScriptAPI.GameObject.Find("HUD_Pickup");
                hudRetryCount = OffalScriptAPI.GameObject.Find("UI_RetryCount");
                // Scenes whose name contains "Tutorial" skip this lookup, so lockedDoorSubtitle
                // stays unassigned there and none of the subtitle methods can be used in those
                // scenes.
                if (!GetSceneName().Contains("Tutorial"))
                    lockedDoorSubtitle = OffalScriptAPI.GameObject.Find("Subtitle_Locked");
            }
            // Common UI elements
            buttonQuit = OffalScriptAPI.GameObject.Find("Button_Quit");
            buttonOptions = OffalScriptAPI.GameObject.Find("Button_Options");
            buttonControls = OffalScriptAPI.GameObject.Find("Button_Controls");
            buttonBack = OffalScriptAPI.GameObject.Find("Button_Back");
            buttonYes = OffalScriptAPI.GameObject.Find("Button_Yes");
            controlsScreen = OffalScriptAPI.GameObject.Find("Controls Screen");
            controlsHeader = OffalScriptAPI.GameObject.Find("Controls Header");
            quitHeader = OffalScriptAPI.GameObject.Find("Quit Header");
            optionsScreen = OffalScriptAPI.GameObject.Find("Options Screen");
            optionsHeader = OffalScriptAPI.GameObject.Find("Options Header");
            mouseSensLeft = OffalScriptAPI.GameObject.Find("Left_Mouse");
            mouseSensRight = OffalScriptAPI.GameObject.Find("Right_Mouse");
            sfxLeft = OffalScriptAPI.GameObject.Find("Left_SFX");
            sfxRight = OffalScriptAPI.GameObject.Find("Right_SFX");
            voLeft = OffalScriptAPI.GameObject.Find("Left_VO");
            voRight = OffalScriptAPI.GameObject.Find("Right_VO");
            bgmLeft = OffalScriptAPI.GameObject.Find("Left_BGM");
            bgmRight = OffalScriptAPI.GameObject.Find("Right_BGM");
            mouseSens = OffalScriptAPI.GameObject.Find("UI_MouseSens");
            sfxVol = OffalScriptAPI.GameObject.Find("UI_SFX");
            voVol = OffalScriptAPI.GameObject.Find("UI_VO");
            bgmVol = OffalScriptAPI.GameObject.Find("UI_BGM");
            gammaLevel = OffalScriptAPI.GameObject.Find("UI_Gamma");
            gammaLeft = OffalScriptAPI.GameObject.Find("Left_Gamma");
            gammaRight = OffalScriptAPI.GameObject.Find("Right_Gamma");
            fullscreenCheck = OffalScriptAPI.GameObject.Find("Button_Fullscreen");


            // The scene must contain a "BlackScreen" object carrying a FadeInOut component,
            // because the Start and BackToMenu buttons depend on it.
            fade = OffalScriptAPI.GameObject.Find("BlackScreen").GetComponent<FadeInOut>();
        }

        // Update is called once per frame
        public override void Update()
        {
            // Outside the main menu, only the HUD fade and the pickup fade run. The intro and the
            // menu fade run only in the Main Menu scene.
            if (GetSceneName() != "Main Menu")
            {
                // While zoomed, the whole HUD branch is skipped. Running SetOpacity would
                // reactivate the elements ZoomHUD just hid, since any opacity of 25 or more sets
                // them active. The pickup fade also pauses during zoom.
                if (isZoomed)
                    return;

                // fadeTimer only ever increases in this branch, so after the first second
                // fadeTimer / fadeDuration is at least 1.
                fadeTimer += Time.deltaTime;

                // Interpolates from the current opacity rather than from a fixed start, so a
                // target change made by ShowHUD or HideHUD is followed from wherever the HUD is.
                // For example, at opacity 40 with target 100 and a factor of 0.5, the result is
                // 70.
                hudOpacity = Mathf.Lerp(hudOpacity, hudTargetOpacity, fadeTimer / fadeDuration);
                SetOpacity(hudHP, hudOpacity);
                SetOpacity(hudAmmo, hudOpacity);
                SetOpacity(hudBulletTime, hudOpacity);
                SetOpacity(crosshair, hudOpacity);
                SetOpacity(uiHudBG, hudOpacity);
                SetOpacity(hudAmmoPreview, hudOpacity);
                SetOpacity(hudDeagleAmmo, hudOpacity);
                SetOpacity(hudShottyAmmo, hudOpacity);
                SetOpacity(hudRifleAmmo, hudOpacity);
                // The pickup icon fades from 100 to 0 over 3 seconds; at 1.5 s the alpha is 50.
                // Once the alpha reaches 0, the timer resets and the fade stops. UpdatePickUp does
                // not reset pickUpFadeTimer, so a new pickup during a fade resumes the fade from
                // the time already elapsed.
                if (pickedUp)
                {
                    pickUpFadeTimer += Time.deltaTime;
                    hudPickup.GetComponent<OffalUI>().Alpha = Mathf.Lerp(100.0f, 0, pickUpFadeTimer / 3.0f);
                    if (hudPickup.GetComponent<OffalUI>().Alpha <= 0)
                    {
                        pickUpFadeTimer = 0;
                        pickedUp = false;
                    }
                }
            }
            else
            {
                // The intro runs in stages: fade the logo in over one second, hold for two
                // seconds, move it up over one second, then flash the prompt until the key is
                // pressed.
                startFadeTimer += Time.deltaTime;
                if (!logoFadedIn)
                    SetOpacity(logo, Mathf.Lerp(0.0f, mainMenuTargetOpacity, startFadeTimer / fadeDuration));
                // The fade stage ends only when the alpha equals 100 exactly, which is the value
                // the lerp gives once the factor reaches 1.
                if (!logoFadedIn && logo.GetComponent<OffalUI>().Alpha == 100)
                {
                    logoFadedIn = true;
                    startFadeTimer = 0f;
                }
                // Holds the faded-in logo for 2 seconds before the move starts. startFadeTimer was
                // reset to 0 when the fade ended.
                if (logoFadedIn && !logoMovingUp && startFadeTimer >= 2.0f)
                {
                    logoMovingUp = true;
                    startFadeTimer = 0f;
                }
                if (logoMovingUp && !logoMovedUp)
                    logo.GetComponent<OffalUI>().Position = new Vector2(50, Mathf.Lerp(50, 75.9f, startFadeTimer / fadeDuration));
                if (!startOver && logoMovingUp)
                {
                    // The flicker and the key check wait until the logo sits exactly at y 75.9,
                    // which is the end of the move.
                    if (logo.GetComponent<OffalUI>().Position.y == 75.9f)
                    {
                        flickerTimer += Time.deltaTime;

                        // flickerTimer adds up frame time and toggles the prompt each time it
                        // passes flickerSpeed. It restarts from 0, so any time beyond 0.4 s in
                        // that frame is dropped.
                        if (flickerTimer >= flickerSpeed)
                        {
                            flickerTimer = 0;

                            if (isFlickering)
                            {
                                pressStart.GetComponent<OffalUI>().Alpha = 0.0f;
                            }
                            else
                            {
                                pressStart.GetComponent<OffalUI>().Alpha = 100.0f;
                            }

                            isFlickering = !isFlickering; // Toggle the flickering state
                        }
                        // KEY_D ends the intro. The prompt is hidden, startOver blocks this block
                        // from running again, and ShowMainMenu starts the menu fade.
                        if (Input.GetKeyDown(KeyCode.KEY_D))
                        {
                            startOver = true;
                            pressStart.GetComponent<OffalUI>().Alpha = 0f;
                            ShowMainMenu();
                        }
                    }
                }

                // Nothing below runs until ShowMainMenu has set MainMenuActive.
                if (!MainMenuActive)
                    return;

                // Once the fade has reached its target, the cursor is turned on and the fade code
                // is skipped. This happens on every later frame while the menu stays active.
                if (MainMenuActive && mainMenuOpacity == mainMenuTargetOpacity)
                {
                    OffalScriptAPI.Input.CursorOn();
                    return;
                }

                // In this scene fadeTimer starts advancing only after MainMenuActive becomes true,
                // so it measures time since the menu was first shown.
                fadeTimer += Time.deltaTime;

                // The fade always starts from 0. For example, at 0.2 s the opacity is 20, so the
                // buttons stay inactive; at 0.5 s it is 50 and they become active at half alpha.
                mainMenuOpacity = Mathf.Lerp(0, mainMenuTargetOpacity, fadeTimer / fadeDuration);
                SetOpacity(buttonOptions, mainMenuOpacity);
                SetOpacity(buttonQuit, mainMenuOpacity);
                SetOpacity(buttonControls, mainMenuOpacity);
                SetOpacity(buttonStart, mainMenuOpacity);
                SetOpacity(uiFooter, mainMenuOpacity);
                SetOpacity(buttonCredits, mainMenuOpacity);
            }

        }

        /// <summary>
        /// Writes both visibility and alpha. Anything under 25 is deactivated, which also makes
        /// faint buttons stop being active objects. The alpha is still written, so an object at 20
        /// is inactive and keeps alpha 20.
        /// </summary>
        private static void SetOpacity(OffalScriptAPI.GameObject obj, float opacity)
        {
            if (opacity < 25)
                obj.GetComponent<OffalActiveComponent>().SetActive(false);
            else
                obj.GetComponent<OffalActiveComponent>().SetActive(true);
            obj.GetComponent<OffalUI>().Alpha = opacity;
        }

        /// <summary>
        /// Hides the six menu elements at once, with no fade. Opacity 0 is below the 25 threshold,
        /// so SetOpacity deactivates each one.
        /// </summary>
        public void HideMainMenu()
        {
            mainMenuOpacity = 0;
            MainMenuActive = false;
            SetOpacity(buttonOptions, mainMenuOpacity);
            SetOpacity(buttonQuit, mainMenuOpacity);
            SetOpacity(buttonControls, mainMenuOpacity);
            SetOpacity(buttonStart, mainMenuOpacity);
            SetOpacity(uiFooter, mainMenuOpacity);
            SetOpacity(buttonCredits, mainMenuOpacity);
        }

        /// <summary>
        /// Only sets the target and the flag. Update performs the fade on the following frames.
        /// </summary>
        public void ShowMainMenu()
        {
            mainMenuTargetOpacity = 100;
            MainMenuActive = true;
        }

        /// <summary>
        /// Only sets the target. Update fades the HUD down, and each element is deactivated once
        /// its opacity drops below 25.
        /// </summary>
        public void HideHUD()
        {
            hudTargetOpacity = 0f;
            HudActive = false;
        }

        /// <summary>
        /// Update fades the HUD back up, and the elements become active again once opacity reaches
        /// 25.
        /// </summary>
        public void ShowHUD()
        {
            hudTargetOpacity = 100f;
            HudActive = true;
        }

        /// <summary>
        /// Hides the HUD elements while zoomed and shows them again afterwards. The crosshair is
        /// not in this list, so it keeps its last state. The stored flag makes Update stop fading
        /// the HUD, which keeps these objects from being turned back on.
        /// </summary>
        public void ZoomHUD(bool isZoomed)
        {
            bool isActive = true;
            if (isZoomed)
            {
                isActive = false;
            }
            this.isZoomed = isZoomed;
            hudHP.GetComponent<OffalActiveComponent>().SetActive(isActive);
            hudAmmo.GetComponent<OffalActiveComponent>().SetActive(isActive);
            hudBulletTime.GetComponent<OffalActiveComponent>().SetActive(isActive);
            uiHudBG.GetComponent<OffalActiveComponent>().SetActive(isActive);
            hudAmmoPreview.GetComponent<OffalActiveComponent>().SetActive(isActive);
            hudDeagleAmmo.GetComponent<OffalActiveComponent>().SetActive(isActive);
            hudShottyAmmo.GetComponent<OffalActiveComponent>().SetActive(isActive);
            hudRifleAmmo.GetComponent<OffalActiveComponent>().SetActive(isActive);
        }

        /// <summary>
        /// Opens the pause menu's top level only. The sub-panels are opened by HandleButtons.
        /// </summary>
        public void ShowPauseMenu()
        {
            bgTransparent.GetComponent<OffalActiveComponent>().SetActive(true);
            pausedHeader.GetComponent<OffalActiveComponent>().SetActive(true);
            buttonResume.GetComponent<OffalActiveComponent>().SetActive(true);
            buttonControls.GetComponent<OffalActiveComponent>().SetActive(true);
            buttonQuit.GetComponent<OffalActiveComponent>().SetActive(true);
            buttonOptions.GetComponent<OffalActiveComponent>().SetActive(true);
        }

        /// <summary>
        /// Turns off every pause-related object, including the quit, controls and options
        /// sub-panels. This means closing the pause menu from inside any of those panels leaves
        /// nothing open.
        /// </summary>
        public void HidePauseMenu()
        {
            bgTransparent.GetComponent<OffalActiveComponent>().SetActive(false);
            pausedHeader.GetComponent<OffalActiveComponent>().SetActive(false);
            buttonResume.GetComponent<OffalActiveComponent>().SetActive(false);
            buttonControls.GetComponent<OffalActiveComponent>().SetActive(false);
            buttonQuit.GetComponent<OffalActiveComponent>().SetActive(false);
            buttonOptions.GetComponent<OffalActiveComponent>().SetActive(false);
            buttonYes.GetComponent<OffalActiveComponent>().SetActive(false);
            buttonBackToMenu.GetComponent<OffalActiveComponent>().SetActive(false);
            buttonBack.GetComponent<OffalActiveComponent>().SetActive(false);
            controlsScreen.GetComponent<OffalActiveComponent>().SetActive(false);
            controlsHeader.GetComponent<OffalActiveComponent>().SetActive(false);
            quitHeader.GetComponent<OffalActiveComponent>().SetActive(false);
            optionsScreen.GetComponent<OffalActiveComponent>().SetActive(false);
            optionsHeader.GetComponent<OffalActiveComponent>().SetActive(false);
            mouseSensLeft.GetComponent<OffalActiveComponent>().SetActive(false);
            mouseSensRight.GetComponent<OffalActiveComponent>().SetActive(false);
            sfxLeft.GetComponent<OffalActiveComponent>().SetActive(false);
            sfxRight.GetComponent<OffalActiveComponent>().SetActive(false);
            voLeft.GetComponent<OffalActiveComponent>().SetActive(false);
            voRight.GetComponent<OffalActiveComponent>().SetActive(false);
            bgmLeft.GetComponent<OffalActiveComponent>().SetActive(false);
            bgmRight.GetComponent<OffalActiveComponent>().SetActive(false);
            mouseSens.GetComponent<OffalActiveComponent>().SetActive(false);
            sfxVol.GetComponent<OffalActiveComponent>().SetActive(false);
            bgmVol.GetComponent<OffalActiveComponent>().SetActive(false);
            voVol.GetComponent<OffalActiveComponent>().SetActive(false);
            gammaLeft.GetComponent<OffalActiveComponent>().SetActive(false);
            gammaRight.GetComponent<OffalActiveComponent>().SetActive(false);
            gammaLevel.GetComponent<OffalActiveComponent>().SetActive(false);
            fullscreenCheck.GetComponent<OffalActiveComponent>().SetActive(false);
        }

        /// <summary>
        /// Receives a button name and swaps panel visibility. In the Main Menu scene the logo,
        /// Start and Credits are hidden or restored; elsewhere the pause header and Resume are.
        /// Unknown names do nothing.
        /// </summary>
        public void HandleButtons(string buttonName)
        {
            switch (buttonName)
            {
                case "Start":
                    // The callback is assigned before FadeIn starts, so the scene loads and the
                    // cursor hides only after the screen has gone black.
                    fade.OnFadeComplete = delegate
                    {
                        LoadScene("TutorialNEW");
                        OffalScriptAPI.Input.CursorOff();
                    };
                    fade.FadeIn(1.0f);
                    break;
                case "Credits":
                    // Loads Credits right away, without the black-screen fade.
                    LoadScene("Credits");                    
                    break;
                // Opens the quit confirmation. The main menu shows the No button, which calls
                // QuitApplication. Other scenes show BackToMenu instead.
                case "Quit":
                    if (GetSceneName() == "Main Menu")
                    {
                        buttonNo.GetComponent<OffalActiveComponent>().SetActive(true);
                        buttonStart.GetComponent<OffalActiveComponent>().SetActive(false);
                        buttonCredits.GetComponent<OffalActiveComponent>().SetActive(false);
                        logo.GetComponent<OffalActiveComponent>().SetActive(false);
                    }
                    else
                    {
                        buttonBackToMenu.GetComponent<OffalActiveComponent>().SetActive(true);
                        buttonResume.GetComponent<OffalActiveComponent>().SetActive(false);
                        pausedHeader.GetComponent<OffalActiveComponent>().SetActive(false);
                    }
                    buttonYes.GetComponent<OffalActiveComponent>().SetActive(true);
                    buttonQuit.GetComponent<OffalActiveComponent>().SetActive(false);
                    buttonOptions.GetComponent<OffalActiveComponent>().SetActive(false);
                    buttonControls.GetComponent<OffalActiveComponent>().SetActive(false);
                    quitHeader.GetComponent<OffalActiveComponent>().SetActive(true);
                    break;
                // Closes the quit confirmation and restores the buttons that Quit hid, in the
                // reverse order of that case.
                case "Yes":
                    if (GetSceneName() == "Main Menu")
                    {
                        buttonNo.GetComponent<OffalActiveComponent>().SetActive(false);
                        buttonStart.GetComponent<OffalActiveComponent>().SetActive(true);
                        buttonCredits.GetComponent<OffalActiveComponent>().SetActive(true);
                        logo.GetComponent<OffalActiveComponent>().SetActive(true);
                    }
                    else
                    {
                        pausedHeader.GetComponent<OffalActiveComponent>().SetActive(true);
                        buttonResume.GetComponent<OffalActiveComponent>().SetActive(true);
                        buttonBackToMenu.GetComponent<OffalActiveComponent>().SetActive(false);
                    }
                    quitHeader.GetComponent<OffalActiveComponent>().SetActive(false);
                    buttonYes.GetComponent<OffalActiveComponent>().SetActive(false);
                    buttonQuit.GetComponent<OffalActiveComponent>().SetActive(true);
                    buttonOptions.GetComponent<OffalActiveComponent>().SetActive(true);
                    buttonControls.GetComponent<OffalActiveComponent>().SetActive(true);
                    break;
                // Calls QuitApplication directly, with no fade.
                case "No":
                    QuitApplication();
                    break;
                // Opens the controls panel. The shared Back button closes it again.
                case "Controls":
                    if (GetSceneName() == "Main Menu")
                    {
                        buttonStart.GetComponent<OffalActiveComponent>().SetActive(false);
                        logo.GetComponent<OffalActiveComponent>().SetActive(false);
                        buttonCredits.GetComponent<OffalActiveComponent>().SetActive(false);
                    }
                    else
                    {
                        buttonResume.GetComponent<OffalActiveComponent>().SetActive(false);
                        pausedHeader.GetComponent<OffalActiveComponent>().SetActive(false);
                    }
                    buttonControls.GetComponent<OffalActiveComponent>().SetActive(false);
                    buttonQuit.GetComponent<OffalActiveComponent>().SetActive(false);
                    buttonOptions.GetComponent<OffalActiveComponent>().SetActive(false);
                    buttonBack.GetComponent<OffalActiveComponent>().SetActive(true);
                    controlsScreen.GetComponent<OffalActiveComponent>().SetActive(true);
                    controlsHeader.GetComponent<OffalActiveComponent>().SetActive(true);
                    break;
                // Opens the options panel, then rewrites each label from the live setting so the
                // panel shows current values.
                case "Options":
                    if (GetSceneName() == "Main Menu")
                    {
                        logo.GetComponent<OffalActiveComponent>().SetActive(false);
                        buttonStart.GetComponent<OffalActiveComponent>().SetActive(false);
                        buttonCredits.GetComponent<OffalActiveComponent>().SetActive(false);
                    }
                    else
                    {
                        buttonResume.GetComponent<OffalActiveComponent>().SetActive(false);
                        pausedHeader.GetComponent<OffalActiveComponent>().SetActive(false);
                    }
                    buttonControls.GetComponent<OffalActiveComponent>().SetActive(false);
                    buttonQuit.GetComponent<OffalActiveComponent>().SetActive(false);
                    buttonOptions.GetComponent<OffalActiveComponent>().SetActive(false);
                    optionsScreen.GetComponent<OffalActiveComponent>().SetActive(true);
                    optionsHeader.GetComponent<OffalActiveComponent>().SetActive(true);
                    mouseSensLeft.GetComponent<OffalActiveComponent>().SetActive(true);
                    mouseSensRight.GetComponent<OffalActiveComponent>().SetActive(true);
                    sfxLeft.GetComponent<OffalActiveComponent>().SetActive(true);
                    sfxRight.GetComponent<OffalActiveComponent>().SetActive(true);
                    voLeft.GetComponent<OffalActiveComponent>().SetActive(true);
                    voRight.GetComponent<OffalActiveComponent>().SetActive(true);
                    bgmLeft.GetComponent<OffalActiveComponent>().SetActive(true);
                    bgmRight.GetComponent<OffalActiveComponent>().SetActive(true);
                    mouseSens.GetComponent<OffalActiveComponent>().SetActive(true);
                    sfxVol.GetComponent<OffalActiveComponent>().SetActive(true);
                    voVol.GetComponent<OffalActiveComponent>().SetActive(true);
                    bgmVol.GetComponent<OffalActiveComponent>().SetActive(true);
                    gammaLeft.GetComponent<OffalActiveComponent>().SetActive(true);
                    gammaRight.GetComponent<OffalActiveComponent>().SetActive(true);
                    gammaLevel.GetComponent<OffalActiveComponent>().SetActive(true);
                    buttonBack.GetComponent<OffalActiveComponent>().SetActive(true);
                    fullscreenCheck.GetComponent<OffalActiveComponent>().SetActive(true);
                    // Each label shows the setting times 100, rounded to a whole number. The
                    // default mouse sensitivity of 0.5 shows as "50", and gamma 2.2 would show as
                    // "220".
                    mouseSens.GetComponent<OffalFont>().Text = string.Format("{0:0}", OffalScriptAPI.PlayerPrefs.GetFloat("MouseSensitivity", .5f) * 100);
                    sfxVol.GetComponent<OffalFont>().Text = string.Format("{0:0}", _audioSource.GetBusVolume("bus:/SFX") * 100);
                    bgmVol.GetComponent<OffalFont>().Text = string.Format("{0:0}", _audioSource.GetBusVolume("bus:/BGM") * 100);
                    voVol.GetComponent<OffalFont>().Text = string.Format("{0:0}", _audioSource.GetBusVolume("bus:/VO") * 100);
                    gammaLevel.GetComponent<OffalFont>().Text = string.Format("{0:0}", OffalScriptAPI.Effects.GetGamma() * 100);
                    break;
                // Closes both the options and the controls panel whichever one was open, so the
                // same Back button serves both.
                case "Back":
                    if (GetSceneName() == "Main Menu")
                    {
                        logo.GetComponent<OffalActiveComponent>().SetActive(true);
                        buttonStart.GetComponent<OffalActiveComponent>().SetActive(true);
                        buttonCredits.GetComponent<OffalActiveComponent>().SetActive(true);
                    }
                    else
                    {
                        pausedHeader.GetComponent<OffalActiveComponent>().SetActive(true);
                        buttonResume.GetComponent<OffalActiveComponent>().SetActive(true);
                    }
                    optionsScreen.GetComponent<OffalActiveComponent>().SetActive(false);
                    optionsHeader.GetComponent<OffalActiveComponent>().SetActive(false);
                    mouseSensLeft.GetComponent<OffalActiveComponent>().SetActive(false);
                    mouseSensRight.GetComponent<OffalActiveComponent>().SetActive(false);
                    sfxLeft.GetComponent<OffalActiveComponent>().SetActive(false);
                    sfxRight.GetComponent<OffalActiveComponent>().SetActive(false);
                    voLeft.GetComponent<OffalActiveComponent>().SetActive(false);
                    voRight.GetComponent<OffalActiveComponent>().SetActive(false);
                    bgmLeft.GetComponent<OffalActiveComponent>().SetActive(false);
                    bgmRight.GetComponent<OffalActiveComponent>().SetActive(false);
                    mouseSens.GetComponent<OffalActiveComponent>().SetActive(false);
                    sfxVol.GetComponent<OffalActiveComponent>().SetActive(false);
                    voVol.GetComponent<OffalActiveComponent>().SetActive(false);
                    bgmVol.GetComponent<OffalActiveComponent>().SetActive(false);
                    gammaLeft.GetComponent<OffalActiveComponent>().SetActive(false);
                    gammaRight.GetComponent<OffalActiveComponent>().SetActive(false);
                    gammaLevel.GetComponent<OffalActiveComponent>().SetActive(false);
                    buttonBack.GetComponent<OffalActiveComponent>().SetActive(false);
                    controlsScreen.GetComponent<OffalActiveComponent>().SetActive(false);
                    controlsHeader.GetComponent<OffalActiveComponent>().SetActive(false);
                    fullscreenCheck.GetComponent<OffalActiveComponent>().SetActive(false);
                    buttonQuit.GetComponent<OffalActiveComponent>().SetActive(true);
                    buttonOptions.GetComponent<OffalActiveComponent>().SetActive(true);
                    buttonControls.GetComponent<OffalActiveComponent>().SetActive(true);
                    break;
                // Sets the time scale back to 1 and unpauses the BGM, SFX/Game and VO buses before
                // fading, so no paused state is left when Main Menu loads. As with Start, the
                // callback is assigned before the fade begins.
                case "BackToMenu":
                    OffalScriptAPI.Physics.SetTimeScale(1);
                    _audioSource.SetBusPaused("bus:/BGM", false);
                    _audioSource.SetBusPaused("bus:/SFX/Game", false);
                    _audioSource.SetBusPaused("bus:/VO", false);
                    buttonResume.GetComponent<OffalActiveComponent>().SetActive(false);
                    buttonBackToMenu.GetComponent<OffalActiveComponent>().SetActive(false);
                    buttonYes.GetComponent<OffalActiveComponent>().SetActive(false);
                    quitHeader.GetComponent<OffalActiveComponent>().SetActive(false);
                    fade.OnFadeComplete = delegate
                    {
                        LoadScene("Main Menu");
                        OffalScriptAPI.Input.CursorOff();
                    };
                    fade.FadeIn(1);
                    break;
                // Looks up the Player on every press and hands the pause toggle to PlayerScript.
                case "Resume":
                    OffalScriptAPI.GameObject.Find("Player").GetComponent<PlayerScript>().TogglePause();
                    break;
            }
        }

        /// <summary>
        /// value is a signed step added to the current setting. Audio buses clamp to 0..1, mouse
        /// sensitivity to 0.01..1, and gamma to 0.01..5. At a limit, the matching arrow gets isMax
        /// and its Max image. Otherwise both arrows get isMax false and their Default images.
        /// Unknown option names are ignored.
        /// </summary>
        public void HandleOptions(string option, float value)
        {
            switch (option)
            {
                case "VO":
                    // The upper check comes first. For example, volume 0.95 with a step of 0.1
                    // gives 1.05, which is stored as 1.0. Sums that land exactly on 1.0 or 0 also
                    // count as limits.
                    if (_audioSource.GetBusVolume("bus:/VO") + value >= 1.0f)
                    {
                        _audioSource.SetBusVolume("bus:/VO", 1.0f);
                        voRight.GetComponent<UIOptionsButton>().isMax = true;
                        voLeft.GetComponent<UIOptionsButton>().isMax = false;
                        voRight.GetComponent<OffalUI>().SetImage("Right_Max.png");
                    }
                    else if (_audioSource.GetBusVolume("bus:/VO") + value <= 0)
                    {
                        _audioSource.SetBusVolume("bus:/VO", 0f);
                        voLeft.GetComponent<UIOptionsButton>().isMax = true;
                        voRight.GetComponent<UIOptionsButton>().isMax = false;
                        voLeft.GetComponent<OffalUI>().SetImage("Left_Max.png");

                    }
                    else
                    {
                        _audioSource.SetBusVolume("bus:/VO", _audioSource.GetBusVolume("bus:/VO") + value);
                        voLeft.GetComponent<UIOptionsButton>().isMax = false;
                        voRight.GetComponent<UIOptionsButton>().isMax = false;
                        voLeft.GetComponent<OffalUI>().SetImage("Left_Default.png");
                        voRight.GetComponent<OffalUI>().SetImage("Right_Default.png");
                    }
                    // The label is refreshed from the bus after the change, so it shows the
                    // clamped value: 1.0 shows as "100".
                    voVol.GetComponent<OffalFont>().Text = string.Format("{0:0}", _audioSource.GetBusVolume("bus:/VO") * 100);
                    break;
                // Same stepping and clamping as VO, applied to the SFX bus and its arrows.
                case "SFX":
                    if (_audioSource.GetBusVolume("bus:/SFX") + value >= 1.0f)
                    {
                        _audioSource.SetBusVolume("bus:/SFX", 1.0f);
                        sfxRight.GetComponent<UIOptionsButton>().isMax = true;
                        sfxLeft.GetComponent<UIOptionsButton>().isMax = false;
                        sfxRight.GetComponent<OffalUI>().SetImage("Right_Max.png");
                    }
                    else if (_audioSource.GetBusVolume("bus:/SFX") + value <= 0)
                    {
                        _audioSource.SetBusVolume("bus:/SFX", 0f);
                        sfxLeft.GetComponent<UIOptionsButton>().isMax = true;
                        sfxRight.GetComponent<UIOptionsButton>().isMax = false;
                        sfxLeft.GetComponent<OffalUI>().SetImage("Left_Max.png");

                    }
                    else
                    {
                        _audioSource.SetBusVolume("bus:/SFX", _audioSource.GetBusVolume("bus:/SFX") + value);
                        sfxLeft.GetComponent<UIOptionsButton>().isMax = false;
                        sfxRight.GetComponent<UIOptionsButton>().isMax = false;
                        sfxLeft.GetComponent<OffalUI>().SetImage("Left_Default.png");
                        sfxRight.GetComponent<OffalUI>().SetImage("Right_Default.png");
                    }
                    sfxVol.GetComponent<OffalFont>().Text = string.Format("{0:0}", _audioSource.GetBusVolume("bus:/SFX") * 100);
                    break;
                // Same stepping and clamping as VO, applied to the BGM bus and its arrows.
                case "BGM":
                    if (_audioSource.GetBusVolume("bus:/BGM") + value >= 1.0f)
                    {
                        _audioSource.SetBusVolume("bus:/BGM", 1.0f);
                        bgmRight.GetComponent<UIOptionsButton>().isMax = true;
                        bgmLeft.GetComponent<UIOptionsButton>().isMax = false;
                        bgmRight.GetComponent<OffalUI>().SetImage("Right_Max.png");
                    }
                    else if (_audioSource.GetBusVolume("bus:/BGM") + value <= 0)
                    {
                        _audioSource.SetBusVolume("bus:/BGM", 0f);
                        bgmLeft.GetComponent<UIOptionsButton>().isMax = true;
                        bgmRight.GetComponent<UIOptionsButton>().isMax = false;
                        bgmLeft.GetComponent<OffalUI>().SetImage("Left_Max.png");

                    }
                    else
                    {
                        _audioSource.SetBusVolume("bus:/BGM", _audioSource.GetBusVolume("bus:/BGM") + value);
                        bgmLeft.GetComponent<UIOptionsButton>().isMax = false;
                        bgmRight.GetComponent<UIOptionsButton>().isMax = false;
                        bgmLeft.GetComponent<OffalUI>().SetImage("Left_Default.png");
                        bgmRight.GetComponent<OffalUI>().SetImage("Right_Default.png");
                    }
                    bgmVol.GetComponent<OffalFont>().Text = string.Format("{0:0}", _audioSource.GetBusVolume("bus:/BGM") * 100);
                    break;
                // Mouse sensitivity is stored in PlayerPrefs under "MouseSensitivity" and defaults
                // to 0.5 when unset. The floor is 0.01, not 0, so the label bottoms out at "1".
                case "Mouse":
                    if (OffalScriptAPI.PlayerPrefs.GetFloat("MouseSensitivity", .5f) + value >= 1)
                    {
                        OffalScriptAPI.PlayerPrefs.SetFloat("MouseSensitivity", 1);
                        mouseSensRight.GetComponent<UIOptionsButton>().isMax = true;
                        mouseSensLeft.GetComponent<UIOptionsButton>().isMax = false;
                        mouseSensRight.GetComponent<OffalUI>().SetImage("Right_Max.png");
                    }
                    else if (OffalScriptAPI.PlayerPrefs.GetFloat("MouseSensitivity", .5f) + value <= 0.01f)
                    {
                        OffalScriptAPI.PlayerPrefs.SetFloat("MouseSensitivity", 0.01f);
                        mouseSensLeft.GetComponent<UIOptionsButton>().isMax = true;
                        mouseSensRight.GetComponent<UIOptionsButton>().isMax = false;
                        mouseSensLeft.GetComponent<OffalUI>().SetImage("Left_Max.png");

                    }
                    else
                    {
                        OffalScriptAPI.PlayerPrefs.SetFloat("MouseSensitivity", OffalScriptAPI.PlayerPrefs.GetFloat("MouseSensitivity", .5f) + value);
                        mouseSensLeft.GetComponent<UIOptionsButton>().isMax = false;
                        mouseSensRight.GetComponent<UIOptionsButton>().isMax = false;
                        mouseSensLeft.GetComponent<OffalUI>().SetImage("Left_Default.png");
                        mouseSensRight.GetComponent<OffalUI>().SetImage("Right_Default.png");
                    }
                    mouseSens.GetComponent<OffalFont>().Text = string.Format("{0:0}", OffalScriptAPI.PlayerPrefs.GetFloat("MouseSensitivity", .5f) * 100);
                    break;
                // Gamma is read and written through Effects. The ceiling is 5, so the label can
                // reach "500". The floor of 0.01 shows as "1".
                case "Gamma":
                    if (OffalScriptAPI.Effects.GetGamma() + value >= 5)
                    {
                        OffalScriptAPI.Effects.SetGamma(5);
                        gammaRight.GetComponent<UIOptionsButton>().isMax = true;
                        gammaLeft.GetComponent<UIOptionsButton>().isMax = false;
                        gammaRight.GetComponent<OffalUI>().SetImage("Right_Max.png");
                    }
                    else if (OffalScriptAPI.Effects.GetGamma() + value <= 0.01f)
                    {
                        OffalScriptAPI.Effects.SetGamma(0.01f);
                        gammaLeft.GetComponent<UIOptionsButton>().isMax = true;
                        gammaRight.GetComponent<UIOptionsButton>().isMax = false;
                        gammaLeft.GetComponent<OffalUI>().SetImage("Left_Max.png");

                    }
                    else
                    {
                        OffalScriptAPI.Effects.SetGamma(OffalScriptAPI.Effects.GetGamma() + value);
                        gammaLeft.GetComponent<UIOptionsButton>().isMax = false;
                        gammaRight.GetComponent<UIOptionsButton>().isMax = false;
                        gammaLeft.GetComponent<OffalUI>().SetImage("Left_Default.png");
                        gammaRight.GetComponent<OffalUI>().SetImage("Right_Default.png");
                    }
                    gammaLevel.GetComponent<OffalFont>().Text = string.Format("{0:0}", OffalScriptAPI.Effects.GetGamma() * 100);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Rounds to a whole number before adding the percent sign, so 72.6 shows as "73%".
        /// </summary>
        public void UpdateHealth(float health)
        {
            hudHP.GetComponent<OffalFont>().Text = string.Format("{0:0}", health) + "%";
        }

        /// <summary>
        /// Same whole-number formatting as UpdateHealth, for the bullet time reading.
        /// </summary>
        public void UpdateBulletTime(float bulletTime)
        {
            hudBulletTime.GetComponent<OffalFont>().Text = string.Format("{0:0}", bulletTime) + "%";
        }
        /// <summary>
        /// Updates only the preview slot for the named weapon. The shotgun always shows "INF."
        /// whatever ammoCount is passed. Names that match no case change nothing.
        /// </summary>
        public void UpdateAmmoPreview(string weaponName, int ammoCount)
        {
            switch (weaponName)
            {
                case "Shotgun":
                    hudShottyAmmo.GetComponent<OffalFont>().Text = "INF.";
                    break;
                case "Hand Cannon":
                    hudDeagleAmmo.GetComponent<OffalFont>().Text = string.Format("{0:0}", ammoCount) ?? "";
                    break;
                case "Assault Rifle":
                    hudRifleAmmo.GetComponent<OffalFont>().Text = string.Format("{0:0}", ammoCount) ?? "";
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// 999 is treated as infinite ammo and shown as "INF." instead of the number.
        /// </summary>
        public void UpdateMainAmmo(int ammoCount)
        {
            if (ammoCount == 999)
            {
                hudAmmo.GetComponent<OffalFont>().Text = "INF.";
                return;
            }
            hudAmmo.GetComponent<OffalFont>().Text = string.Format("{0:0}", ammoCount) ?? "";
        }

        /// <summary>
        /// The locked-door, bullet and weapon subtitles all share one object; each Show method
        /// swaps its image and sets it fully visible. The PreLevel1 voice line plays only while
        /// preLevel1Lock is false, then the flag is set, so repeated calls play only the popup
        /// sound.
        /// </summary>
        public void ShowLockedSubtitle()
        {
            lockedDoorSubtitle.GetComponent<OffalUI>().Alpha = 100;
            lockedDoorSubtitle.GetComponent<OffalUI>().SetImage("Subtitle_Locked.png");
            _audioSource.PlayOneShot("2D SFX/Instruction Popup");
            if (!preLevel1Lock && GetSceneName() == "PreLevel1")
            {
                _audioSource.PlayOneShot("VO/PreLevel1 End");
                preLevel1Lock = true;
            }
        }

        /// <summary>
        /// Hides the subtitle and sets its image back to the locked-door one.
        /// </summary>
        public void HideLockedSubtitle()
        {
            lockedDoorSubtitle.GetComponent<OffalUI>().Alpha = 0;
            lockedDoorSubtitle.GetComponent<OffalUI>().SetImage("Subtitle_Locked.png");
        }
        /// <summary>
        /// Unlike the locked-door subtitle, this plays its PreLevel1 voice line on every call in
        /// that scene, with no flag.
        /// </summary>
        public void ShowBulletSubtitle()
        {
            lockedDoorSubtitle.GetComponent<OffalUI>().Alpha = 100;
            lockedDoorSubtitle.GetComponent<OffalUI>().SetImage("Subtitle_Bullet.png");
            _audioSource.PlayOneShot("2D SFX/Instruction Popup");
            if (GetSceneName() == "PreLevel1")
                _audioSource.PlayOneShot("VO/PreLevel1");

        }

        /// <summary>
        /// Also sets the image back to the locked-door one. HideWeaponSubtitle only drops the
        /// alpha.
        /// </summary>
        public void HideBulletSubtitle()
        {
            lockedDoorSubtitle.GetComponent<OffalUI>().Alpha = 0;
            lockedDoorSubtitle.GetComponent<OffalUI>().SetImage("Subtitle_Locked.png");
        }

        /// <summary>
        /// The image file name is built from the type, so "Ammo" gives "Pickup_Ammo.png". Setting
        /// pickedUp starts the 3-second fade-out in Update.
        /// </summary>
        public void UpdatePickUp(string type)
        {
            hudPickup.GetComponent<OffalUI>().SetImage("Pickup_" + type + ".png");
            hudPickup.GetComponent<OffalUI>().Alpha = 100;
            pickedUp = true;
        }

        public void ShowWeaponSubtitle()
        {
            lockedDoorSubtitle.GetComponent<OffalUI>().Alpha = 100;
            lockedDoorSubtitle.GetComponent<OffalUI>().SetImage("Subtitle_Weapon.png");
            _audioSource.PlayOneShot("2D SFX/Instruction Popup");
        }

        /// <summary>
        /// Only hides the subtitle and leaves the weapon image in place. The next Show call
        /// replaces it.
        /// </summary>
        public void HideWeaponSubtitle()
        {
            lockedDoorSubtitle.GetComponent<OffalUI>().Alpha = 0;
        }

        /// <summary>
        /// Shrinks the bar from width 7 to 0 as time goes from 0 to 1.5; at time 0.75 the width is
        /// 3.5. The caller supplies the elapsed time each call.
        /// </summary>
        public void UpdateRetryCount(float time)
        {
            hudRetryCount.GetComponent<OffalActiveComponent>().SetActive(true);
            hudRetryCount.GetComponent<OffalUI>().Width = Mathf.Lerp(7.0f, 0.0f, time / 1.5f);
        }

        /// <summary>
        /// Hides the bar and restores its full width of 7, so the next countdown starts full.
        /// </summary>
        public void CloseRetryCount()
        {
            hudRetryCount.GetComponent<OffalActiveComponent>().SetActive(false);
            hudRetryCount.GetComponent<OffalUI>().Width = 7.0f;
        }

        /// <summary>
        /// Only swaps the crosshair image. The caller decides when the crosshair is over an enemy
        /// and calls CrosshairNotOverEnemy to switch back.
        /// </summary>
        public void CrosshairOverEnemy()
        {
            crosshair.GetComponent<OffalUI>().SetImage("Crosshair_Enemy.png");
        }

        public void CrosshairNotOverEnemy()
        {
            crosshair.GetComponent<OffalUI>().SetImage("Crosshair2.png");
        }
    }

}
