using OffalScriptAPI;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace ExodusScripts;
/// <summary>
/// Shutter door that opens after its listed enemies are dead. Lift doors instead play the level's
/// end cutscene and then load the next scene.
/// </summary>
public class ShutterDoor : OffalBehaviour
{
    public static Dictionary<int, ShutterDoor> container_ShutterDoors = new Dictionary<int, ShutterDoor>();

    public int doorNumber;
    public bool isLiftDoor;
    public bool isOpened = false;//used to move the door to screen

    OffalTransform _transform;
    Vector3 initialPos;
    OffalAudioSource _audioSource;
    OffalVideoComponent _cutscene;//used to trigger the ending cutscene

    public bool transition = false;
    public string? levelName;
    OffalLight _light;
    public float delayTimer = 0f;//The delay generated after a scientist is killed, but still in the radius of the door
    public float openTimer = 0f;//The door opens as it fades from above. This is the timer that drives the fade

    public bool doorOpening = false;

    public List<int> enemies = new List<int>();

    public bool level3EndDoor = false;//Used because the level 3 end door doesn't open upwards

    private float tempGamma = 0;

    public override void ScriptUnload()
    {
        // Clears every door, not just this one, so any one door unloading drops all the others
        // from the lookup.
        container_ShutterDoors.Clear();
    }

    public override void Awake()
    {
        _transform = GetComponent<OffalTransform>();
        _audioSource = GetComponent<OffalAudioSource>();

        // This finds and sets the door number and checks for lift doors
        doorNumber = GetDoorNumber(name);

        // This finds the door light and, for lift doors, the cutscene
        _light = GameObject.Find($"Shutter Door Light {doorNumber}").GetComponent<OffalLight>();

        if (isLiftDoor)
        {
            // Lift doors need an object named "Cutscene" in the scene; otherwise the later Play
            // call has nothing to use.
            _cutscene = GameObject.Find("Cutscene").GetComponent<OffalVideoComponent>();
        }

        //always gotten at the start as all doors spawn at a fixed location
        initialPos = _transform.position;

        //Set to Dictionary
        container_ShutterDoors[doorNumber] = this;

        // Keeps the scene's gamma so it can be put back after the cutscene sets 0.58.
        tempGamma = Effects.GetGamma();
        levelName = GetSceneName();
        // A name with "LTE" makes the door slide along +X instead of rising.
        if (name.Contains("LTE"))
        {
            level3EndDoor = true;
        }
    }
    public override void Update()
    {
        //When door is true, Lerp it up to screen
        if (isOpened)
        {
            // delayTimer is set by SetDoorOpen: 1 second normally, 5 on the Level 2 lift, so the
            // voice-over can finish first.
            delayTimer -= Time.deltaTime;/* makes sure the door doesn't open instantly
                                         The player has a reaction time basically, this is a realistic way 
                                         to do it. There's definitely a better one, but my solutions were
                                         janky and 1.5 hours prior to submission, I don't have time to rewrite
                                         this all. */
            if (delayTimer <= 0f)
            {
                // Starts the buzzer and sets the light to green
                if (!this.doorOpening)
                {
                    // Setting the flag first makes OpenState run only once per opening.
                    this.doorOpening = true;
                    this.OpenState();
                }

                // this adds to the openTimer and means that the door will
                // progressively move upwards until off before fading away
                openTimer += Time.deltaTime;
                if (level3EndDoor)
                {
                    // openTimer / 2 means the door takes 2 seconds to travel its 22 units, then
                    // stays there because Lerp clamps.
                    _transform.position = Lerp(initialPos, initialPos + new Vector3(22f, 0f, 0f), openTimer / 2f);
                }
                else
                {
                    _transform.position = Lerp(initialPos, initialPos + new Vector3(0f, 22f, 0f), openTimer / 2f);
                }
            }
        }

        // checks to see if the door is a lift door. If so, plays the ending cutscene when the player
        // is in that specific door. Then progresses to the next level
        if (isLiftDoor)
        {
            // transition is only set true by OpenState, so the scene changes once the end cutscene
            // has finished.
            if(transition && _cutscene && _cutscene.HasEnded())//Because OffalObject is a class, we can cast it
            {
                // Gamma must go back to its saved value before the load, or the next scene starts
                // at 0.58.
                if(Effects.GetGamma() != tempGamma){
                    Effects.SetGamma(tempGamma);
                }
                // A scene name not listed here loads nothing, but transition is still cleared.
                switch (levelName)
                {
                    case "PreLevel1":
                        LoadScene("Level1");
                        break;
                    case "Level1":
                        LoadScene("Level2");
                        break;
                    case "Level2":
                        LoadScene("Level3");
                        break;
                    case "Level3":
                        LoadScene("Credits");
                        break;


                }
                transition = false;
            }
        }
    }

    //Manual Lerp function
    Vector3 Lerp(Vector3 start, Vector3 end, float t)
    {
        t = Mathf.Clamp(t, 0, 1);
        return start + (end - start) * t;
    }

    //Door number finder
    int GetDoorNumber(string input)
    {
        // Sets isLiftDoor as a side effect, so this has to run before any test of that flag.
        if (input.Contains("Lift"))
        {
            isLiftDoor = true;
        }
        Regex r = new Regex(@"\d+");
        Match m = r.Match(input);
        if (m.Success)
        {
            return int.Parse(m.Value);
        }
        return -1;
    }
    public void SetDoorOpen(bool state)
    {
        // Writes a bare "L" to the console on every call.
        Console.Write("L");
        // Passing false only sets the flag. No sound plays, no light changes, and a door already
        // lifted does not come back down.
        isOpened = state;
        if (isOpened)
        {
            GameObject uiManagerObj = GameObject.Find("UIManager");

            // Throws if there is no "UIManager" object holding a UIManager.
            UIManager uiManager = uiManagerObj.GetComponent<UIManager>();
            uiManager.HideLockedSubtitle();
            if (levelName == "Level2" && isLiftDoor)
            {
                _audioSource.PlayOneShot("VO/Level 2 End", 1f, 1f);
                delayTimer = 5f;// Needed to sync the audio of the end of Level 2 as there is
                // a delay in the audio
            }
            else
            {
                delayTimer = 1f;
                _audioSource.PlayOneShot("3D SFX/Buzzer", 1f, 1f);
                // Green light marks the door as unlocked. On the Level 2 lift the voice-over plays
                // instead of the buzzer and the light stays as it was.
                _light.Colour = new Vector3(0f, 1f, 0f);
            }
        }
    }

    public void OpenState()
    {
        // Non-null is asserted because Awake always sets levelName from GetSceneName.
        if (levelName!.Contains("Level") && isLiftDoor)
        {
            // Freezes the player and weapon and hides the HUD so the cutscene plays over a still
            // scene.
            GameObject.Find("Player").GetComponent<OffalActiveComponent>().SetActive(false);
            GameObject.Find("Weapon").GetComponent<OffalActiveComponent>().SetActive(false);
            GameObject.Find("UIManager").GetComponent<UIManager>().HideHUD();
            GameObject.Find("BGM Audio").GetComponent<OffalAudioSource>().Stop();
            GameObject.Find("BlackScreen").GetComponent<FadeInOut>().FadeIn(1f);
            GameObject.Find("Player").GetComponent<PlayerScript>().hasLevelEnded = true;
            // The video file is the scene name plus "End.mpg", for example "Level2End.mpg".
            _cutscene.Play(levelName + "End.mpg");
            if(levelName == "Level3"){
                GameObject.Find("BGM Audio").GetComponent<OffalAudioSource>().Stop();
                GameObject.Find("Ambient Audio").GetComponent<OffalAudioSource>().Stop();
                GameObject.Find("Bomb Light").GetComponent<OffalAudioSource>().Stop();
                GameObject.Find("Level Timer").GetComponent<Level3Timer>().stopTimer = true;
            }
            // Gamma is raised for the cutscene and restored in Update once it ends.
            Effects.SetGamma(0.58f);
            transition = true;
        }
        else
        {
            _audioSource.clip = "3D SFX/Shutter Door Open";
            _audioSource.Play();
        }
    }
    void CheckEnemies()
    {
        // The door opens only when the list is empty, so each enemy must be added before any is
        // removed.
        if (enemies.Count == 0)
        {
            SetDoorOpen(true); // Open door if all scientists are dead
        }
    }

    public void AddEnemy(int enemyID){
        enemies.Add(enemyID);
    }

    public void RemoveEnemy(int enemyID)
    {
        // List.Remove drops one copy and does nothing if the id is missing. Removing an unknown id
        // with an empty list still reopens the door.
        enemies.Remove(enemyID);
        CheckEnemies(); // Check door state
    }
}
