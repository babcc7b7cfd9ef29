/*
 * Pooled flash that pops in and out. Once ObjectPool starts it, the scale grows from 0.2 to 1.0
 * over the first 0.05 s, shrinks back to 0.2 by the end of its lifetime, and the object then
 * returns to the pool. A static table keyed by entity ID lets ObjectPool find the instance.
 */
using System.Collections.Generic;
using OffalScriptAPI;

namespace ExodusScripts
{
    public class MuzzleFlash : OffalBehaviour
    {
        private float delay = 0.15f;
        private float maxScale = 1.0f;
        private float minScale = 0.2f;

        private OffalTransform _transform;

        public static Dictionary<int, MuzzleFlash> container_MuzzleFlash = new Dictionary<int, MuzzleFlash>();

        private float time = 0;
        private float lifetime = 0;
        public bool startDelay = false;

        public override void Awake()
        {
            container_MuzzleFlash[GetEntityID()] = this;
            _transform = GetComponent<OffalTransform>();
           _transform.scale = new Vector3(minScale, minScale, minScale);
        }

        public override void ScriptUnload()
        {
            container_MuzzleFlash.Remove(GetEntityID());
        }

        public void StartDestroyAfterDelay(float delay)
        {
            startDelay = true;
            this.delay = delay;
            // lifetime keeps the full length for the shrink ratio while delay counts down.
            lifetime = delay;
            time = 0;
        }

        /*Timer after delay*/
        public override void Update()
        {
            if (startDelay)
            {
                if (delay > 0)
                {
                    delay -= Time.deltaTime;

                    if (time < 0.05f)
                    {
                        // With a 0.1 s lifetime, time 0.025 gives t = 0.5 and scale 0.6 on the way
                        // up; time 0.075 gives (0.025 / 0.05) = 0.5 and scale 0.6 on the way down.
                        float scale = Mathf.Lerp(minScale, maxScale, time / 0.05f);
                        _transform.scale = new Vector3(scale, scale, scale);
                    }
                    else
                    {
                        // Shrinks back from 0.05 s to the end of its lifetime.
                        float scale = Mathf.Lerp(maxScale, minScale, (time - 0.05f) / (lifetime - 0.05f));
                        _transform.scale = new Vector3(scale, scale, scale);
                    }

                    time += Time.deltaTime;
                }
                else
                {
                    ObjectPool.Instance.ReturnObject(new GameObject(GetEntityID()));
                    startDelay = false;
                }
            }
        }
    }
}
