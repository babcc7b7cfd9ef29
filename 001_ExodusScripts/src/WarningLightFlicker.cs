/*
 * Makes the attached light pulse smoothly between intensity 100 and 10, following a sine wave at
 * five radians per second.
 */
namespace ExodusScripts;

using OffalScriptAPI;

public class WarningLightFlicker : OffalBehaviour
{
    private OffalLight _light;
    float startingIntensity = 100;
    float endIntensity = 10;
    float flickerSpeed = 5;
    public override void Awake()
    {
        _light = GetComponent<OffalLight>();
        _light.Intensity = startingIntensity;

    }

    float time = 0;
    // Update is called once per frame
    public override void Update()
    {

        time += Time.deltaTime * flickerSpeed;
        float timeScale = Mathf.Sin(time);

        // The sine value in [-1,1] is mapped to [0,1]. At time 0 this gives 0.5, which is
        // intensity 55.
        float lerp = Mathf.Lerp(startingIntensity, endIntensity, (timeScale + 1) / 2);

        _light.Intensity = lerp;


    }
}
