// Stand-in for the engine's scene loading: builds, in code, the few entities that a short slice
// of a scene needs, with the names and components that its scripts look up.

using OffalEngine;
using OffalScriptAPI;

namespace OffalHost
{
    public static class Level
    {
        /// <summary>
        /// "name | components | scripts"; a name starting with '*' is a prefab.
        /// </summary>
        static readonly string[] Pause =
        {
            "Paused Header | OffalUI |", "Quit Header | OffalUI |", "Controls Screen | OffalUI |", "Controls Header | OffalUI |",
            "Options Screen | OffalUI |", "Options Header | OffalUI |",
            "UI_MouseSens | OffalUI OffalFont |", "UI_SFX | OffalUI OffalFont |", "UI_VO | OffalUI OffalFont |",
            "UI_BGM | OffalUI OffalFont |", "UI_Gamma | OffalUI OffalFont |",
            "Button_Quit | OffalUI OffalAudioSource | UIButton", "Button_Options | OffalUI OffalAudioSource | UIButton",
            "Button_Controls | OffalUI OffalAudioSource | UIButton", "Button_Back | OffalUI OffalAudioSource | UIButton",
            "Button_Yes | OffalUI OffalAudioSource | UIButton", "Button_Fullscreen | OffalUI OffalAudioSource | UIButton",
            "Left_Mouse | OffalUI OffalAudioSource | UIOptionsButton", "Right_Mouse | OffalUI OffalAudioSource | UIOptionsButton",
            "Left_SFX | OffalUI OffalAudioSource | UIOptionsButton", "Right_SFX | OffalUI OffalAudioSource | UIOptionsButton",
            "Left_VO | OffalUI OffalAudioSource | UIOptionsButton", "Right_VO | OffalUI OffalAudioSource | UIOptionsButton",
            "Left_BGM | OffalUI OffalAudioSource | UIOptionsButton", "Right_BGM | OffalUI OffalAudioSource | UIOptionsButton",
            "Left_Gamma | OffalUI OffalAudioSource | UIOptionsButton", "Right_Gamma | OffalUI OffalAudioSource | UIOptionsButton",
            "UIManager | OffalAudioSource | UIManager", "BlackScreen | OffalUI | FadeInOut",
        };

        static readonly string[] Slice =
        {
            "ObjectPool | | ObjectPool",
            "Player | OffalPlayerCollider OffalCamera OffalAudioSource OffalParticle | PlayerScript",
            "GunCamera | OffalCamera |", "Weapon | OffalModel | Weapon", "Crosshair | OffalUI |", "Hitmarker | OffalUI | Hitmarker",
            "HUD_HP | OffalUI OffalFont |", "HUD_Ammo | OffalUI OffalFont |", "HUD_BulletTime | OffalUI OffalFont |",
            "HUD_ShottyAmmo | OffalUI OffalFont |", "HUD_DeagleAmmo | OffalUI OffalFont |", "HUD_RifleAmmo | OffalUI OffalFont |",
            "UI_HUDBG | OffalUI |", "HUD_AmmoPreview | OffalUI |", "HUD_Pickup | OffalUI |", "UI_RetryCount | OffalUI |",
            "Subtitle_Locked | OffalUI |", "UI_BackgroundTransparent | OffalUI |", "Button_Resume | OffalUI OffalAudioSource | UIButton",
            "Button_BackToMenu | OffalUI OffalAudioSource | UIButton", "Cutscene | OffalVideoComponent | Cutscene",
            "Enemy 1 | OffalCapsuleCollider OffalAgent OffalAudioSource OffalRagdoll OffalAnimation OffalModel OffalParticle | EnemyRagdollScript",
            "HealthKit | OffalAudioSource OffalBoxCollider | HealthKit", "Pickup_Hand Cannon | OffalAudioSource OffalBoxCollider | AmmoPickup",
            "Proximity Door 1 | OffalAudioSource OffalBoxCollider | ProximityDoor", "Proximity Door Trigger 1 | OffalBoxCollider | ProximityDoorTrigger",
            "LEVEL | OffalMeshCollider |",
            "*Shotgun Shell | OffalBoxCollider OffalAudioSource OffalModel | ShotgunShells",
            "*Hand Cannon Casing | OffalBoxCollider OffalAudioSource OffalModel | HandCannonCasings",
            "*EnemyBullet | OffalBoxCollider OffalAudioSource OffalModel OffalLight OffalParticle | EnemyBullet",
            "*Sparks | OffalModel | Sparks", "*MuzzleFlash | OffalModel OffalLight | MuzzleFlash", "*Plasma Charge | OffalLight OffalModel | PlasmaCharge",
            "*Part 1 | OffalBoxCollider OffalModel | DestroyAfterDelay", "*Part 2 | OffalBoxCollider OffalModel | DestroyAfterDelay",
            "*Part 3 | OffalBoxCollider OffalModel | DestroyAfterDelay", "*Part 4 | OffalBoxCollider OffalModel | DestroyAfterDelay",
            "*Part 5 | OffalBoxCollider OffalModel | DestroyAfterDelay", "*Part 6 | OffalBoxCollider OffalModel | DestroyAfterDelay",
            "*Part 7 | OffalBoxCollider OffalModel | DestroyAfterDelay", "*Gib 1 | OffalBoxCollider OffalModel | DestroyAfterDelay",
            "*Gib 2 | OffalBoxCollider OffalModel | DestroyAfterDelay", "*Gib 3 | OffalBoxCollider OffalModel | DestroyAfterDelay",
            "*Gib Hand | OffalBoxCollider OffalModel | DestroyAfterDelay", "*Gib Leg | OffalBoxCollider OffalModel | DestroyAfterDelay",
        };

        static readonly string[] Menu =
        {
            "Main Camera | OffalCamera | MainMenu", "UI_Logo | OffalUI |", "UI_PressStart | OffalUI |", "UI_Footer | OffalUI |",
            "Button_Start | OffalUI OffalAudioSource | UIButton", "Button_Credits | OffalUI OffalAudioSource | UIButton",
            "Button_No | OffalUI OffalAudioSource | UIButton",
        };

        /// <summary>
        /// Builds the scene's entities on an empty engine, names the player and the gun camera,
        /// and attaches the scripts; the caller then awakens them.
        /// </summary>
        public static void Build(string scene)
        {
            Engine.SceneName = scene;
            List<string> entities = new List<string>(scene == "Main Menu" ? Menu : Slice);
            entities.AddRange(Pause);
            foreach (string line in entities)
            {
                Add(line);
            }

            if (scene == "Main Menu")
            {
                return;
            }

            Engine.Player = Engine.Find("Player");
            Engine.GunCamera = Engine.Find("GunCamera");
            Place("Enemy 1", new Vector3(60f, 0f, 0f));
            Place("HealthKit", new Vector3(10f, 0f, 10f));
            Place("Pickup_Hand Cannon", new Vector3(10f, 0f, -10f));
            Place("Proximity Door 1", new Vector3(30f, 0f, 20f));
            OffalCapsuleCollider enemy = GameObject.Find("Enemy 1").GetComponent<OffalCapsuleCollider>();
            enemy.Height = 16f;
            enemy.Radius = 2f;
            Engine.SetContactNormal(Engine.Find("LEVEL"), new Vector3(0f, 1f, 0f));
        }

        /// <summary>
        /// One entity of the list, with its components and its scripts; a script name that the
        /// engine refuses stops the build.
        /// </summary>
        public static int Add(string line)
        {
            string[] parts = line.Split('|');
            string name = parts[0].Trim();
            int id = name.StartsWith("*") ? Engine.CreatePrefab(name.Substring(1)) : Engine.CreateEntity(name);
            foreach (string component in parts[1].Split(' ', StringSplitOptions.RemoveEmptyEntries))
            {
                Type type = typeof(Component).Assembly.GetType("OffalScriptAPI." + component);
                typeof(Engine).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(null, new object[] { id });
            }
            foreach (string script in parts[2].Split(' ', StringSplitOptions.RemoveEmptyEntries))
            {
                if (!Engine.AttachScript(id, script))
                {
                    throw new InvalidOperationException($"no script named {script}");
                }
            }
            return id;
        }

        public static void Place(string name, Vector3 position)
        {
            GameObject.Find(name).GetComponent<OffalTransform>().position = position;
        }
    }
}
