// Stand-in for the engine itself: the entity registry, the frame loop's clock and input, the
// physics queries, and the state of the audio, effects, scene and preference systems. The host
// (stubs/OffalHost) and the tests play the engine's part through the public members here; the
// API's native calls (Module1.*) read and write the same state.

using Mathematics;
using OffalLib;
using OffalScriptAPI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;

namespace OffalEngine
{
    public static unsafe class Engine
    {
        private class Entity
        {
            public bool IsPrefab;
            public Dictionary<Type, IntPtr> Components = new Dictionary<Type, IntPtr>();
            public List<string> Scripts = new List<string>();
        }

        private static readonly Dictionary<Type, Type> NativeOf = new Dictionary<Type, Type>
        {
            { typeof(OffalTransform), typeof(TransformComponent) },
            { typeof(OffalCapsuleCollider), typeof(CapsuleCollider) },
            { typeof(OffalPlayerCollider), typeof(PlayerColliderComponent) },
            { typeof(OffalRagdoll), typeof(RagdollComponent) },
            { typeof(OffalAgent), typeof(PathComponent) },
            { typeof(OffalModel), typeof(ModelComponent) },
            { typeof(OffalParticle), typeof(ParticlePoolComponent) },
            { typeof(OffalActiveComponent), typeof(ActiveComponent) },
            { typeof(OffalUI), typeof(UIComponent) },
            { typeof(OffalFont), typeof(UIFontComponent) },
            { typeof(OffalAudioSource), typeof(AudioSourceComponent) },
            { typeof(OffalCamera), typeof(CameraComponent) },
            { typeof(OffalBoxCollider), typeof(BoxColliderComponent) },
            { typeof(OffalLight), typeof(LightComponent) },
            { typeof(OffalVideoComponent), typeof(VideoComponent) },
            { typeof(OffalMeshCollider), typeof(MeshCollider) },
            { typeof(OffalAnimation), typeof(AnimationComponent) },
        };

        private static readonly Dictionary<int, Entity> entities = new Dictionary<int, Entity>();
        private static readonly Dictionary<string, int> prefabs = new Dictionary<string, int>();
        private static readonly List<string> strings = new List<string> { null };
        private static int nextEntity = 1;
        private static uint nextBody = 1;

        internal static readonly Dictionary<string, float> ClipLengths = new Dictionary<string, float>();
        internal static readonly Dictionary<string, float> BusVolumes = new Dictionary<string, float>();
        internal static readonly Dictionary<string, float> BusPitches = new Dictionary<string, float>();
        internal static readonly Dictionary<string, bool> BusPaused = new Dictionary<string, bool>();
        internal static readonly Dictionary<string, bool> PrefBools = new Dictionary<string, bool>();
        internal static readonly Dictionary<string, float> PrefFloats = new Dictionary<string, float>();
        internal static readonly Dictionary<string, float> EffectValues = new Dictionary<string, float>();
        internal static readonly HashSet<int> KeysHeld = new HashSet<int>();
        internal static readonly HashSet<int> KeysDown = new HashSet<int>();
        internal static readonly HashSet<int> KeysUp = new HashSet<int>();
        private static readonly HashSet<int> keysNext = new HashSet<int>();
        internal static bool MouseLeft, MouseRight, CursorShown, ScrolledUp, ScrolledDown;
        internal static float MouseDeltaX, MouseDeltaY, RawDeltaTime, TimeScale = 1f;
        private static float mouseNextX, mouseNextY;
        private static int scrollNext;

        public static int Player { get; set; }
        public static int GunCamera { get; set; }
        public static string SceneName { get; set; } = "";
        public static string RequestedScene { get; set; }
        public static bool QuitRequested { get; set; }
        public static int ModelRequests { get; set; }
        public static float DeltaTime { get { return RawDeltaTime * TimeScale; } }

        /// <summary>
        /// Drops the scene: every entity and prefab, the player, the scene's requests, and every
        /// effect but gamma. What outlives a scene (preferences, buses, gamma, input, the clock)
        /// stays.
        /// </summary>
        public static void Clear()
        {
            foreach (int id in new List<int>(entities.Keys))
            {
                Destroy(id);
            }
            prefabs.Clear();
            nextEntity = 1;
            nextBody = 1;
            Player = GunCamera = 0;
            RequestedScene = null;
            QuitRequested = false;
            ModelRequests = 0;
            foreach (string effect in EffectValues.Keys.Where(name => name != "Gamma").ToList())
            {
                EffectValues.Remove(effect);
            }
        }

        /// <summary>
        /// Drops the scene and all engine state, as a fresh start of the engine does.
        /// </summary>
        public static void Reset()
        {
            Clear();
            SceneName = "";
            foreach (var table in new System.Collections.IDictionary[] { ClipLengths, BusVolumes, BusPitches, BusPaused, PrefBools, PrefFloats, EffectValues })
            {
                table.Clear();
            }
            KeysHeld.Clear(); KeysDown.Clear(); KeysUp.Clear(); keysNext.Clear();
            MouseLeft = MouseRight = CursorShown = ScrolledUp = ScrolledDown = false;
            MouseDeltaX = MouseDeltaY = mouseNextX = mouseNextY = RawDeltaTime = 0f;
            scrollNext = 0;
            TimeScale = 1f;
        }

        public static int CreateEntity(string name, string tag = "")
        {
            int id = nextEntity++;
            entities[id] = new Entity();
            Add(id, typeof(OffalLib.NameComponent));
            Add(id, typeof(TagComponent));
            Add(id, typeof(ActiveComponent));
            Add(id, typeof(TransformComponent));
            Get<OffalLib.NameComponent>(id)->m_Name = Intern(name);
            Get<TagComponent>(id)->m_Tag = Intern(tag);
            return id;
        }

        /// <summary>
        /// A prefab is an entity that no query finds and whose scripts do not run; Instantiate
        /// clones it under its name.
        /// </summary>
        public static int CreatePrefab(string name, string tag = "")
        {
            int id = CreateEntity(name, tag);
            entities[id].IsPrefab = true;
            prefabs[name] = id;
            return id;
        }

        public static T AddComponent<T>(int id) where T : Component
        {
            Add(id, NativeOf[typeof(T)]);
            return new GameObject(id).GetComponent<T>();
        }

        /// <summary>
        /// Attaches a script by class name, as the engine does through EngineInterface; a
        /// prefab only records the name for its clones.
        /// </summary>
        public static bool AttachScript(int id, string scriptName)
        {
            entities[id].Scripts.Add(scriptName);
            if (entities[id].IsPrefab)
            {
                return true;
            }

            MethodInfo add = typeof(EngineInterface).GetMethod("AddScriptViaName", BindingFlags.NonPublic | BindingFlags.Static);
            return (bool)add.Invoke(null, new object[] { id, scriptName });
        }

        public static bool Exists(int id)
        {
            return entities.ContainsKey(id);
        }

        public static int Find(string name)
        {
            foreach (KeyValuePair<int, Entity> entity in entities)
            {
                if (!entity.Value.IsPrefab && Text(Get<OffalLib.NameComponent>(entity.Key)->m_Name) == name)
                {
                    return entity.Key;
                }
            }
            return 0;
        }

        public static int Instantiate(string prefabName)
        {
            if (!prefabs.TryGetValue(prefabName, out int prefab))
            {
                return 0;
            }

            int id = nextEntity++;
            entities[id] = new Entity();
            foreach (KeyValuePair<Type, IntPtr> component in entities[prefab].Components)
            {
                int size = Marshal.SizeOf(component.Key);
                IntPtr copy = (IntPtr)NativeMemory.Alloc((nuint)size);
                Buffer.MemoryCopy((void*)component.Value, (void*)copy, size, size);
                entities[id].Components[component.Key] = copy;
                Own(id, component.Key, copy);
            }
            foreach (string script in entities[prefab].Scripts)
            {
                AttachScript(id, script);
            }
            EngineInterface.AwakeSpecificScript(id);
            return id;
        }

        public static void Destroy(int id)
        {
            if (!entities.TryGetValue(id, out Entity entity))
            {
                return;
            }

            foreach (IntPtr component in entity.Components.Values)
            {
                NativeMemory.Free((void*)component);
            }
            entities.Remove(id);
            EngineInterface.DestroyObject(id);
        }

        /// <summary>
        /// The contact normal that the entity's mesh or box collider reports with its next
        /// collision event.
        /// </summary>
        public static void SetContactNormal(int id, Vector3 normal)
        {
            if (Get<MeshCollider>(id) != null) Get<MeshCollider>(id)->m_Normal = Block(normal);
            if (Get<BoxColliderComponent>(id) != null) Get<BoxColliderComponent>(id)->m_Normal = Block(normal);
        }

        public static void SetClipLength(string clip, float seconds)
        {
            ClipLengths[clip] = seconds;
        }

        /// <summary>
        /// Sets the keys and mouse state that the next frame sees; key-down and key-up edges are
        /// found by comparing with the previous frame.
        /// </summary>
        public static void SetInput(KeyCode[] keysHeld, bool mouseLeft = false, bool mouseRight = false, float mouseDeltaX = 0f, float mouseDeltaY = 0f, int scroll = 0)
        {
            keysNext.Clear();
            foreach (KeyCode key in keysHeld)
            {
                keysNext.Add((int)key);
            }
            MouseLeft = mouseLeft;
            MouseRight = mouseRight;
            mouseNextX = mouseDeltaX;
            mouseNextY = mouseDeltaY;
            scrollNext = scroll;
        }

        /// <summary>
        /// Advances one frame: input edges, the clock, body and agent motion, videos and
        /// animations. The host then runs the scripts' FixedUpdate and Update. Bodies keep their
        /// gravity for the scripts but fall by none: with no contacts, nothing would stop a fall.
        /// </summary>
        public static void Tick(float deltaTime)
        {
            KeysDown.Clear();
            KeysUp.Clear();
            foreach (int key in keysNext)
            {
                if (!KeysHeld.Contains(key)) KeysDown.Add(key);
            }
            foreach (int key in KeysHeld)
            {
                if (!keysNext.Contains(key)) KeysUp.Add(key);
            }
            KeysHeld.Clear();
            KeysHeld.UnionWith(keysNext);
            MouseDeltaX = mouseNextX;
            MouseDeltaY = mouseNextY;
            ScrolledUp = scrollNext > 0;
            ScrolledDown = scrollNext < 0;
            mouseNextX = mouseNextY = 0f;
            scrollNext = 0;
            RawDeltaTime = deltaTime;

            float dt = DeltaTime;
            foreach (int id in Live())
            {
                TransformComponent* transform = Get<TransformComponent>(id);
                VectorBlock* velocity = BodyVelocity(id);
                if (velocity != null)
                {
                    transform->m_Position.x += velocity->x * dt;
                    transform->m_Position.y += velocity->y * dt;
                    transform->m_Position.z += velocity->z * dt;
                }

                PathComponent* agent = Get<PathComponent>(id);
                if (agent != null && agent->m_HasDestination && !agent->m_Stop)
                {
                    // An agent walks the floor: it steers across it and keeps its height.
                    Vector3 position = Vec(transform->m_Position);
                    Vector3 toGoal = Vec(agent->m_Destination) - position;
                    toGoal.y = 0f;
                    float step = agent->m_Speed * dt;
                    transform->m_Position = Block(position + (toGoal.Magnitude <= step ? toGoal : toGoal.Normalized * step));
                }

                VideoComponent* video = Get<VideoComponent>(id);
                if (video != null && video->m_Playing)
                {
                    video->m_Time += deltaTime;
                    video->m_Playing = video->m_Time < video->m_Length;
                }

                AnimationComponent* animation = Get<AnimationComponent>(id);
                if (animation != null && animation->m_Playing)
                {
                    animation->m_Time += dt;
                    float length = ClipLengths.TryGetValue(Text(animation->m_Clip) ?? "", out float l) ? l : 0f;
                    if (animation->m_Time >= length)
                    {
                        animation->m_Time = animation->m_Looping && length > 0f ? animation->m_Time % length : length;
                        animation->m_Playing = animation->m_Looping;
                    }
                }
            }
        }

        /// <summary>
        /// The nearest collider along the ray within maxDistance, skipping the body ignoreBody;
        /// boxes span their transform's scale, capsules and the player stand upright.
        /// </summary>
        internal static RayCastHit Raycast(Vector3 origin, Vector3 direction, float maxDistance, int ignoreBody)
        {
            Vector3 dir = direction.Normalized;
            float best = maxDistance;
            int hit = -1;
            foreach (int id in Live())
            {
                float t = RayDistance(id, origin, dir, ignoreBody);
                if (t >= 0f && t <= best)
                {
                    best = t;
                    hit = id;
                }
            }

            if (hit < 0)
            {
                return new RayCastHit(-1, new Vector3(), new Vector3());
            }
            return new RayCastHit(hit, origin + dir * best, dir);
        }

        internal static List<int> OverlapSphere(Vector3 center, float radius)
        {
            List<int> found = new List<int>();
            foreach (int id in Live())
            {
                Vector3 position = Vec(Get<TransformComponent>(id)->m_Position);
                if (Get<BoxColliderComponent>(id) != null)
                {
                    Vector3 half = Vec(Get<TransformComponent>(id)->m_Scale) * 0.5f;
                    Vector3 closest = new Vector3(
                        Math.Clamp(center.x, position.x - half.x, position.x + half.x),
                        Math.Clamp(center.y, position.y - half.y, position.y + half.y),
                        Math.Clamp(center.z, position.z - half.z, position.z + half.z));
                    if (Vector3.Distance(closest, center) <= radius) found.Add(id);
                }
                else if (Capsule(id, out float halfLength, out float capsuleRadius, -1))
                {
                    float y = Math.Clamp(center.y, position.y - halfLength, position.y + halfLength);
                    if (Vector3.Distance(new Vector3(position.x, y, position.z), center) <= radius + capsuleRadius) found.Add(id);
                }
            }
            return found;
        }

        /// <summary>
        /// A force acts for one frame on a body of unit mass, so it adds force times the frame's
        /// time to the body's velocity.
        /// </summary>
        internal static void AddForce(VectorBlock* velocity, Vector3 force)
        {
            velocity->x += force.x * DeltaTime;
            velocity->y += force.y * DeltaTime;
            velocity->z += force.z * DeltaTime;
        }

        /// <summary>
        /// The velocity of the entity's moving body; null for no body, a static or a destroyed one.
        /// </summary>
        internal static VectorBlock* BodyVelocity(int id)
        {
            if (Get<PlayerColliderComponent>(id) != null) return &Get<PlayerColliderComponent>(id)->m_Velocity;
            if (Get<BoxColliderComponent>(id) != null && !Get<BoxColliderComponent>(id)->m_Static) return &Get<BoxColliderComponent>(id)->m_Velocity;
            if (Get<CapsuleCollider>(id) != null && !Get<CapsuleCollider>(id)->m_Static && !Get<CapsuleCollider>(id)->m_Destroyed) return &Get<CapsuleCollider>(id)->m_Velocity;
            return null;
        }

        internal static T* Get<T>(int id) where T : unmanaged
        {
            if (entities.TryGetValue(id, out Entity entity) && entity.Components.TryGetValue(typeof(T), out IntPtr component))
            {
                return (T*)component;
            }
            return null;
        }

        internal static int Intern(string text)
        {
            int id = strings.IndexOf(text);
            if (id < 0)
            {
                strings.Add(text);
                id = strings.Count - 1;
            }
            return id;
        }

        internal static string Text(int id)
        {
            return strings[id];
        }

        internal static Vector3 Vec(VectorBlock block)
        {
            return new Vector3(block.x, block.y, block.z);
        }

        internal static VectorBlock Block(Vector3 v)
        {
            return new VectorBlock { x = v.x, y = v.y, z = v.z };
        }

        private static void Add(int id, Type native)
        {
            if (entities[id].Components.ContainsKey(native))
            {
                return;
            }

            IntPtr component = (IntPtr)NativeMemory.AllocZeroed((nuint)Marshal.SizeOf(native));
            entities[id].Components[native] = component;
            if (native == typeof(TransformComponent)) ((TransformComponent*)component)->m_Scale = Block(new Vector3(1f, 1f, 1f));
            if (native == typeof(ActiveComponent)) ((ActiveComponent*)component)->m_Active = true;
            if (native == typeof(ModelComponent)) ((ModelComponent*)component)->m_CastShadows = true;
            if (native == typeof(AudioSourceComponent)) { ((AudioSourceComponent*)component)->m_Volume = 1f; ((AudioSourceComponent*)component)->m_Pitch = 1f; }
            if (native == typeof(CapsuleCollider)) { ((CapsuleCollider*)component)->m_Height = 2f; ((CapsuleCollider*)component)->m_Radius = 0.5f; }
            if (native == typeof(PlayerColliderComponent)) { ((PlayerColliderComponent*)component)->m_Height = 4f; ((PlayerColliderComponent*)component)->m_Radius = 1f; }
            Own(id, native, component);
        }

        /// <summary>
        /// Gives a new or cloned component its owner and, for a body, its own body ID.
        /// </summary>
        private static void Own(int id, Type native, IntPtr component)
        {
            Entities.entity owner = (Entities.entity)(uint)id;
            if (native == typeof(CapsuleCollider)) { ((CapsuleCollider*)component)->m_Entity = owner; ((CapsuleCollider*)component)->m_BodyID = nextBody++; }
            if (native == typeof(PlayerColliderComponent)) { ((PlayerColliderComponent*)component)->m_Entity = owner; ((PlayerColliderComponent*)component)->m_BodyID = nextBody++; }
            if (native == typeof(BoxColliderComponent)) { ((BoxColliderComponent*)component)->m_Entity = owner; ((BoxColliderComponent*)component)->m_BodyID = nextBody++; }
            if (native == typeof(MeshCollider)) ((MeshCollider*)component)->m_Entity = owner;
            if (native == typeof(RagdollComponent)) ((RagdollComponent*)component)->m_Entity = owner;
            if (native == typeof(PathComponent)) ((PathComponent*)component)->m_Entity = owner;
        }

        /// <summary>
        /// Entities that take part in the world: not prefabs, and not switched off.
        /// </summary>
        private static List<int> Live()
        {
            List<int> live = new List<int>();
            foreach (KeyValuePair<int, Entity> entity in entities)
            {
                if (!entity.Value.IsPrefab && Get<ActiveComponent>(entity.Key)->m_Active)
                {
                    live.Add(entity.Key);
                }
            }
            return live;
        }

        private static bool Capsule(int id, out float halfLength, out float radius, int ignoreBody)
        {
            CapsuleCollider* capsule = Get<CapsuleCollider>(id);
            PlayerColliderComponent* player = Get<PlayerColliderComponent>(id);
            halfLength = radius = 0f;
            if (capsule != null && !capsule->m_Destroyed && capsule->m_BodyID != (uint)ignoreBody)
            {
                halfLength = capsule->m_Height * 0.5f;
                radius = capsule->m_Radius;
                return true;
            }
            if (player != null && player->m_BodyID != (uint)ignoreBody)
            {
                halfLength = player->m_Height * 0.5f;
                radius = player->m_Radius;
                return true;
            }
            return false;
        }

        /// <summary>
        /// The distance along the ray to the entity's collider, or -1 when the ray misses it or
        /// starts inside it.
        /// </summary>
        private static float RayDistance(int id, Vector3 origin, Vector3 dir, int ignoreBody)
        {
            Vector3 position = Vec(Get<TransformComponent>(id)->m_Position);
            BoxColliderComponent* box = Get<BoxColliderComponent>(id);
            if (box != null && box->m_BodyID != (uint)ignoreBody)
            {
                Vector3 half = Vec(Get<TransformComponent>(id)->m_Scale) * 0.5f;
                float near = 0f, far = float.MaxValue;
                float[] o = { origin.x - position.x, origin.y - position.y, origin.z - position.z };
                float[] d = { dir.x, dir.y, dir.z };
                float[] h = { Math.Abs(half.x), Math.Abs(half.y), Math.Abs(half.z) };
                for (int axis = 0; axis < 3; axis++)
                {
                    if (Math.Abs(d[axis]) < 1e-8f)
                    {
                        if (Math.Abs(o[axis]) > h[axis]) return -1f;
                        continue;
                    }
                    float t1 = (-h[axis] - o[axis]) / d[axis];
                    float t2 = (h[axis] - o[axis]) / d[axis];
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                return near <= far && near > 0f ? near : -1f;
            }

            if (!Capsule(id, out float halfLength, out float radius, ignoreBody))
            {
                return -1f;
            }

            // Capsule: the upright cylinder between the two cap centres, and the two caps.
            Vector3 bottom = position - new Vector3(0f, halfLength, 0f);
            Vector3 top = position + new Vector3(0f, halfLength, 0f);
            float best = -1f;
            Vector3 axisVector = top - bottom;
            Vector3 toOrigin = origin - bottom;
            float axisLength2 = Vector3.Dot(axisVector, axisVector);
            float axisDir = Vector3.Dot(axisVector, dir);
            float axisOrigin = Vector3.Dot(axisVector, toOrigin);
            float a = axisLength2 - axisDir * axisDir;
            float b = axisLength2 * Vector3.Dot(dir, toOrigin) - axisOrigin * axisDir;
            float c = axisLength2 * Vector3.Dot(toOrigin, toOrigin) - axisOrigin * axisOrigin - radius * radius * axisLength2;
            float discriminant = b * b - a * c;
            if (a > 1e-8f && discriminant >= 0f)
            {
                float t = (-b - MathF.Sqrt(discriminant)) / a;
                float along = axisOrigin + t * axisDir;
                if (t > 0f && along > 0f && along < axisLength2) best = t;
            }
            foreach (Vector3 cap in new[] { bottom, top })
            {
                Vector3 oc = origin - cap;
                float half_b = Vector3.Dot(dir, oc);
                float h = half_b * half_b - (Vector3.Dot(oc, oc) - radius * radius);
                float t = -half_b - MathF.Sqrt(Math.Max(h, 0f));
                if (h >= 0f && t > 0f && (best < 0f || t < best)) best = t;
            }
            return best;
        }
    }
}
