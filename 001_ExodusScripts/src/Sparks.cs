/*
 * Animates a pooled spark: Awake gives it a random rotation and starts it at minScale, which is
 * never assigned and so is 0. After StartDestroyAfterDelay, it grows quickly toward maxScale,
 * shrinks over its lifetime and then returns itself to ObjectPool.
 */
using OffalScriptAPI;
using System.Collections.Generic;

namespace ExodusScripts;
public class Sparks : OffalBehaviour
{
    public static Dictionary<int, Sparks> container_Sparks = new Dictionary<int, Sparks>();
    private OffalTransform _transform;

    /// <summary>
    /// This starting value is replaced by whatever StartDestroyAfterDelay passes in.
    /// </summary>
    float delay = 0.17f;
    float time;
    float lifetime;
    float maxScale = 0.01f;

    float minScale;

    public bool startDelay = false;

    public override void Awake()
    {
        container_Sparks[GetEntityID()] = this;

        _transform = GetComponent<OffalTransform>();
        _transform.scale = new Vector3(minScale,minScale,minScale);
        _transform.Rotate(new Vector3((float)OffalRandom.Range(0,180),(float)OffalRandom.Range(0,180),(float)OffalRandom.Range(0,180)));
    }

    public override void ScriptUnload()
	{
		container_Sparks.Remove(GetEntityID());
	}

    public void StartDestroyAfterDelay(float delay)
    {
        startDelay = true;
        this.delay = delay;
        // lifetime keeps the full duration because delay counts down; the shrink fraction divides
        // by it.
        lifetime = delay;
        time = 0f;
    }

    public override void Update()
    {
        if (startDelay)
        {
            if (delay > 0)
            {
                delay -= Time.deltaTime;

                if (time < 0.02f)
                {
                    // Growth is scaled over 0.05 s, so at time 0.01 the fraction is 0.2 and the
                    // scale is 0.002.
                    float currentScale = Mathf.Lerp(minScale, maxScale, time / 0.05f);
                    _transform.scale = new Vector3(currentScale, currentScale, currentScale);
                }
                else 
                {
                    // Shrinks from 0.05 s to the end of its lifetime.
                    float currentScale = Mathf.Lerp(maxScale, minScale, (time - 0.05f) / (lifetime - 0.05f));
                    _transform.scale = new Vector3(currentScale, currentScale, currentScale);
                }
                
                time += Time.deltaTime;
            }
            else
            {   
                // Clearing startDelay afterwards stops the return from being repeated on later
                // frames.
                ObjectPool.Instance.ReturnObject(new GameObject(GetEntityID()));
                startDelay = false;
            }
        }
    }
}
