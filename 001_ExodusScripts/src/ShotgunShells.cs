/*
 * Runs a pooled shotgun shell. It registers itself by entity ID and plays a drop sound when it
 * hits anything not named "Player". Once StartDestroyAfterDelay is called, it waits, sinks, and
 * then hands itself back to ObjectPool. Awake needs a transform, box collider and audio source on
 * this entity and a camera on the player.
 */
using OffalScriptAPI;
using System.Collections.Generic;

namespace ExodusScripts;
public class ShotgunShells : OffalBehaviour
{
    public static Dictionary<int, ShotgunShells> container_ShotgunShells = new Dictionary<int, ShotgunShells>();
    private OffalTransform _transform;
    private OffalBoxCollider _rbc;
    /// <summary>
    /// Multiplied by deltaTime, this moves the shell down one unit per second.
    /// </summary>
    Vector3 Down = new Vector3(0f, -1f, 0f);

    float delay;
    float time;
    float sinkTime;
    private OffalAudioSource _audioSource;

    public bool startDelay = false;

    public required GameObject PLAYER = new GameObject(0);
    private OffalCamera _camera;


    public override void ScriptUnload()
	{
		container_ShotgunShells.Remove(GetEntityID());
	}

    public override void Awake()
    {
        _transform = GetComponent<OffalTransform>();
        _rbc = GetComponent<OffalBoxCollider>();
        _audioSource = GetComponent<OffalAudioSource>();
        container_ShotgunShells[GetEntityID()] = this;
        PLAYER = PLAYER.GetPlayer();
        _camera = PLAYER.GetComponent<OffalCamera>();
        _audioSource.clip = "3D SFX/Shotgun Shell Drop";
    }

    public override void Update()
    {
        if (startDelay)
        {
            if (delay > 0)
            {
                delay -= Time.deltaTime;
            }
            else
            {
                // Sinks for as long as it waited, then returns to the pool.
                if (time < sinkTime)
                {
                    _transform.position = _transform.position + Down * Time.deltaTime;
                    time += Time.deltaTime;
                }
                else
                {   
                    // Clearing startDelay on the next line stops later frames from returning the
                    // same object to the pool again.
                    ObjectPool.Instance.ReturnObject(new GameObject(GetEntityID()));
                    startDelay = false;
                }
            }
        }
        
    }
    /// <summary>
    /// The sink lasts as long as the wait, so a delay of 3 holds the shell still for 3 s and then
    /// lowers it about 3 units over the next 3 s. Resetting time lets a shell reused from the pool
    /// sink for its full duration again.
    /// </summary>
    public void StartDestroyAfterDelay(float delay)
    {
        this.delay = delay;
        sinkTime = delay;
        startDelay = true;
        time = 0f;
    }

    public override void OnCollide(int otherEntity)
    {
        if (otherEntity == 0) return;//don't want to allow non-valid objects into method

        GameObject entitygameObject = new GameObject(otherEntity);
        // The check compares names, so only an entity named exactly "Player" is silent.
        if (entitygameObject.name != "Player")
        {
            _audioSource.Play();
        }
    }
}
