/*
 * Flight and ground controller for the player aircraft, run as a state machine over PlaneState.
 * Update reads the two TouchInput controllers and the keyboard axes. It runs CtrlDeal while Flying
 * or LandingCtrl while Grounded, and sets rigidbody velocity from flySpeed plus the vertical
 * fallSpeed. FixedUpdate then applies bank rotation and pitch and yaw torque from dirVector and
 * altControl. A hit box or the water switches the state to Crashed, a DestroyTime countdown then
 * explodes the plane into Destroyed, and Reset restores the pose and state captured in Awake.
 */
using UnityEngine;
using DG.Tweening;
using AdmobAdLib;

/// <summary>
/// Flying and Grounded switch back and forth in Update. Crashed counts down to Destroyed.
/// </summary>
public enum PlaneState
{
    Flying,
    Grounded,
    Destroyed,
    Crashed
}

public class plane : MonoBehaviour
{
    public bool inverseControls = false;
    public Vector2 dirVector = Vector2.zero;
      
    /// <summary>
    /// Seconds from Crashed to explosion. Landing sets it to 2, and Reset and the explosion set it
    /// back to 1.
    /// </summary>
    public float DestroyTime = 1;

    /// <summary>
    /// Rigidbody speed needed, with climb input held, for Grounded to switch to Flying.
    /// </summary>
    public float LiftOffSpeed = 70;

    public float flyYangleSpeed = 50;
    public float flyXangleSpeed = 90;
    public float flyZangleSpeed = 50;
    public float flySpeedMax = 60;
    public float flySpeedMin = 30;
    public float flyASpeed = 10;
    public float flySpeedAccelerated = 10;
    public float landSpeedMax = 80;

    /// <summary>
    /// Forward speed while Flying. CtrlDeal keeps it between flySpeedMin and flySpeedMax.
    /// </summary>
    public float flySpeed = 60;
    public float landingSpeed = 100;
    /// <summary>
    /// Rate per second at which fallSpeed changes, both under input and when easing back to zero.
    /// </summary>
    public float fallAccelerated = 10;
    /// <summary>
    /// Limits for fallSpeed: it climbs up to upSpeedMax and descends down to downSpeedMax.
    /// </summary>
    public float upSpeedMax = 10;
    public float downSpeedMax = -30;

    /// <summary>
    /// Degrees per second that the front wheels steer. nowMaxAngle is the steering lock.
    /// </summary>
    public float landAngleSpeed = 1;
    public float maxAngle = 30;
    public float nowMaxAngle = 10;

    /// <summary>
    /// Front-wheel motor torque: fmoto drives forward and bmoto reverses.
    /// </summary>
    public float fmoto = 15;
    public float bmoto = 10;
    /// <summary>
    /// Seconds left of the extra upward force applied after lift-off.
    /// </summary>
    private float startFlyTime;

    /// <summary>
    /// Linear fog distances. SetFog tweens the fog start between StartFog and EndFog - 100.
    /// </summary>
    public float StartFog = 1137;
    public float EndFog = 1717;

    public bool hasProppeler = false;

    public Camera ThirdCamera;

    public GameObject planeExpEffect;
    public GameObject fireEffect;
    public GameObject waterEffect;

    public PlaneState state;

    public float magnitude;
    public FlyEffect flyEffect;

    /// <summary>
    /// Vertical speed added to the forward velocity while Flying. Positive values climb.
    /// </summary>
    public float fallSpeed = 0;

    /// <summary>
    /// Each HitDetect sets its own ishit flag. Update crashes the plane on the first flagged box it
    /// finds.
    /// </summary>
    public HitDetect[] hitBoxList;
    public GameObject[] wheelList;

    public WheelCollider bw1, bw2, fw1, fw2;
    public FallDetectCtrl fallDtectCube;

    public GUICtrl ui;
    public AudioSource flySound;

    private GameObject water;

    private int flypoinnumber = 1;

    /// <summary>
    /// Pose and state captured in Awake so that Reset can restore them.
    /// </summary>
    private Vector3 oldRotation;
    private Vector3 oldScale;
    private Vector3 oldPosition;
    private PlaneState oldState;
    private bool isgoingdir;

    //Fog
    public Color FogColor;

    //pcontrol
    TouchInput movement, altControl;
    Rotate propeller;

    /// <summary>
    /// Keyboard axes read every frame. They replace touch input when a key is down and the touch
    /// delta is zero.
    /// </summary>
    Vector2 keyMovement;

    /// <summary>
    /// Captures the starting pose and state, sets up linear fog, and looks up the GUI and both
    /// controllers.
    /// </summary>
    void Awake()
    {
        oldScale = transform.localScale;
        oldPosition = transform.position;
        oldRotation = transform.rotation.eulerAngles;
        oldState = state;

        gameObject.name = "GamePlane";

        ui = GameObject.FindGameObjectWithTag("GameGUI").GetComponent<GUICtrl>();
        GameData.isStop = false;
        GameMissonTarget.pitch = 1;

        RenderSettings.fog = true;
        RenderSettings.fogMode = FogMode.Linear;
        RenderSettings.fogStartDistance = StartFog;
        RenderSettings.fogEndDistance = EndFog;
        RenderSettings.fogColor = new Color(FogColor.r, FogColor.g, FogColor.b, 1f);

        // Both controllers are found by hierarchy path, so those objects must exist when the plane
        // wakes.
        movement = GameObject.Find("Controls/MovementController/Controls").GetComponent<TouchInput>();
        altControl = GameObject.Find("Controls/AltController/Controls").GetComponent<TouchInput>();
    }

    /// <summary>
    /// Returns the plane to its Awake pose and state and snaps the camera to it. It also clears hit
    /// flags, turns hit boxes back into triggers, zeroes fallSpeed and turns physics back on.
    /// </summary>
    public void Reset()
    {         
        transform.localScale = oldScale;
        transform.position = oldPosition;
        transform.rotation = Quaternion.Euler(oldRotation);
        ThirdCamera.transform.position = transform.position;
        dirVector.y = 0;
        dirVector.x = 0;        
        if(ThirdCamera.GetComponent<ThirdCameraCtrl>().isfrist)
        {
            ui.ChangeView();        
        }

        state = oldState;
        DestroyTime = 1;

        for (var i = 0; i < hitBoxList.Length; i++)
        {
            hitBoxList[i].ishit = false;
            hitBoxList[i].collider.isTrigger = true;
        }  
        
        // The fire effect is found by the name Update gives it on a crash.
        if (GameObject.Find("frieingEffect"))
        {
            Destroy(GameObject.Find("frieingEffect"));
        }

        fallSpeed = 0;
        rigidbody.isKinematic = false;

        //plane explosion is deleted here
        planeExpEffect.GetComponent<ParticleSystem>().Clear();
    }

    // Use this for initialization
    void Start()
    {
        // The propeller is found only when the first child of "model" is named propeller.
        // Otherwise Update never sets a propeller speed.
        if (hasProppeler && transform.FindChild("model") != null)
        {
            propeller = transform.FindChild("model").GetChild(0).name == "propeller" ? transform.FindChild("model").GetChild(0).GetComponent<Rotate>() : null;
        }

        // Moves the plane up one level in the hierarchy and puts the chase camera under the same
        // parent.
        transform.parent = transform.parent.parent;
        ThirdCamera.transform.parent = transform.parent;

        if (GameObject.Find("Water"))
        {
            water = GameObject.Find("Water");
        }
        // Sets the centre of mass one unit below the pivot, in local space.
        rigidbody.centerOfMass = new Vector3(0, -1, 0);
        if (GameData.isSoundOn)
        {
            flySound.Play();
        }
    }

    /// <summary>
    /// Turns input into flySpeed, fallSpeed and dirVector on each Flying frame. dirVector.x becomes
    /// pitch torque and dirVector.y the target bank angle, and FixedUpdate uses both. Example with
    /// the defaults: holding climb raises fallSpeed from 0 to upSpeedMax 10 in one second, and
    /// raises flySpeed by 10 per second up to 60.
    /// </summary>
    void CtrlDeal()
    {
        //change fall or rising speed
        if (altControl.delta.y > 0)
        {
            fallSpeed += Time.deltaTime * fallAccelerated;
            if (fallSpeed > upSpeedMax)
            {
                fallSpeed = upSpeedMax;
            }
            flySpeed += Time.deltaTime * flyASpeed;
            if (flySpeed > flySpeedMax)
            {
                flySpeed = flySpeedMax;
            }
        }
        if (altControl.delta.y < 0)
        {
            fallSpeed -= Time.deltaTime * fallAccelerated;
            if (fallSpeed < downSpeedMax)
            {
                fallSpeed = downSpeedMax;
            }
            flySpeed -= Time.deltaTime * flyASpeed;
            if (flySpeed < flySpeedMin)
            {
                flySpeed = flySpeedMin;
            }
        }

        // With no climb input, fallSpeed steps toward zero by fallAccelerated * deltaTime. Near
        // zero a step can overshoot, so the value can alternate sign within one step of zero.
        if (altControl.delta.y == 0)
        {
            if (fallSpeed > 0)
            {
                fallSpeed -= Time.deltaTime * fallAccelerated;
            }
            if (fallSpeed < 0)
            {
                fallSpeed += Time.deltaTime * fallAccelerated;
            }
        }
		keyMovement.x = Input.GetAxis("Horizontal");
		keyMovement.y = Input.GetAxis("Vertical");
		
	    // Keyboard input is used only when a key is down and the touch delta is exactly zero. Full
	    // right (x = 1) gives dirVector.y = -90 with flyXangleSpeed 90. inverseControls flips the
	    // sign of the pitch.
	    if( Input.anyKey && movement.delta.sqrMagnitude == 0)
    	{
    		dirVector.x = flyYangleSpeed * (inverseControls ? keyMovement.y : -keyMovement.y);
    		dirVector.y = flyXangleSpeed * -keyMovement.x;
    	}
    	else
    	{
    		dirVector.x = flyYangleSpeed * (inverseControls ? movement.delta.y : -movement.delta.y);
    		dirVector.y = flyXangleSpeed * -movement.delta.x;
    	}        
        // Pitch torque is forced to -350 when a positive bank target meets a roll of 70-120
        // degrees, or a negative bank target meets a roll of 260-290 degrees.
        if (dirVector.y > 0)
        {
            if (gameObject.transform.localEulerAngles.z > 70)
            {
                if (gameObject.transform.localEulerAngles.z < 120)
                {
                    dirVector.x = -350;  
                }
            }
        }

        if (dirVector.y < 0)
        {
            if (gameObject.transform.localEulerAngles.z > 260)
            {
                if (gameObject.transform.localEulerAngles.z < 290)
                {
                    dirVector.x = -350; 
                }
            }
        }

        // With no steering input and a roll above 1 degree, pitch torque is cleared.
        if (dirVector.y == 0 && dirVector.x == 0 && gameObject.transform.localEulerAngles.z > 1 || gameObject.transform.localEulerAngles.z < -1)
        {
            dirVector.x = 0;
            isgoingdir = false;
        }
    }

    /// <summary>
    /// Taxi control while Grounded. altControl.delta.y chooses forward torque, reverse torque or a
    /// brake of 10 on both front wheels, and horizontal input steers them.
    /// </summary>
    void LandingCtrl()
    {
        if (altControl.delta.y > 0)
        {
            fw1.motorTorque = fmoto;//speed
            fw2.motorTorque = fmoto;//speed
            fw1.brakeTorque = 0;//speed
            fw2.brakeTorque = 0;//speed           
        }
        else if (altControl.delta.y < 0)
        { 
            // While rolling backwards (velocity more than 90 degrees from forward), speed is
            // capped at 9.
            if (Mathf.Abs(Vector3.Angle(rigidbody.velocity, transform.forward)) > 90)
            {
                if (rigidbody.velocity.magnitude > 9)
                {
                    rigidbody.velocity = rigidbody.velocity.normalized * 9;
                }
            }
            fw1.motorTorque = -bmoto;//speed
            fw2.motorTorque = -bmoto;//speed
            fw1.brakeTorque = 0;//speed            
            fw2.brakeTorque = 0;//speed            
        }
        else
        {
            fw1.motorTorque = 0;//speed
            fw2.motorTorque = 0;//speed
            fw1.brakeTorque = 10;//speed
            fw2.brakeTorque = 10;//speed
        }
		keyMovement.x = Input.GetAxis("Horizontal");
		keyMovement.y = Input.GetAxis("Vertical");
		
		// Same keyboard-or-touch choice as CtrlDeal, but with an approximate zero test. Only the
		// sign of dirVector.y is used below.
		if( Input.anyKey && Mathf.Approximately(movement.delta.sqrMagnitude, 0f))
    	{
    		dirVector.y = -keyMovement.x;
    	}
    	else
    	{
    		dirVector.y = -movement.delta.x;
    	}
        // Steering ramps by landAngleSpeed per second up to ±nowMaxAngle, and drifts back toward 0
        // with no input. With the defaults, full lock takes 10 seconds. The chained assignment
        // keeps both wheels at the same angle.
        if (dirVector.y > 0)
        {
            fw2.steerAngle = fw1.steerAngle += landAngleSpeed * Time.deltaTime;
            if (fw1.steerAngle >= nowMaxAngle)
            {
                fw2.steerAngle = fw1.steerAngle = nowMaxAngle;
            }
        }
        else if (dirVector.y < 0)
        {
            fw2.steerAngle = fw1.steerAngle += -landAngleSpeed * Time.deltaTime;
            if (fw1.steerAngle <= -nowMaxAngle)
            {
                fw2.steerAngle = fw1.steerAngle = -nowMaxAngle;
            }
        }
        else
        {
            if (fw1.steerAngle > 0)
            {
                fw2.steerAngle = fw1.steerAngle -= landAngleSpeed * Time.deltaTime;
            }

            if (fw1.steerAngle < 0)
            {
                fw2.steerAngle = fw1.steerAngle += landAngleSpeed * Time.deltaTime;
            }
        }
    }

    /// <summary>
    /// Entering the Water trigger while below its height crashes the plane. The Crashed check
    /// prevents a second splash.
    /// </summary>
    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.name == "Water")
        {
            if (transform.position.y  < col.gameObject.transform.position.y && state != PlaneState.Crashed )
            {                
                GameObject fe = (GameObject)Instantiate(waterEffect);
                state = PlaneState.Crashed;
                SoundEffect.PlayEffect("ps_Water", 1f, 1f);

                if (ThirdCamera.GetComponent<ThirdCameraCtrl>().isfrist)
                {
                    ui.ChangeView();
                }

                flySound.Stop();
                // Places the splash at the water surface height, directly under the plane.
                fe.transform.position = new Vector3(transform.position.x, water.transform.position.y, transform.position.z);
            }
        }
    }
	
	void OnCollisionEnter(Collision collision)
	{
	}

    /// <summary>
    /// These two methods switch every hit box between a solid collider and a trigger.
    /// </summary>
    void ChangeHitBoxToCollider()
    {
        for (int i = 0; i < hitBoxList.Length; i++)
        {
            hitBoxList[i].collider.isTrigger = false;
        }      
    }

    void ChangeColliderToHitBox()
    {
        for (int i = 0; i < hitBoxList.Length; i++)
        {
            hitBoxList[i].collider.isTrigger = true;
        }
    }

    /// <summary>
    /// Freezes physics and sound. Run undoes this, and restarts sound only if sound is enabled.
    /// </summary>
    public void Stop()
    {
        rigidbody.isKinematic = true;
        flySound.Stop();
    }

    public void Run()
    {
        rigidbody.isKinematic = false;
        if (GameData.isSoundOn)
        {
            flySound.Play();
        }
    }

    // Update is called once per frame
    void Update()
    {

        magnitude = rigidbody.velocity.magnitude;

        // Propeller spin is half the speed, with a floor of 10: a speed of 60 gives 30, and 12
        // gives 10. This runs before the pause check, so the propeller still updates while
        // stopped.
        if (hasProppeler && propeller)
        {
            propeller.SpeedZ = magnitude / 2 < 10 ? 10 : magnitude / 2;
        }

        if (GameData.isStop)
        {
            return;
        }

        //wheel scale
        for (int i = 0; i < wheelList.Length; i++)
        {
            // Above height 30, wheels shrink by 5 per second to zero, taking 0.2 s from full size.
            // Below that height they grow back to 1. The y scale drives all three axes.
            if (transform.position.y > 30)
            {
                if (wheelList[i].transform.localScale.y > 0)
                {
                    wheelList[i].transform.localScale = new Vector3(wheelList[i].transform.localScale.y - Time.deltaTime * 5, wheelList[i].transform.localScale.y - Time.deltaTime * 5, wheelList[i].transform.localScale.y - Time.deltaTime * 5);   
                }
                else
                {
                    wheelList[i].transform.localScale = Vector3.zero;    
                }
            }
            else
            {
                if (wheelList[i].transform.localScale.y < 1)
                {
                    wheelList[i].transform.localScale = new Vector3(wheelList[i].transform.localScale.y + Time.deltaTime * 5, wheelList[i].transform.localScale.y + Time.deltaTime * 5, wheelList[i].transform.localScale.y + Time.deltaTime * 5);
                }
                else
                {
                    wheelList[i].transform.localScale = Vector3.one;
                }
            }
        }       
        
        //hitBox dec
        if (state != PlaneState.Crashed && state != PlaneState.Destroyed)
        {
            // The first flagged hit box crashes the plane. The break and the Crashed state limit
            // this to once per crash.
            for (int i = 0; i < hitBoxList.Length; i++)
            {
                if (hitBoxList[i].ishit)
                {
                    state = PlaneState.Crashed;
                    var guiTransform = GameObject.FindGameObjectWithTag("GameGUI").transform;
                    DOTween.Shake(() => guiTransform.position, x => guiTransform.position = x, 1f, 50, 20, 90, true); 
                    GameObject.FindGameObjectWithTag("GameGUI").GetComponent<GUICtrl>().CrashOverlay.SetActive(true);

                    var uiControl = GameObject.FindGameObjectWithTag("ControlUI").transform;
                    DOTween.Shake(() => uiControl.position, x => uiControl.position = x, 1f, 50, 20, 90, true); 

                    GameObject go = (GameObject)Instantiate(fireEffect, transform.position, transform.rotation);
					// Reset and the explosion step look up this effect by its name.
					go.name = "frieingEffect";
                    go.transform.parent = transform;

                    if (ThirdCamera.GetComponent<ThirdCameraCtrl>().isfrist)
                    {
                        ui.ChangeView();
                    }
                    SoundEffect.PlayEffect("ps_hit", 1f, 1f);
                    break;
                }
            }
            if (GameData.isSoundOn)
            {
                // Engine pitch is speed divided by flySpeedMax, with a floor of 0.9: 45/60 gives
                // 0.9, and 66/60 gives 1.1.
                float pitch = magnitude / flySpeedMax;
                flySound.pitch = pitch < 0.9 ? 0.9f : pitch;
                if (rigidbody.velocity.magnitude > 10)
                {
                    if (!flySound.isPlaying)
                    {
                        flySound.Play();
                    }
                }
            }

        }
        //calculate fly speed             
        if (state == PlaneState.Flying)
        {
            // Eases back toward flySpeedMax by 1 per second, before CtrlDeal adjusts it.
            flySpeed = Mathf.MoveTowards(flySpeed, flySpeedMax , 1f * Time.deltaTime);
            CtrlDeal();
            if (startFlyTime > 0)
            {
                startFlyTime -= Time.deltaTime;
            }
            // Velocity is set directly each frame, replacing physics momentum. In level flight
            // with flySpeed 60 and fallSpeed 10, that gives 60 forward plus 10 upward.
            rigidbody.velocity = transform.forward * flySpeed;
            //change fallSpeed
            Vector3 velocity = rigidbody.velocity;
            velocity.y += fallSpeed;
            rigidbody.velocity = velocity;
        }

        //detect whether is ground
        if ((fw1.isGrounded || fw2.isGrounded) && state == PlaneState.Flying)
        {
            // Either front wheel touching down while Flying lands the plane. DestroyTime 2 makes a
            // crash after a landing explode after two seconds. Z rotation stays frozen for the
            // whole Grounded state, because the else branch skips Grounded.
            state = PlaneState.Grounded;
            DestroyTime = 2;
            rigidbody.constraints = RigidbodyConstraints.FreezeRotationZ;
        }
        else if (state != PlaneState.Grounded)
        {
            rigidbody.constraints = RigidbodyConstraints.None;
        }

        //crash destroy 
        if (state == PlaneState.Crashed)
        {
            // With the default DestroyTime of 1, the plane explodes one second after a crash.
            DestroyTime -= Time.deltaTime;
            if (DestroyTime <= 0)
            {
               
                Destroy(GameObject.Find("frieingEffect")); 
                SoundEffect.PlayEffect("ps_Explo", 1f, 1f);

                planeExpEffect.GetComponent<ParticleSystem>().Play();

                // Zero scale hides the model while the explosion plays.
                transform.localScale = Vector3.zero;
                rigidbody.isKinematic = true;
                flySound.Stop();
                DestroyTime = 1;
                state = PlaneState.Destroyed;
            }
        }

        //lift off from the ground - enter flying mode
        if (state == PlaneState.Grounded)
        {
            LandingCtrl();
            // Lift-off keeps the current ground speed as flySpeed and starts the climb at
            // upSpeedMax. startFlyTime then gives one second of extra upward force in FixedUpdate.
            if (magnitude >= LiftOffSpeed && altControl.delta.y > 0)
            {
                state = PlaneState.Flying;
                flySpeed = magnitude;
                fallSpeed = upSpeedMax;
                startFlyTime = 1f;
            }
        }

        if (state == PlaneState.Crashed && rigidbody.isKinematic == false && water != null)
        {
            // A crashed plane is frozen once it sinks 30 below the water surface.
            if (transform.position.y < water.transform.position.y - 30f)
            {
                rigidbody.isKinematic = true;
            }
        }

        //FOG add and calculation
        if (transform.position.y > 100)
        {
            // Checking flyEffect.isStop makes these edge-triggered, so each crossing of height 100
            // starts a single fog tween.
            if (flyEffect.isStop)
            {
                flyEffect.ShowEffect();
                SetFog(true);
            }
        }
        else
        {
            if (!flyEffect.isStop)
            {
                flyEffect.stopEffect();
                SetFog(false);
            }
        }        
    }

    /// <summary>
    /// Tweens the fog start distance over 3 seconds through iTween's onupdate callback. With the
    /// defaults, true moves it from 1617 down to 1137, bringing the fog closer, and false moves it
    /// back.
    /// </summary>
    void SetFog(bool value)
    {
        if (!value)
        {
            iTween.ValueTo(gameObject, iTween.Hash("time", 3, "from", StartFog, "to", EndFog - 100f, "onupdate", "onFogUpdate"));
        }
        else
        {
            iTween.ValueTo(gameObject, iTween.Hash("time", 3, "from", EndFog - 100f, "to", StartFog, "onupdate", "onFogUpdate"));
        }
    }

    void onFogUpdate(float fog)
    {
        RenderSettings.fogStartDistance = fog;
    }

    /// <summary>
    /// While Flying, applies rotation and torque from the dirVector that CtrlDeal set during
    /// Update.
    /// </summary>
    void FixedUpdate()
    {
        // YAW AND BANK  
        if (state == PlaneState.Flying)
        {
            if (startFlyTime > 0)
            {
                rigidbody.AddForce(Vector3.up * fallSpeed);
            }

            if (dirVector.y != 0)
            {
                // Banking while inverted (roll between 90 and 270 degrees) sets the bank target to
                // 0 and forces pitch torque to -350.
                if (gameObject.transform.localEulerAngles.z >= 90 && gameObject.transform.localEulerAngles.z <= 270)
                {
                    isgoingdir = true;
                    dirVector.x = -350;
                    dirVector.y = 0;
                }
            }


            // With no yaw input while roughly upright, banking writes a yaw of ±1 into the shared
            // altControl.delta.x. A negative bank target writes +1.
            if (altControl.delta.x == 0)
            {
                if (gameObject.transform.localEulerAngles.z <= 90 || gameObject.transform.localEulerAngles.z >= 270 )
                {
                    if (dirVector.y != 0)
                    {
                        if (dirVector.y < 0)
                        {
                            altControl.delta.x = 1;
                        }
                        else
                        {
                            altControl.delta.x = -1;
                        }
                        
                    }
                }               


            }

            Quaternion finalRot = Quaternion.Euler(transform.localEulerAngles.x, gameObject.transform.localEulerAngles.y, dirVector.y);
            // The Slerp factor is the fixed step, so a step of 0.02 moves 2 percent of the
            // remaining roll toward dirVector.y each step.
            transform.rotation = Quaternion.Slerp(transform.rotation, finalRot, Time.deltaTime * 1f);

            // Local torque: x pitches by dirVector.x, and y yaws by altControl.delta.x times
            // flyZangleSpeed.
            rigidbody.AddRelativeTorque(dirVector.x, altControl.delta.x * flyZangleSpeed, 0);            
        }                
    }
}
