/*
 * Recycles short-lived scene objects through static queues, one per prefab family, reached through
 * the singleton Instance. Start instantiates each pool's objects up front and parks them inactive.
 * GetObject picks a queue by a substring of the prefab name, reuses or instantiates an object,
 * places it, starts the despawn timer for its type and activates it. ReturnObject later
 * deactivates the object and queues it again by its own name, so object names must keep the prefab
 * name inside them.
 */
using OffalScriptAPI;
using System;
using System.Collections.Generic;

namespace ExodusScripts
{
    public class ObjectPool : OffalBehaviour
    {
        // Pools for various object types
        private static readonly Queue<GameObject> Doorpartspool = new Queue<GameObject>();
        private static readonly Queue<GameObject> ShotgunShellspool = new Queue<GameObject>();
        private static readonly Queue<GameObject> EnemyBulletspool = new Queue<GameObject>();
        private static readonly Queue<GameObject> SparksPool = new Queue<GameObject>();
        private static readonly Queue<GameObject> MuzzleFlashPool = new Queue<GameObject>();
        private static readonly Queue<GameObject> PlasmaPool = new Queue<GameObject>();
        private static readonly Queue<GameObject> HandCannonCasingPool = new Queue<GameObject>();

        /// <summary>
        /// Part and gib pools are keyed by prefab name ("Part 1" to "Part 7", "Gib 1" to "Gib 3",
        /// "Gib Hand", "Gib Leg") and filled in Start.
        /// </summary>
        private static readonly Dictionary<string, Queue<GameObject>> PartPools = new Dictionary<string, Queue<GameObject>>();
        private static readonly Dictionary<string, Queue<GameObject>> GibPools = new Dictionary<string, Queue<GameObject>>();

        /// <summary>
        /// Number of objects created per pool in Start; changing these later does not resize pools
        /// that are already filled.
        /// </summary>
        public int ShotgunShellspoolSize = 10;
        public int EnemyBulletspoolSize = 10;
        public int PartPoolSize = 5;
        public int GibPoolSize = 5;
        public int SparkPoolSize = 10;
        public int MuzzleFlashPoolSize = 10;
        public int PlasmaPoolSize = 10;
        public int HandCannonCasingPoolSize = 40;

        public required GameObject prefab;
        public static ObjectPool Instance { get; private set; }

        public override void Awake()
        {
            // The first instance to wake stays the singleton; a later one leaves Instance
            // unchanged.
            if (Instance != null && Instance != this)
            {
                return;
            }

            Instance = this;
        }

        public override void Start()
        {
            // Initialize fixed pools
            InitializePool("Shotgun Shell", ShotgunShellspool, ShotgunShellspoolSize);
            // DoorParts is not filled here, so its queue starts empty and GetObject instantiates
            // door parts until some are returned.
            InitializePool("EnemyBullet", EnemyBulletspool, EnemyBulletspoolSize);
            InitializePool("Sparks", SparksPool, SparkPoolSize);
            InitializePool("MuzzleFlash", MuzzleFlashPool, MuzzleFlashPoolSize);
            InitializePool("Plasma Charge", PlasmaPool, PlasmaPoolSize);
            InitializePool("Hand Cannon Casing", HandCannonCasingPool, HandCannonCasingPoolSize);

            // Initialize pools for Part 1-7
            for (int i = 1; i <= 7; i++) 
            {
                // Each key gets its own queue before InitializePool fills it, because GetPool
                // later looks these keys up.
                string partName = $"Part {i}";
                PartPools[partName] = new Queue<GameObject>();
                InitializePool(partName, PartPools[partName], PartPoolSize);
            }

            // Initialize pools for Gib 1-3
            for (int i = 1; i <= 3; i++)
            {
                string gibName = $"Gib {i}";
                GibPools[gibName] = new Queue<GameObject>();
                InitializePool(gibName, GibPools[gibName], GibPoolSize);
            }

            GibPools["Gib Hand"] = new Queue<GameObject>();
            InitializePool("Gib Hand", GibPools["Gib Hand"], GibPoolSize);
            GibPools["Gib Leg"] = new Queue<GameObject>();
            InitializePool("Gib Leg", GibPools["Gib Leg"], GibPoolSize);

            InitModels();
        }

        private void InitializePool(string prefabName, Queue<GameObject> pool, int size)
        {
            for (int i = 0; i < size; i++)
            {
                var obj = (GameObject)OffalObject.Instantiate($"{prefabName}");
                // Names append the queue's current count, so "Part 3" objects become "Part 30" to
                // "Part 34". GetPool still finds them by substring, and "Part 10" contains only
                // the "Part 1" key.
                obj.name = $"{prefabName}{pool.Count}";
                SetObjectActive(obj, false);
                pool.Enqueue(obj);
            }
        }

        public GameObject GetObject(Vector3 spawnPosition, string prefab)
        {
            // An unknown prefab name yields null, and nothing is spawned.
            var pool = GetPool(prefab);

            if (pool == null)
            {
                return null;
            }

            GameObject obj;

            if (pool.Count > 0)
            {
                obj = pool.Dequeue();
            }
            else
            {
                // An empty queue gets a fresh instance, which joins the pool once it is returned.
                obj = OffalObject.Instantiate(prefab);
            }

            obj.GetComponent<OffalTransform>().position = spawnPosition;

            // Sparks, muzzle flashes and plasma charges skip the collider step here and in
            // SetObjectActive. Other types have any leftover velocity zeroed, so a reused object
            // does not keep moving.
            if (!obj.name.Contains("Sparks") && !obj.name.Contains("MuzzleFlash") && !obj.name.Contains("Plasma Charge"))
            {
                OffalBoxCollider collider = obj.GetComponent<OffalBoxCollider>();

                if (collider != null)
                {
                    collider.velocity = new Vector3(0, 0, 0);
                }
            }

            StartDestroyTimer(obj, prefab);
            SetObjectActive(obj, true);

            return obj;
        }
        
        /// <summary>
        /// Checks the DelayDestroy registry first (3 s), then the prefab name: shells 3 s, enemy
        /// bullets 5 s, sparks 0.17 s, muzzle flashes 0.1 s, plasma 1 s, casings 3 s. Each lookup
        /// needs the object's script to have registered under its entity ID, or the indexer throws.
        /// Types that match none, such as parts and gibs without DelayDestroy, get no timer.
        /// </summary>
        private void StartDestroyTimer(GameObject obj, string prefab)
        {
            //Delay
            if (DestroyAfterDelay.container_DelayDestroy.ContainsKey(obj.GetEntityID()))
            {
                DestroyAfterDelay.container_DelayDestroy[obj.GetEntityID()].startDelay = true;
                DestroyAfterDelay.container_DelayDestroy[obj.GetEntityID()].StartDestroyAfterDelay(3);
                return;
            }

            //Shotgun Shell
            if (prefab.Contains("Shotgun Shell"))
            {
                ShotgunShells.container_ShotgunShells[obj.GetEntityID()].StartDestroyAfterDelay(3);
                return;
            }

            //Enemy Bullet
            if (prefab.Contains("EnemyBullet"))
            {
                EnemyBullet.container_EnemyBullet[obj.GetEntityID()].StartDestroyAfterDelay(5);
                return;
            }

            //Sparks
            if (prefab.Contains("Sparks"))
            {
                Sparks.container_Sparks[obj.GetEntityID()].StartDestroyAfterDelay(0.17f);
                return;
            }

            //Muzzle Flash
            if (prefab.Contains("MuzzleFlash"))
            {
                MuzzleFlash.container_MuzzleFlash[obj.GetEntityID()].StartDestroyAfterDelay(0.1f);
                return;
            }

            //Plasma
            if (prefab.Contains("Plasma Charge"))
            {
                PlasmaCharge.container_Plasma[obj.GetEntityID()].StartDestroyAfterDelay(1);
                return;
            }

            if (prefab.Contains("Hand Cannon Casing"))
            {
                HandCannonCasings.container_HandCannonCasings[obj.GetEntityID()].StartDestroyAfterDelay(3);
                return;
            }
        }

        public void ReturnObject(GameObject obj)
        {
            SetObjectActive(obj, false);
            // The pool is found from the object's name, not from a prefab argument; a name that
            // matches no pool leaves the object deactivated but not queued.
            var pool = GetPool(obj.name);
            if (pool != null)
            {
                pool.Enqueue(obj);
            }
        }

        private Queue<GameObject> GetPool(string name)
        {
            // Fixed names are tested first, then part and gib keys in the dictionaries'
            // enumeration order, and the first substring hit wins.
            if (name.Contains("DoorParts")) return Doorpartspool;
            if (name.Contains("Shotgun Shell")) return ShotgunShellspool;
            if (name.Contains("EnemyBullet")) return EnemyBulletspool;
            if (name.Contains("Sparks")) return SparksPool;
            if (name.Contains("MuzzleFlash")) return MuzzleFlashPool;
            if (name.Contains("Plasma Charge")) return PlasmaPool;
            if (name.Contains("Hand Cannon Casing")) return HandCannonCasingPool;

            foreach (var partName in PartPools.Keys)
            {
                if (name.Contains(partName))
                {
                    return PartPools[partName];
                }
            }

            foreach (var partName in GibPools.Keys)
            {
                if (name.Contains(partName))
                {
                    return GibPools[partName];
                }
            }

            return null;
        }

        private void SetObjectActive(GameObject obj, bool isActive)
        {
            var transform = obj.GetComponent<OffalTransform>();

            if (transform != null && !isActive)
            {
                // Deactivated objects are parked at z = -9999. Activation does not move them,
                // which is why GetObject sets the position before activating.
                transform.position = new Vector3(0, 0, -9999);
            }

            var activeComponent = obj.GetComponent<OffalActiveComponent>();

            if (activeComponent != null)
            {
                activeComponent.SetActive(isActive);
            }

            if (!obj.name.Contains("Sparks") && !obj.name.Contains("MuzzleFlash") && !obj.name.Contains("Plasma Charge"))
            {
                OffalBoxCollider collider = obj.GetComponent<OffalBoxCollider>();

                if (collider != null)
                {
                    if (!isActive)
                    {
                        collider.SetPosition(new Vector3(0, 0, -9999));
                        collider.velocity = new Vector3(0, 0, 0);
                    }
                    // Colliders are static while pooled and dynamic while in use.
                    collider.isStatic = !isActive;
                }
            }
        }

        public override void ScriptUnload()
        {
            // The queues are static and outlive this instance, so unloading empties them; a later
            // Start rebuilds the pools it fills.
            Doorpartspool.Clear();
            ShotgunShellspool.Clear();
            EnemyBulletspool.Clear();
            SparksPool.Clear();
            MuzzleFlashPool.Clear();
            PartPools.Clear();
            GibPools.Clear();
            PlasmaPool.Clear();
            HandCannonCasingPool.Clear();
        }
    }
}
