/*
 * Pooled plasma shot that keeps a red tint and a red light every frame. Once ObjectPool starts its
 * timer, it brightens the light toward 20 and shrinks toward (0.05, 0.04, 0.05), then returns
 * itself to the pool when the delay has passed. A static table keyed by entity ID lets ObjectPool
 * reach it.
 */
using OffalScriptAPI;
using System.Collections.Generic;

namespace ExodusScripts
{
    public class PlasmaCharge : OffalBehaviour
    {
        private float delay = 1f;
        private float time = 0;

        private OffalTransform _transform;
        private OffalLight _light;
        private OffalModel _model;

        public static Dictionary<int, PlasmaCharge> container_Plasma = new Dictionary<int, PlasmaCharge>();
        public bool startDelay = false;

        public override void Awake()
        {
            container_Plasma[GetEntityID()] = this;
            _transform = GetComponent<OffalTransform>();
            _light = GetComponent<OffalLight>();
            _model = GetComponent<OffalModel>();
            _model.SetTint(new Vector4(4, 1, 1, 1));
            _light.Colour = new Vector3(1, 0, 0);
        }

        public override void ScriptUnload()
        {
            container_Plasma.Remove(GetEntityID());
        }

        public void StartDestroyAfterDelay(float delay)
        {
            startDelay = true;
            this.delay = delay;
            time = 0;
        }

        public override void Update()
        {
            // Reapplied every frame with alpha 0.3, which overrides the opaque tint set in Awake.
            _model.SetTint(new Vector4(4, 1, 1, 0.3f));
            _light.Colour = new Vector3(1, 0, 0);

            if (startDelay)
            {
                time += Time.deltaTime;
                // Both eases close a fraction of the remaining gap scaled by deltaTime; at 0.02 s
                // per frame, the light closes 2% and the scale 1.6% of what remains.
                _light.Intensity = Mathf.Lerp(_light.Intensity, 20, 1.0f * Time.deltaTime);
                _transform.scale = Lerp(_transform.scale, new Vector3(0.05f, 0.04f, 0.05f), 0.8f * Time.deltaTime); 

                if (time >= delay)
                {
                    ObjectPool.Instance.ReturnObject(new GameObject(GetEntityID()));
                    startDelay = false;
                }
            }
        }

        Vector3 Lerp(Vector3 start, Vector3 end, float t)
        {
            t = Mathf.Clamp(t, 0.0f, 1.0f);
            return start + (end - start) * t;
        }
    }
}
