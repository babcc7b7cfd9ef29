/*
 * Pulses a light between intensity 4 and 1. A sine of accumulated time is mapped from [-1,1] to
 * [0,1] and used to lerp, so one full cycle takes 2π/1.5 ≈ 4.2 seconds.
 */
using OffalScriptAPI;

namespace ExodusScripts
{
    public class BombLightFlicker : OffalBehaviour
    {
        OffalLight _light;
        private float startingIntensity = 4.0f;
        private float endIntensity = 1.0f;
        private float flickerSpeed = 1.5f;
        private float time;
        public override void Awake()
        {
            _light = GetComponent<OffalLight>();
            _light.Intensity = startingIntensity;
        }
        public override void Update()
        {
            time += Time.deltaTime * flickerSpeed;

            float wave = Mathf.Sin(time);

            float t = (wave + 1) / 2;

            float newIntensity = Mathf.Lerp(startingIntensity, endIntensity, t);

            _light.Intensity = newIntensity;
        }
    }
}
