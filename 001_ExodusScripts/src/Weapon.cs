/*
 * Drives the first-person weapon model: recoil rotation, crosshair bloom, movement bobbing and
 * swap animations. Recoil pushes targetRotation; HandleRecoil decays it and applies only the
 * change since the last frame, tracked in currentRotation. ChangeWeapon only arms a swap state.
 * ApplyWeaponSwap runs first every frame, lowers the model, changes the model and stats at the
 * bottom, then raises it to the new defaultPosition. While the player is both retrying and flagged
 * for suicide, Update moves the gun away, fades in the UI background and calls ShootYourself once,
 * skipping bobbing, recoil and crosshair.
 */
namespace ExodusScripts;

using OffalScriptAPI;
using Container = System.Collections.Generic.Dictionary<int, Weapon>;

public class Weapon : OffalBehaviour
{
    /// <summary>
    /// Awake replaces this with the object GetPlayer returns and caches that object's transform and
    /// collider.
    /// </summary>
    public required GameObject PLAYER = new GameObject(0);
    public OffalTransform _transform;
    OffalTransform playerTransform;
    OffalPlayerCollider playerCollider;

    /// <summary>
    /// Keyed by entity ID. Awake adds or overwrites the entry and ScriptUnload removes it.
    /// </summary>
    public static Container container_Weapon = new Container();

    

    /// <summary>
    /// Rotate is incremental, so this records the total rotation already applied and lets each
    /// frame apply only the remaining difference.
    /// </summary>
    Vector3 currentRotation;
    Vector3 targetRotation;
    public float recoilX, recoilY, recoilZ;
    /// <summary>
    /// Per-second rates, multiplied by deltaTime and clamped to 1 by CustomLerp. snappiness sets
    /// how fast the model follows the target, and returnSpeed sets how fast the target falls back
    /// to zero.
    /// </summary>
    public float snappiness, returnSpeed;

    float switchSpeed = 5f;

    // Weapon swapping transitions
    Vector3 targetSwapPosition;
    public enum SwapState { Lowering, Swapping, Raising, None}
    public SwapState swapState = SwapState.None;
    /// <summary>
    /// Held until lowering finishes; SwapWeaponModel then reads it.
    /// </summary>
    int pendingWeapon = -1;
    public bool isSwitching;
    float switchProgress;


    /// <summary>
    /// The rest position for bobbing and raising. It is captured in Awake and replaced by each
    /// swapped-in weapon.
    /// </summary>
    Vector3 defaultPosition;
    

    // Bobbing
    Vector3 currentBobbingOffset = new Vector3(0, 0, 0);
    static readonly Vector3 ZeroVector = new Vector3(0, 0, 0);
    float bobbingTimer = 0f;
    float bobbingSpeed = 0.1f;
    float bobbingAmount = 0.2f;

    // Crosshair
    OffalUI crosshair;
    float crosshairWidth = 10;
    float crosshairHeight = 10;
    float originalCrosshairWidth;
    float originalCrosshairHeight;

    float targetCrosshairWidth = 10;
    float targetCrosshairHeight = 10;
    float crosshairLerpSpeed = 10;



    public override void ScriptUnload()
    {
        container_Weapon.Remove(GetEntityID());
    }

    public override void Awake()
    {
        container_Weapon[GetEntityID()] = this;

        _transform = GetComponent<OffalTransform>();

        recoilX = 20; recoilY = 5; recoilZ = 5;
        snappiness = 15f; returnSpeed = 15f;

        if (PLAYER != null)
        {
            PLAYER = (PLAYER.GetPlayer());
            playerTransform = PLAYER.GetComponent<OffalTransform>();
            playerCollider = PLAYER.GetComponent<OffalPlayerCollider>();
        }

        // Set default position
        defaultPosition = _transform.position;

    }

    public override void Start()
    {

        // The crosshair's size at Start becomes the baseline and the lower clamp bound; double
        // that size is the upper bound.
        crosshair = GameObject.Find("Crosshair").GetComponent<OffalUI>();

        originalCrosshairHeight = crosshair.Height;
        originalCrosshairWidth = crosshair.Width;
        crosshairWidth = originalCrosshairWidth;
        crosshairHeight = originalCrosshairHeight;


    }

    public void Recoil( )
    {
        // With recoilX 20, x rises by 20 while y and z get random kicks within ±5. Repeated shots
        // stack until HandleRecoil decays them.
        targetRotation += new Vector3(recoilX, OffalRandom.Range(-recoilY, recoilY), OffalRandom.Range(-recoilZ, recoilZ));

        // The target is derived from the original size, so bloom does not accumulate across shots.
        // With a width of 10: recoilX 70 gives 17, and 200 gives 30, which is clamped to 20.
        targetCrosshairWidth = originalCrosshairWidth + (recoilX * 0.1f);
        targetCrosshairHeight = originalCrosshairHeight + (recoilX * 0.1f);

        // Constrain crosshair between original and double on body
        targetCrosshairHeight = Mathf.Clamp(targetCrosshairHeight, originalCrosshairHeight, originalCrosshairHeight * 2);
        targetCrosshairWidth = Mathf.Clamp(targetCrosshairWidth, originalCrosshairWidth, originalCrosshairWidth * 2);

    }


    private void UpdateCrosshair()
    {
        if (crosshair == null)
            return;

        // The shown size chases the target at rate 10, while the target itself relaxes back to the
        // original at rate 5.
        crosshairWidth = Mathf.Lerp(crosshairWidth, targetCrosshairWidth, Time.deltaTime * crosshairLerpSpeed);
        crosshairHeight = Mathf.Lerp(crosshairHeight, targetCrosshairHeight, Time.deltaTime * crosshairLerpSpeed);
        crosshair.Width = crosshairWidth;
        crosshair.Height = crosshairHeight;

        targetCrosshairWidth = Mathf.Lerp(targetCrosshairWidth, originalCrosshairWidth, Time.deltaTime * 5);
        targetCrosshairHeight = Mathf.Lerp(targetCrosshairHeight, originalCrosshairHeight, Time.deltaTime * 5);

    }

    public void ChangeWeapon(int weaponNo)
    {
        // Calling this during a swap restarts lowering with the new weapon number.
        isSwitching = true;
        switchProgress = 0f;
        
        // Decide where to move model
        targetSwapPosition = defaultPosition + new Vector3(0, -5, 0);

        swapState = SwapState.Lowering;
        pendingWeapon = weaponNo;
    }

    float retryTime;
    bool haveShot;
    public override void Update()
    {
        ApplyWeaponSwap();

        // Retry sequence. retryTime keeps growing, so every lerp factor reaches 1 by five seconds
        // and the gun arrives exactly.
        if(PLAYER.GetComponent<PlayerScript>().isRetrying && PLAYER.GetComponent<PlayerScript>().suicide)
        {
            if (isSwitching)
                return;
            retryTime += Time.deltaTime;

            // Move offscreen
            _transform.position = CustomLerp(_transform.position, new Vector3(503.8f, -1780, 5), retryTime/5);
            targetRotation = CustomLerp(targetRotation, new Vector3(130f, 0, 0), retryTime / 5);

            Vector3 slerp = CustomLerp(ZeroVector,  targetRotation - currentRotation, retryTime / 5);
            _transform.Rotate(slerp);
            currentRotation += slerp;


            var activeUI = UIManager.container_UIManager.FirstOrDefault().Key;
            UIManager.container_UIManager[activeUI].bgTransparent.GetComponent<OffalActiveComponent>().SetActive(true);
            // The alpha climbs over 3.5 s, for example about 50 at 1.75 s.
            UIManager.container_UIManager[activeUI].bgTransparent.GetComponent<OffalUI>().Alpha = Mathf.Lerp(0, 100, retryTime /3.5f);


            // The haveShot latch makes ShootYourself run only once.
            if(retryTime >= 3.25f && haveShot == false)
            {
                haveShot = true;
                PLAYER.GetComponent<PlayerScript>().ShootYourself();

                return;
            }

            return;
        }

        HandleBobbing();
        HandleRecoil();

        UpdateCrosshair();
    }

    void ApplyWeaponSwap()
    {
        if (!isSwitching)
            return;

        // With switchSpeed 5, each phase takes about 0.2 s. Each frame lerps from the current
        // position with a growing factor, so the motion eases and lands exactly at progress 1.
        switchProgress += Time.deltaTime * switchSpeed;
        switchProgress = Mathf.Clamp(switchProgress, 0, 1);

        switch (swapState)
        {
            case SwapState.Lowering:
                _transform.position = CustomLerp(_transform.position, targetSwapPosition, switchProgress);
            if (switchProgress >= 1f)
            {
                // The model is changed at the lowered position, then raising heads to the new
                // weapon's defaultPosition.
                SwapWeaponModel(pendingWeapon);
                swapState = SwapState.Raising;
                switchProgress = 0f;
            }
            break;
            case SwapState.Raising:
            _transform.position = CustomLerp(_transform.position, defaultPosition, switchProgress);
            if (switchProgress >= 1f)
            {
                isSwitching = false;
                swapState = SwapState.None;
            }

                break;
        }

    }

    /// <summary>
    /// Weapon numbers 0 to 2 set the model, rest position and recoil stats. Any other number
    /// changes nothing here except targetSwapPosition.
    /// </summary>
    void SwapWeaponModel(int weaponNo)
    {
        switch (weaponNo)
        {
            case 0:
                GetComponent<OffalModel>().SetModel("Shotgun Binary.fbx");

                defaultPosition = new Vector3(505.129f, -1777.038f, 6.412f);

                recoilX = 70; recoilY = 5; recoilZ = 5;

                snappiness = 10f; returnSpeed = 10f;
                break;

            case 1:
                GetComponent<OffalModel>().SetModel("Hand Cannon Binary.fbx");

                defaultPosition = new Vector3(505.129f, -1777.038f, 8.412f);
                
                recoilX = 200f; recoilY = 10; recoilZ = 5;
                snappiness = 10f; returnSpeed = 10f;
                break;
            
            case 2:
                GetComponent<OffalModel>().SetModel("Assault Rifle.fbx");

                defaultPosition = new Vector3(505.129f, -1777.038f, 5.412f);
                
                recoilX = 20f; recoilY = 5; recoilZ = 5;
                snappiness = 10f; returnSpeed = 10f;
                break;

        }

        targetSwapPosition = defaultPosition;
    }


    /// <summary>
    /// Needs the player collider. While B is held the method returns early and leaves the position
    /// untouched.
    /// </summary>
    void HandleBobbing()
    {
        if (playerCollider == null)
            return;

        // Dash Ready
        if (Input.GetKey(KeyCode.KEY_B))
            return;

        bool onGround = PLAYER.GetComponent<PlayerScript>().grounded;
        bool wallRunning = PLAYER.GetComponent<PlayerScript>().isWallRunning;

        Vector3 targetBob = defaultPosition;

        if (onGround || wallRunning)
        {
            // Only horizontal speed counts, and bobbing starts above 5.
            Vector3 horizontalVelocity = new Vector3(playerCollider.velocity.x, 0, playerCollider.velocity.z);
            float speed = horizontalVelocity.Magnitude;

            if (speed > 5)
            {
                // The timer advances faster with speed: at speed 10 it gains 1 radian per second.
                // Because y uses twice the frequency of x, the model traces a figure-eight about
                // 0.2 wide and 0.1 high.
                bobbingTimer += Time.deltaTime * bobbingSpeed * speed;

                currentBobbingOffset = new Vector3( Mathf.Sin(bobbingTimer) * bobbingAmount, Mathf.Cos(bobbingTimer * 2) * bobbingAmount * 0.5f, 0);

            }
            else
            {
                // Below the threshold, the offset fades toward zero rather than snapping.
                currentBobbingOffset = CustomLerp(currentBobbingOffset, ZeroVector, Time.deltaTime * 5f);
            }

            targetBob += currentBobbingOffset;
        }
        else
        {
            // Raise it a bit if in air

            float yOffset = 0.45f;
            // In the air the bob offset is kept but not added, and the model sits 0.45 above rest.
            targetBob += new Vector3(0f, yOffset, 0f);

        }


        // The model moves a tenth of the way per 0.01 s of frame time, so it follows the target
        // smoothly.
        _transform.position = CustomLerp(_transform.position, targetBob, Time.deltaTime * 10f);


    }

    void HandleRecoil()
    {
        // With returnSpeed 10 at 0.016 s per frame, the target loses 16% per frame.
        targetRotation = CustomLerp( targetRotation, ZeroVector, returnSpeed * Time.deltaTime);

        // The model applies a snappiness-scaled fraction of the remaining gap. For example, a gap
        // of 20 with snappiness 10 at 0.016 s rotates 3.2 this frame.
        Vector3 slerp = CustomLerp(ZeroVector, targetRotation - currentRotation, snappiness * Time.deltaTime);
        _transform.Rotate(slerp);
        currentRotation += slerp;
    }

    Vector3 CustomLerp(Vector3 start, Vector3 end, float t)
    {
        // Clamping keeps large factors such as 1.5 from overshooting. For example, a start of 0,
        // an end of 10 and t of 0.25 give 2.5.
        t = Mathf.Clamp(t, 0f, 1f);
        return new Vector3(start.x + (end.x - start.x) * t, start.y + (end.y - start.y) * t, start.z + (end.z - start.z) * t);
    }

    Quaternion CustomSlerp(Quaternion start, Quaternion end, float t)
    {
        t = Mathf.Clamp(t, 0f, 1f);

        float dot = start.x * end.x + start.y * end.y + start.z * end.z + start.w * end.w;

        if (dot < 0f)
        {
            end = new Quaternion(-end.x, -end.y, -end.z, -end.w);
            dot = -dot;
        }

        if (dot > 0.9995f)
        {
            return new Quaternion(start.x + (end.x - start.x) * t,
                                start.y + (end.y - start.y) * t,
                                start.z + (end.z - start.z) * t,
                                start.w + (end.w - start.w) * t).Normalized();
        }

        float theta = MathF.Acos(dot);
        float thetaT = theta * t;
        float sinThetaT = MathF.Sin(thetaT);
        float sinTheta = MathF.Sin(theta);

        float scaleStart = MathF.Cos(thetaT) - dot * sinThetaT / sinTheta;
        float scaleEnd = sinThetaT / sinTheta;

        return new Quaternion(
            scaleStart * start.x + scaleEnd * end.x,
            scaleStart * start.y + scaleEnd * end.y,
            scaleStart * start.z + scaleEnd * end.z,
            scaleStart * start.w + scaleEnd * end.w
        );
    }
}
