/*
 * Loads the script assembly into a collectible load context, finds the concrete OffalBehaviour
 * subclasses in it, and keeps per-entity lists of their instances in static state. Init must run
 * first, since every member uses the dictionary and the context it creates. AwakeScript,
 * UpdateScript and FixedUpdateScript walk every entity's list, while the collision, trigger and
 * mouse handlers reach only the list of the entity ID they are given. Reload drops all instances
 * and the context, then runs Init again.
 */
using OffalLib;
using OffalScriptAPI.aw;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Loader;

namespace OffalScriptAPI
{
    public class EngineInterface
    {
        /// <summary>
        /// Collectible, so Reload can unload the script assembly before loading it afresh.
        /// </summary>
        private static AssemblyLoadContext loadContext;
        /// <summary>
        /// Each list keeps its behaviours in the order they were added, and every dispatcher calls
        /// them in that order.
        /// </summary>
        private static Dictionary<int, List<OffalBehaviour>> ScriptVault; //Map entity ID to a vector of scripts
        /// <summary>
        /// A deferred query, so the assemblies' types are scanned again each time it is enumerated.
        /// </summary>
        private static IEnumerable<Type> scriptTypeList;

        public static void Init()
        {
            loadContext = new AssemblyLoadContext(null, true);

            // The path is relative to the working directory, and the stream is disposed once
            // LoadFromStream has read the image into memory.
            using (var fs = System.IO.File.Open("./ExodusScripts.dll", System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read))
            {
                loadContext.LoadFromStream(fs);
            }

            ScriptVault = new Dictionary<int, List<OffalBehaviour>>();
            UpdateScriptTypeList();
        }

        public static void Reload()
        {
            // The instances and the type query both refer to types in the old context, so they
            // must be released before the collection below can let that context go.
            ScriptVault.Clear();
            scriptTypeList = null;

            // Unload only begins the unload; the memory is freed once the collector finds no
            // references left.
            loadContext.Unload();
            loadContext = null;

            // ScriptUnload is not called on the dropped instances here; UnloadScript is the path
            // that calls it.
            GC.Collect();
            GC.WaitForPendingFinalizers();

            Init();
        }

        /// <summary>
        /// Calls ScriptUnload on each instance and empties the dictionary, but keeps the load
        /// context and the type list.
        /// </summary>
        public static void UnloadScript()
        {
            foreach (KeyValuePair<int, List<OffalBehaviour>> ScriptList in ScriptVault)
            {
                foreach (OffalBehaviour? script in ScriptList.Value)
                {
                    script.ScriptUnload();
                    script.hasStarted = false;
                }
                ScriptList.Value.Clear();
            }

            ScriptVault.Clear();

            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        /// <summary>
        /// Ignores hasStarted, so calling it twice awakens each instance twice.
        /// </summary>
        public static void AwakeScript()
        {
            foreach (KeyValuePair<int, List<OffalBehaviour>> Script in ScriptVault)
            {
                foreach (OffalBehaviour? behaviour in Script.Value)
                {
                    behaviour.Awake();
                }
            }
        }

        public static void UpdateScript()
        {
            // We need to call different behaviours the same time. Whether is behaviour 1 method A or behaviour 2 method C.
            // Call the all methods from a same tick to take advantage of CPU caching.
            List<List<OffalBehaviour>> scriptsToProcess = new List<List<OffalBehaviour>>();
            // Only the dictionary is copied. An entity removed by DestroyObject mid-tick still has
            // its list run, while each list is enumerated live and throws if it changes during the
            // loop.
            foreach (KeyValuePair<int, List<OffalBehaviour>> Script in ScriptVault)
            {
                scriptsToProcess.Add(Script.Value);
            }

            foreach (List<OffalBehaviour>? behaviourList in scriptsToProcess)
            {
                foreach (OffalBehaviour? behaviour in behaviourList)
                {
                    // Start runs once, just before the first Update. Because hasStarted is set
                    // only after Start returns, a Start that throws is tried again on the next
                    // tick.
                    if (!behaviour.hasStarted)
                    {
                        behaviour.Start();
                        behaviour.hasStarted = true;
                    }

                    behaviour.Update();
                }
            }
        }

        /// <summary>
        /// hasStarted is not checked, so FixedUpdate can reach an instance whose Start has not yet
        /// run.
        /// </summary>
        public static void FixedUpdateScript()
        {
            // We need to call different behaviours the same time. Whether is behaviour 1 method A or behaviour 2 method C.
            // Call the all methods from a same tick to take advantage of CPU caching.
            List<List<OffalBehaviour>> scriptsToProcess = new List<List<OffalBehaviour>>();
            foreach (KeyValuePair<int, List<OffalBehaviour>> Script in ScriptVault)
            {
                scriptsToProcess.Add(Script.Value);
            }

            foreach (List<OffalBehaviour>? behaviourList in scriptsToProcess)
            {
                foreach (OffalBehaviour? behaviour in behaviourList)
                {
                    behaviour.FixedUpdate();
                }
            }
        }

        public static void OnCollideScript(int entityID, int otherEntityID)
        {
            // Unknown entity IDs are ignored, and every per-entity handler below follows the same
            // pattern.
            if (ScriptVault.ContainsKey(entityID))
            {
                foreach (OffalBehaviour? behaviour in ScriptVault[entityID])
                {
                    behaviour.OnCollide(otherEntityID);
                }
            }
        }

        public static void OnCollideStayScript(int entityID, int otherEntityID)
        {
            if (ScriptVault.ContainsKey(entityID))
            {
                foreach (OffalBehaviour? behaviour in ScriptVault[entityID])
                {
                    behaviour.OnCollideStay(otherEntityID);
                }
            }
        }

        public static void OnCollideExitScript(int entityID, int otherEntityID)
        {
            if (ScriptVault.ContainsKey(entityID))
            {
                foreach (OffalBehaviour? behaviour in ScriptVault[entityID])
                {
                    behaviour.OnCollideExit(otherEntityID);
                }
            }
        }

        public static void OnTriggerEnterScript(int entityID, int otherEntityID)
        {
            if (ScriptVault.ContainsKey(entityID))
            {
                foreach (OffalBehaviour? behaviour in ScriptVault[entityID])
                {
                    behaviour.OnTriggerEnter(otherEntityID);
                }
            }
        }

        public static void OnTriggerExitScript(int entityID, int otherEntityID)
        {
            if (ScriptVault.ContainsKey(entityID))
            {
                foreach (OffalBehaviour? behaviour in ScriptVault[entityID])
                {
                    behaviour.OnTriggerExit(otherEntityID);
                }
            }
        }

        public static void OnMouseHoverScript(int entityID)
        {
            if (ScriptVault.ContainsKey(entityID))
            {
                foreach (OffalBehaviour? behaviour in ScriptVault[entityID])
                {
                    behaviour.OnMouseHover();
                }
            }
        }

        public static void OnMouseHoldScript(int entityID)
        {
            if (ScriptVault.ContainsKey(entityID))
            {
                foreach (OffalBehaviour? behaviour in ScriptVault[entityID])
                {
                    behaviour.OnMouseHold();
                }
            }
        }

        public static void OnMouseClickScript(int entityID)
        {
            if (ScriptVault.ContainsKey(entityID))
            {
                foreach (OffalBehaviour? behaviour in ScriptVault[entityID])
                {
                    behaviour.OnMouseClick();
                }
            }
        }

        public static void OnMouseHoverExitScript(int entityID)
        {
            if (ScriptVault.ContainsKey(entityID))
            {
                foreach (OffalBehaviour? behaviour in ScriptVault[entityID])
                {
                    behaviour.OnMouseHoverExit();
                }
            }
        }

        public static void AwakeSpecificScript(int entityID)
        {
            if (ScriptVault.ContainsKey(entityID))
            {
                foreach (OffalBehaviour? behaviour in ScriptVault[entityID])
                {
                    behaviour.Awake();
                }
            }
        }

        public static void DestroyObject(int entityID)
        {
            // Drops the list without calling ScriptUnload, and a missing ID is ignored.
            ScriptVault.Remove(entityID);
        }

        private static void UpdateScriptTypeList()
        {
            // Only the assemblies that Init loaded: an older script assembly still alive after
            // Reload must not be matched first.
            var assemblies = loadContext.Assemblies;

            // GetTypes throws ReflectionTypeLoadException if any type in an assembly fails to
            // load.
            IEnumerable<Pair> pairs = assemblies.SelectMany(assembly => assembly.GetTypes(), (assembly, type) => new Pair { assembly = assembly, type = type });
            // Keeps concrete types only; interfaces count as abstract and drop out.
            scriptTypeList = pairs.Where(pair => typeof(OffalBehaviour).IsAssignableFrom(pair.type) && !pair.type.IsAbstract)
                                  .Select(pair => pair.type);
        }

        private static bool AddScriptViaName(int entityID, string scriptName)
        {
            scriptName = scriptName.Trim();

            // Check if the script exist
            Type scriptType = null;
            // The first match by full or short name wins. With Game.Enemy and Ui.Enemy both
            // loaded, "Enemy" takes whichever comes first, while "Ui.Enemy" picks exactly one.
            foreach (Type type in scriptTypeList)
            {
                if (type.FullName == scriptName || type.Name == scriptName)
                {
                    scriptType = type;
                    break;
                }
            }

            // A name that matches nothing returns before any list is created.
            if (scriptType == null)
            {

                return false;
            }

            //Create new vector
            if (!ScriptVault.ContainsKey(entityID))
            {
                List<OffalBehaviour> newList = new List<OffalBehaviour>();
                ScriptVault.Add(entityID, newList);
            }

            //Add script to entity ID
            OffalBehaviour newBehaviour = (OffalBehaviour)Activator.CreateInstance(scriptType);
            // CreateInstance needs a parameterless constructor, and entityID is set only after
            // that constructor returns. A constructor that throws leaves the entity with an empty
            // list.
            newBehaviour.entityID = entityID;

            ScriptVault[entityID].Add(newBehaviour);

            return true;
        }


        /// <summary>
        /// Matches the exact runtime type, so a subclass instance does not match its base type.
        /// Returns null when the entity or the type is absent.
        /// </summary>
        internal static OffalBehaviour GetScriptInstance(int entityID, Type scriptType)
        {
            if (!ScriptVault.ContainsKey(entityID))
            {
                return null;
            }

            foreach (OffalObject script in ScriptVault[entityID])
            {
                if (script.GetType() == scriptType)
                {
                    return (OffalBehaviour)script;
                }
            }
            return null;
        }
    }
}
