// Stand-in for the engine's host program: loads the scripts as the engine does, builds a level
// slice, runs a bounded number of frames with scripted input, reports contacts, triggers and
// clicks where the engine's physics and UI picking would, and prints what the scripts did.

using OffalEngine;
using OffalScriptAPI;

namespace OffalHost
{
    public static class Program
    {
        const float FrameTime = 0.02f;

        public static int Main()
        {
            // EngineInterface.Init reads ./ExodusScripts.dll, which the build puts beside the host.
            Directory.SetCurrentDirectory(AppContext.BaseDirectory);
            EngineInterface.Init();
            Load("Level1");

            HashSet<int> touchedBefore = new HashSet<int>();
            for (int frame = 0; frame < 400; frame++)
            {
                int player = Engine.Player;
                bool walking = frame >= 60 && frame < 100;
                float turning = frame >= 100 && frame < 110 ? 2f : frame >= 110 && frame < 120 ? -2f : 0f;
                bool shooting = frame >= 120 && frame < 240;
                if (shooting)
                {
                    // Turns toward the enemy: yaw 0 faces +x and the mouse turns 0.75 degrees a unit.
                    Vector3 toEnemy = GameObject.Find("Enemy 1").GetComponent<OffalTransform>().position - new GameObject(player).GetComponent<OffalTransform>().position;
                    float yaw = MathF.Atan2(toEnemy.z, toEnemy.x) * 180f / MathF.PI;
                    turning = (float)Math.IEEERemainder(yaw - new GameObject(player).GetComponent<OffalCamera>().YawAngle, 360) / 0.75f;
                }
                List<KeyCode> keys = new List<KeyCode>();
                if (walking) keys.Add(KeyCode.KEY_W);
                if (frame == 180) keys.Add(KeyCode.KEY_2);
                if (frame >= 320 && frame < 323) keys.Add(KeyCode.KEY_ESCAPE);
                Engine.SetInput(keys.ToArray(), shooting, false, turning, 0f);
                // The engine's frame: clock, FixedUpdate, the physics and UI reports, Update.
                Engine.Tick(FrameTime);
                EngineInterface.FixedUpdateScript();
                touchedBefore = ReportContacts(Engine.Find("LEVEL"), touchedBefore);
                if (frame == 250) EngineInterface.OnTriggerEnterScript(Engine.Find("Proximity Door Trigger 1"), player);
                if (frame == 270) EngineInterface.OnTriggerEnterScript(Engine.Find("Pickup_Hand Cannon"), player);
                if (frame == 290) EngineInterface.OnTriggerEnterScript(Engine.Find("HealthKit"), player);
                if (frame == 360) EngineInterface.OnMouseClickScript(Engine.Find("Button_Resume"));
                EngineInterface.UpdateScript();
                // Frames keep real time, since the enemies' refire waits on the wall clock.
                Thread.Sleep((int)(FrameTime * 1000));

                if (frame % 40 == 0 || frame == 399)
                {
                    Report(frame);
                }
                if (Engine.QuitRequested)
                {
                    Console.WriteLine("quit requested");
                    return 0;
                }
                if (Engine.RequestedScene != null)
                {
                    Console.WriteLine($"scene requested: {Engine.RequestedScene}");
                    if (Engine.RequestedScene != "Level1" && Engine.RequestedScene != "Main Menu")
                    {
                        Console.WriteLine("that scene is not in this slice; done");
                        return 0;
                    }
                    Load(Engine.RequestedScene);
                }
            }
            return 0;
        }

        /// <summary>
        /// The physics step's contacts, reported after FixedUpdate: the player stands on the
        /// ground, and an enemy bullet that reaches the player hits it once, when the contact
        /// begins. Returns the bullets touching the player now.
        /// </summary>
        public static HashSet<int> ReportContacts(int ground, HashSet<int> touchedBefore)
        {
            EngineInterface.OnCollideStayScript(Engine.Player, ground);
            Vector3 playerPosition = new GameObject(Engine.Player).GetComponent<OffalTransform>().position;
            HashSet<int> touched = new HashSet<int>();
            foreach (int touching in Physics.OverlapSphere(playerPosition, 2f))
            {
                if (new GameObject(touching).name.StartsWith("EnemyBullet"))
                {
                    touched.Add(touching);
                    if (!touchedBefore.Contains(touching)) EngineInterface.OnCollideScript(touching, Engine.Player);
                }
            }
            return touched;
        }

        /// <summary>
        /// Unloads the scene's scripts, builds the new scene and awakens its scripts.
        /// </summary>
        public static void Load(string scene)
        {
            EngineInterface.UnloadScript();
            Engine.Clear();
            Level.Build(scene);
            EngineInterface.AwakeScript();
        }

        static void Report(int frame)
        {
            Console.WriteLine($"frame {frame} ({Engine.SceneName}, time scale {Physics.GetTimeScale():0.##})");
            if (Engine.Player == 0)
            {
                return;
            }
            GameObject player = new GameObject(Engine.Player);
            Vector3 position = player.GetComponent<OffalTransform>().position;
            Vector3 velocity = player.GetComponent<OffalPlayerCollider>().velocity;
            Console.WriteLine($"  player at ({position.x:0.0}, {position.y:0.0}, {position.z:0.0}) moving ({velocity.x:0.0}, {velocity.y:0.0}, {velocity.z:0.0}), health {Field(Engine.Player, "PlayerScript", "currentHealth")}");
            Console.WriteLine($"  HUD: health {Hud("HUD_HP")}, ammo {Hud("HUD_Ammo")}, bullet time {Hud("HUD_BulletTime")}, hand cannon {Hud("HUD_DeagleAmmo")}");
            int enemy = Engine.Find("Enemy 1");
            Console.WriteLine($"  enemy: {Field(enemy, "EnemyRagdollScript", "currentState")}, health {Field(enemy, "EnemyRagdollScript", "currentHealth")} at {new GameObject(enemy).GetComponent<OffalTransform>().position.x:0.0},{new GameObject(enemy).GetComponent<OffalTransform>().position.z:0.0}");
            Console.WriteLine($"  door at y {GameObject.Find("Proximity Door 1").GetComponent<OffalTransform>().position.y:0.0}, paused {Field(Engine.Player, "PlayerScript", "isPaused")}");
        }

        static unsafe string Hud(string name)
        {
            return Engine.Text(Engine.Get<OffalLib.UIFontComponent>(Engine.Find(name))->m_Text);
        }

        /// <summary>
        /// A field of the entity's script, read from the script assembly that the engine loaded.
        /// </summary>
        static object Field(int entity, string script, string field)
        {
            Type type = AppDomain.CurrentDomain.GetAssemblies().Last(assembly => assembly.GetName().Name == "ExodusScripts").GetType("ExodusScripts." + script);
            OffalBehaviour instance = EngineInterface.GetScriptInstance(entity, type);
            return instance == null ? "-" : type.GetField(field).GetValue(instance);
        }
    }
}
