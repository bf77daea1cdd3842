using UnityEngine;
using System.Collections;

[RequireComponent(typeof(CharacterController) )]

/// <summary>
/// Character controller creates the ability to control a character like in most 3D games.
/// It has many variables that affect the control, the less obvious of them are explained with tooltips.
/// Hover your mouse over the variable name in the inspector to see the tooltip.
/// Have fun.
/// </summary>
public class CharacterControllerScript : Animals
{
    //  Holds the object of this class 
    public static CharacterControllerScript Instance;
    #region PUBLIC VARIABLES
    // The current state of the CharacterController
    private enum eCHARACTERSTATE
    {
        Idle = 0, 
        Walking_Front = 1,
        Walking_Back = 2,
        Running = 3, 
        Jumping = 4, 
        DrinkingWater = 5,
        Eating = 6,
        Death = 7,
        Attack = 8,
        Howling = 9,
        Pissing = 10,
        Smelling_Back = 11,
        Smelling_Front = 12,
        Digging = 13,
        JumpAttack = 14,
        Resting = 15,
        GetUp = 16,
        Shitting = 17,
        Barking =18
    }
    /// <summary>
    /// Starts as Running rather than Idle so that the first ChangeAnimation(Idle) in Awake is not
    /// skipped by the same-state check.
    /// </summary>
    private eCHARACTERSTATE mCharacterState = eCHARACTERSTATE.Running;

    public Animation m_Animation;
    public AnimationClip IdleAnimation;
    public AnimationClip Walk_FrontAniamtion;
    public AnimationClip Walk_BackAniamtion;
    public AnimationClip RunAnimation;
    public AnimationClip JumpAniamtion;
    public AnimationClip DrinkAnimation;
    public AnimationClip EatAniamtion;
    public AnimationClip Death1Aniamtion;
    public AnimationClip Death2Aniamtion;
    public AnimationClip AttackAniamtion;
    public AnimationClip JumpAttackAnimation;
    public AnimationClip HowlingAnimation;
    public AnimationClip PissingAnimation;
    public AnimationClip ShittingAniamtion;
    public AnimationClip SmellingAnimation;
    public AnimationClip RestingAnimation;
    public AnimationClip GetUpAnimation;
    public AnimationClip BarkingAnimation;

    public AudioSource maudio_bark;
    public AudioSource maudio_poop;
    public AudioSource maudio_piss;
    public AudioSource maudio_attack;
    public AudioSource maudio_smell;
    public AudioSource maudio_drink;
    public AudioSource maudio_eat;
    public AudioSource maudio_death;

    private float f_idleTime = 3.0f;

    public float mf_RotationSpeed = 1.0f;
    public float mf_SpeedSmoothing = 1.0f;

    // value indicates if character can run
    public bool mb_IsRuningEnable = true;
    public float f_speedOfAnimation =1;
    #endregion

    #region PRIVATE VARIABLES

    // the direction of character movement
    private Vector3 mv_MoveDirection = Vector3.zero;

    // the directional speed of character when in the air
    private Vector3 mv_InAirVelocity = Vector3.zero;

    // indicates if the character is moving back, we need this for animation
    private bool mb_MovingBack = false;
    bool mb_dontMove = false;
    // indicates if the character is moving, we need this for animation
    private bool mb_IsMoving = false;

    // the current move speed of the character
    private float mf_CharacterCurrentMoveSpeed = 0.0f;

    // a movement acceleration applied when character is in the air
    private float mf_InAirControlAcceleration = 0.2f;

    public bool b_resting;
    #endregion

    #region CHARACTERS ON OFF VARIABLES
    // values signals state of componennts of the character
    bool b_CanJump = false;
    bool b_CanAttack = false;
    bool mb_IsAttacking = false;

    bool b_CanEat= false;
    bool mb_IsEating = false;
    public bool b_attackMode;
    public ParticleEmitter mp_piss;
    public Color32 BtnColor_walk;
    public GUITexture Btn_enableRun;
    public GUITexture Btn_Smelling;
    public GUITexture btn_attack;
    public GUITexture btn_pissing;
    public GUITexture Btn_jumping;
    ShitPissDetection ms_shitPissDetect;
    public GameObject mg_poopPrefab;
    public GameObject mg_buttHole;
    // Time calculating for eating button over lay
    float f_EatTouchTimer =0;
    // Target Time for eating button over lay
    float f_EatTouchTargetTimer=1f;

    // Destroy Food Object after eating
    GameObject g_food;

    bool b_IsEatingFinished = true;

    bool b_canPiss;
    bool mb_IsPissing;

    bool b_canShit;
    bool mb_IsShit;

    public bool b_canSmell;
    bool mb_IsSmell;

    bool b_canBark;
    bool mb_IsBark;

    bool b_CanHowl = false;
    bool mb_IsHowling = false;

    bool b_CanDrink = false;
    bool mb_IsDrinking= false;

    #endregion

    #region OTHER OBJECTS VARIABLES
    private CharacterController m_Controller;
    private CollisionFlags _CharacterCollisionFlag = CollisionFlags.None;
    [HideInInspector]
    public float mf_eatingPercentage;
    GameObject mg_DrinkWaterButton;
    GameObject mg_EatingButton;
    GameObject mg_eatingBar;
    #endregion

    #region VERTICAL AND HORZIONTAL VALUES
    float v;
    float h;
    #endregion

    #region JUMPING VARIABLE
    bool isJumping = false;

    // the vertical speed in jump
    private float mf_VerticalJumpSpeed = 0.0f;
    #endregion
  
    void Awake()
    {
        // The first instance becomes Instance and later ones leave it unchanged. The stat methods
        // always write through Instance.
        if (Instance== null)
        {
            Instance=this;
        }
        m_Controller = GetComponent<CharacterController>();
        mv_MoveDirection = transform.TransformDirection(Vector3.forward);
        SetAnimalPropertiesOnStart();
        Debug.Log("Awke Idle");
        ChangeAnimation(eCHARACTERSTATE.Idle);
        Btn_Smelling = GameObject.Find("Btn_Smelling").GetComponent<GUITexture>();
        Btn_enableRun = GameObject.Find("Btn_EnableRun").GetComponent<GUITexture>();
    }

	public override void SetAnimalPropertiesOnStart()
	{
        mf_EnergyAvaliable = mf_EnergyMax;
        // This reads Instance, so it must run after Instance is assigned above.
        Instance.mf_HealthAvaliable = Instance.mf_HealthMax;
        Instance.mf_ThirstyAvaliable = Instance.mf_ThirstyMax;
        Instance.mf_HungryAvaliable = Instance.mf_HungryMax;
	}
    void Start()
    {
        Debug.Log("Start Idle");
        ChangeAnimation(eCHARACTERSTATE.Idle);
        maudio_attack = GameObject.FindGameObjectWithTag("AttackSound").GetComponent<AudioSource>();
        maudio_bark= GameObject.FindGameObjectWithTag("BarkSound").GetComponent<AudioSource>();
        maudio_drink= GameObject.FindGameObjectWithTag("DrinkSound").GetComponent<AudioSource>();
        maudio_eat= GameObject.FindGameObjectWithTag("EatSound").GetComponent<AudioSource>();
        maudio_poop= GameObject.FindGameObjectWithTag("ShitSound").GetComponent<AudioSource>();
        maudio_piss= GameObject.FindGameObjectWithTag("PissSound").GetComponent<AudioSource>();
        maudio_death= GameObject.FindGameObjectWithTag("DeathSound").GetComponent<AudioSource>();
        maudio_smell= GameObject.FindGameObjectWithTag("SmellSound").GetComponent<AudioSource>();
        b_canSmell = false;
        mg_buttHole=GameObject.FindGameObjectWithTag("Anus");
        ms_shitPissDetect = gameObject.GetComponentInChildren<ShitPissDetection>();
        // The walk colour is taken from the run button's starting colour and is used whenever run
        // or smell is off.
        BtnColor_walk = Btn_enableRun.color;
        Debug.Log(BtnColor_walk);
        mp_piss = gameObject.GetComponentInChildren<ParticleEmitter>();
        // Piss particles are off until Pissing turns them on.
        mp_piss.emit = false;

        StaticVariables.sv_playerDead = false;

        b_resting = false;

        mg_DrinkWaterButton = GamePlayManager.Instance.mg_DrinkingWater;

        mg_EatingButton = GamePlayManager.Instance.mg_EatingButton;

        mg_eatingBar =GameObject.FindGameObjectWithTag("EatBar");
        mb_dontMove = false;
        if(mg_DrinkWaterButton)
            mg_DrinkWaterButton.GetComponent<GUITexture>().enabled = false;

        if(mg_EatingButton)
            mg_EatingButton.GetComponent<GUITexture>().enabled = false;
    }

    void Update()
    {
        if (Input.GetKeyDown (KeyCode.A))
        {
            GameLevelManager.s_gameLevelManager.levelFail();
        }


        // The key check above runs before this, so it works in any game state. Everything below
        // only runs while in Play.
        if (GamePlayManager.Instance.mGameState != eGAME_STATE.Play)
			return;

        // Get input only if player inputs are enabled
        if (!mb_dontMove) {
		
		v = CrossPlatformInput.GetAxis ("Vertical");
		h = CrossPlatformInput.GetAxis ("Horizontal");
		}

        SmoothMovement();
        ApplyGravity();
        ApplyJump();
        //change animation if neccesary      
		if (CheckForEnablingIdleAniamtion()) {
			if (!b_resting) {
				// Horizontal speed along the facing direction, plus vertical jump speed and any
				// accumulated air velocity, scaled to this frame. Skipped while resting so the
				// animal stays in place.
				Vector3 moveDistance = (mv_MoveDirection * mf_CharacterCurrentMoveSpeed) + new Vector3(0.0f, mf_VerticalJumpSpeed, 0.0f) + mv_InAirVelocity;
				moveDistance *= Time.deltaTime;
				// The returned collision flags are what isGrounded reads. SmoothMovement and
				// ApplyGravity run earlier in Update and therefore see the previous frame's
				// result.
				_CharacterCollisionFlag = m_Controller.Move (moveDistance);
			}
			if (!isJumping && (!mb_IsAttacking)) {
				// Input within 0.05 on both axes counts as standing still, which lets the
				// idle-to-resting logic run.
				if (Mathf.Abs (h) < 0.05f && Mathf.Abs (v) < 0.05f) {
                    Resting();
                    if(!b_resting)
					ChangeAnimation (eCHARACTERSTATE.Idle);
				} else {
                    GetUp();
                    if (mb_IsRuningEnable && !mb_MovingBack&& !b_resting)
						ChangeAnimation (eCHARACTERSTATE.Running);
                    else if(!b_resting){
						if (mb_MovingBack && !b_canSmell) {
                            ChangeAnimation (eCHARACTERSTATE.Walking_Back);
						}
						else if (!mb_MovingBack && !b_canSmell) 
                        {
							ChangeAnimation (eCHARACTERSTATE.Walking_Front);
						}
                        else if(mb_MovingBack && b_canSmell)
                        {
                            ChangeAnimation(eCHARACTERSTATE.Smelling_Back);
                        }
                        else if(!mb_MovingBack && b_canSmell)
                        {
                        ChangeAnimation(eCHARACTERSTATE.Smelling_Front);
                        }
					}
				}
			}
		} 

        RotationHandler();
        // These rates are applied once per frame and are not scaled by deltaTime, so drain depends
        // on the frame rate.
        if (mb_IsRuningEnable && Mathf.Abs(v) > 0.05f) // Running and Walking.
        {
            ChangeThirstProperty(-0.00002f);
            ChangeEnergyProperty(-0.001f);
        }
        else // Idle or Attack.
            ChangeEnergyProperty(0.05f);

        ChangeHungryProperty(-0.0001f);

        ChangeThirstProperty(-0.00001f);

        // Action preferences 
        if (!StaticVariables.sv_playerDead) {

            if (b_CanHowl) {
                if (b_resting)
                    GetUp ();
                else {	
                    f_idleTime = 3.0f;
                    Howling ();
				}
			}
                if (b_CanDrink) {
                    if (b_resting)
                        GetUp ();
                    else {	
                        f_idleTime = 3.0f;
                        DrinkingWater();
                    }
                }

			if (b_CanAttack) {
                if (b_resting)
                    GetUp ();
                else {
                    f_idleTime = 3.0f;
                    Attack ();
                    }
			}

            if (b_canPiss) {
                if (b_resting)
                    GetUp ();
                else {
                    f_idleTime = 3.0f;
                    Debug.Log("Call Pissing");
                    Pissing ();
                }
			}
            if (b_CanJump) {
                if (b_resting)
                    GetUp ();
                else {
					f_idleTime = 3.0f;
					ApplyJump ();
					}
			}
            if (b_canShit) {
                if (b_resting)
                    GetUp ();
                else {
                    f_idleTime = 3.0f;
                    Debug.Log("Call Shit");
                    Shitting ();
					}
			}
            if (b_canBark)
            {
                {
                    if (b_resting)
                        GetUp();
                    else
                    {
                        f_idleTime = 3.0f;
                        Barking();
                    }
                }

            }
        }
        // End of action preferences

        // Check For TouchAndHold to execute eat function
        CheckForTouchAndHoldEatButton ();

    }

    bool CheckForEnablingIdleAniamtion()
    {
        bool resule=true;

        // Any action lock suppresses movement and locomotion animations. Attacking is not
        // included, so the character can still move during an attack.
        if (mb_IsEating || mb_IsDrinking || mb_IsHowling || mb_IsPissing || mb_IsShit || mb_IsSmell || mb_IsBark)
        {
            resule= false;
        }
        return resule;
    }
    /// <summary>
    /// this function will set color of the run and smell buttons.
    /// color green indicates the option is enabled, the walk color indicates it is disabled.
    /// </summary>
    void SetColorForTesting()
    {
        if (mb_IsRuningEnable)
            Btn_enableRun.color = Color.green;
        else
            Btn_enableRun.color = BtnColor_walk;



        if(b_canSmell)
            Btn_Smelling.GetComponent<GUITexture>().color= Color.green;
        else
            Btn_Smelling.GetComponent<GUITexture>().color = BtnColor_walk;
    }

    /// <summary>
    /// this function handles running and walking
    /// </summary>
    void RunningHandler()
    {
        // Running can be switched off at any time, but can only be switched on with at least 0.1
        // energy.
        if ((!mb_IsRuningEnable)&& Instance.mf_EnergyAvaliable < 0.1f)
            return;
        mb_IsRuningEnable =! mb_IsRuningEnable;

        SetColorForTesting();
    }

    /// <summary>
    /// This funciton handles character rotation when left or right key is pressed
    /// </summary>
    void RotationHandler()
    {
        // Input within the 0.1 dead zone does not rotate. Otherwise the character turns at a fixed
        // 45 degrees per second in the direction of the input.
        if (Mathf.Abs(h) < 0.1f)
            return;

        //Calculate angle per second
        float fAngleWillRotate = 45;

        if (h < -0.1f)
            transform.Rotate(0, (-fAngleWillRotate * Time.deltaTime), 0);
        else
            transform.Rotate(0, (fAngleWillRotate * Time.deltaTime), 0);

    }

    void SmoothMovement()
    {
        // find out the direction of move
        Transform cameraTransform = Camera.main.transform;
        bool mb_groundedPlayer = isGrounded();
        Vector3 v3_forward = cameraTransform.TransformDirection(Vector3.forward);
        // by zeroing out the y component of the vector we get the forward
        // direction of the character even if it jumps, we dont want 
        // the character to move up in the air  
        // we dont want the character to jump higher by pressing forward
        v3_forward.y = 0;
        // normalize the vector
        v3_forward = v3_forward.normalized;

        // indicate is player moving back for animation
        if (v < -0.2f)
        {
            mb_MovingBack = true;
            StaticVariables.sv_isMoveBack=true;
        }
        else
        {
            mb_MovingBack = false;
            StaticVariables.sv_isMoveBack=false;
        }

        // indicate if player is moving indepedent if he is in the air or not
        bool mb_IsMovingWas = mb_IsMoving;
        mb_IsMoving = Mathf.Abs(v) > 0.1f || Mathf.Abs(h) > 0.1f;

        // get the target direction
        Vector3 v3_targetDirection = (v) * v3_forward ;

        if (mb_groundedPlayer)
        {

            // if the character is grounded and direction was changed
            // raw in this direction gradualy
            if (v3_targetDirection != Vector3.zero)
            {
                // The max turn in radians is deltaTime * speed * Rad2Deg. With speed 1 and
                // deltaTime 0.02 that is about 1.15 rad per frame, so the turn is nearly instant.
                mv_MoveDirection = Vector3.RotateTowards(mv_MoveDirection, v3_targetDirection,
                                   Time.deltaTime * mf_RotationSpeed * Mathf.Rad2Deg, 1000);
                mv_MoveDirection = mv_MoveDirection.normalized;
            }

            //  smooth the speed based on the current target direction
            float f_Smooth = mf_SpeedSmoothing * Time.deltaTime;

            // calculate the target magnitude ie speed for the character
            float f_TargetSpeed = Mathf.Min(v3_targetDirection.magnitude, 1.0f);

            // if running is enabled and the character is not moving back it runs
            // with the RunSpeed, else it walks with the WalkSpeed
            if (mb_IsRuningEnable &&! mb_MovingBack)
            {
                // Running costs energy only while moving, as in Update.
                if (Mathf.Abs(v) > 0.05f)
                    ChangeEnergyProperty(-0.05f);
                f_TargetSpeed *= Instance.mf_RunSpeed;
                // check for energy it can be required to go for an animation stoping running
                if (Instance.mf_EnergyAvaliable < 0.01)
                {
                    Instance.mf_EnergyAvaliable = 0;
                    RunningHandler();
                }
                    
            }
            else
                f_TargetSpeed *= Instance.mf_WalkSpeed;

           // interpolate the speed smoothly between the current speed and target speed
           // based on the smoothing amount
           mf_CharacterCurrentMoveSpeed = Mathf.Lerp(mf_CharacterCurrentMoveSpeed, f_TargetSpeed, f_Smooth);
        }
        else if (mb_IsMoving)
        {
            // in air while still pressing direction 
            // add x and z to the directional speed of character 
            // increased in time acording to this constant
            mv_InAirVelocity += v3_targetDirection.normalized * Time.deltaTime * mf_InAirControlAcceleration;
        }
    }

    void OnControllerColliderHit(ControllerColliderHit hit)
    {
       
        if (hit.transform.tag == "Ground")
        {
            if (isJumping)
                isJumping = false;
        }
    }

    bool isGrounded()
    {
        // Grounded means the last Move reported a hit below. Until the first Move runs, the flags
        // are None and the character counts as airborne.
        return (_CharacterCollisionFlag & CollisionFlags.CollidedBelow) != 0;
    }

    void ApplyGravity()
    {
        if (isGrounded())
        {         // player is grounded so reset vertical jump speed
            // Vertical speed and the speed gained in the air are reset on the ground. ApplyJump
            // runs after this in Update, so a jump speed set this frame survives until Move.
            mf_VerticalJumpSpeed = 0;
            mv_InAirVelocity = Vector3.zero;
        }
        else
        {   //player is in the air so decrease vertical jump
            //speed with gravity's constant
            mf_VerticalJumpSpeed -= Instance.mf_Gravity * Time.deltaTime;
        }
    }

    void ApplyJump()
    {
        if (b_CanJump && !isJumping && !mb_IsAttacking && !mb_MovingBack)
        {
            isJumping = true;
            ChangeAnimation(eCHARACTERSTATE.Jumping);

            // calculate jump speed from jump height and gravity
            mf_VerticalJumpSpeed = Mathf.Sqrt(Instance.mf_JumpHeight * 2.0f * Instance.mf_Gravity);
            // isJumping is cleared after 0.8 s or on touching Ground, whichever comes first.
            StartCoroutine(DisableJump(0.8f));
        }
    }
    //The Delay for the function to disable jump button.
    IEnumerator DisableJump(float _delayTime){
        yield return new WaitForSeconds(_delayTime);
        isJumping = false;
    }

    void Attack()
    {
        if (!mb_IsAttacking)
        {
            if (isJumping)
            {
                JumpAttack();
                return;
            }

            mb_IsAttacking = true;
            
            ChangeAnimation(eCHARACTERSTATE.Attack);
            StartCoroutine(disableAttack(1.5f));
        }
    }
    void JumpAttack()
    {
        Debug.Log("Jump Attack -- ");
        mb_IsAttacking = true;

        ChangeAnimation(eCHARACTERSTATE.JumpAttack);
        StartCoroutine(disableAttack(1.5f));
    }
    IEnumerator disableAttack(float delayTime)
    {
        yield return new WaitForSeconds(delayTime);
        mb_IsAttacking = false;
        ChangeAnimation(eCHARACTERSTATE.Idle);
        Debug.Log("Disable Attack -- ");
    }

    void Eating()
    {
        if (!mb_IsEating)
        {
            // Eating restores a quarter of the maximum hunger; with a max of 100 that is 25.
            // ChangeHungryProperty also heals a twenty-fifth of max health for any gain.
            ChangeHungryProperty(mf_HungryMax / 4);
           

            mb_IsEating = true;

            ChangeAnimation(eCHARACTERSTATE.Eating);

            // Stops only eating's own pending reset; the resets of other actions and of the jump
            // still run.
            StopCoroutine("disableEating");

            StartCoroutine(disableEating(1.0f));
        }
    }
    IEnumerator disableEating(float delayTime)
    {
        yield return new WaitForSeconds(delayTime);
        mb_dontMove = false;
        mb_IsEating = false;

        ChangeAnimation(eCHARACTERSTATE.Idle);
        Debug.Log("Disable Eating");

    }


    /// <summary>
    /// Checks the play is touching the eat button for enough to time for eating.
    /// </summary>
    void CheckForTouchAndHoldEatButton()
    {
        //	if the eat button is not present do nothing
        if (!mg_EatingButton) return;
        //Check touch is started and started for some time to execute eat function.

        Touch[] tArr = Input.touches;
        // With no touches, hold progress and the eat bar both reset to zero.
        if (tArr.Length <= 0) {
            f_EatTouchTimer = 0;
            mf_eatingPercentage = 0;
            // A tap on the eat button too short to eat, or an action asked while resting, leaves
            // movement input off; with no touch and no action running it is read again.
            if (CheckForEnablingIdleAniamtion())
                mb_dontMove = false;
            return;
        } // End Touch Count Check

        if (tArr[0].phase == TouchPhase.Ended) {
            if (mg_EatingButton.GetComponent<GUITexture>().GetScreenRect().Contains (tArr[0].position) && mg_EatingButton.GetComponent<GUITexture>().enabled)
            {
                Debug.Log("End Eat Touch -- ");
                f_EatTouchTimer = 0;
                mf_eatingPercentage = 0;
                return;
            }
        }

        if (tArr[0].phase == TouchPhase.Moved || tArr[0].phase == TouchPhase.Stationary) {
            if (mg_EatingButton.GetComponent<GUITexture>().GetScreenRect().Contains (tArr[0].position) && mg_EatingButton.GetComponent<GUITexture>().enabled)
            {
                f_EatTouchTimer += Time.deltaTime;
                // Progress grows 0.5 per frame, not per second. It reaches 100 after 200 held
                // frames, about 3.3 s at 60 fps.
                mf_eatingPercentage += 0.5f; 
                if(mf_eatingPercentage >= 100)
                {
                    // The food is destroyed only when something remembered from OnTriggerEnter is
                    // present, so reaching 100 with no food does nothing.
                    if(g_food != null)
                    {
                        Destroy(g_food);
                        GamePlayManager.Instance.IncreaseLevelUpValue("Ate");
                        mg_EatingButton.GetComponent<GUITexture>().enabled = false;
                        mg_eatingBar.GetComponent<GUITexture>().enabled = false;
                    }
                }

                // The eat action itself starts after holding for more than 1 s, long before the
                // bar fills.
                if (!mb_IsEating && (f_EatTouchTimer > f_EatTouchTargetTimer)) {			
                    f_EatTouchTimer = 0;
                    Debug.Log("Enable Eating -- ");
                    b_CanEat = true;
                    Eating (); 	
                }
                return;
            }
        }
        // Due to some nasty reason if need to reset the time.
        f_EatTouchTimer = 0;
        mf_eatingPercentage = 0;
    }

    void Pissing()
    {

        if (b_canPiss && !mb_IsPissing)
        {
            ChangeAnimation(eCHARACTERSTATE.Pissing);
            mp_piss.emit = true;

            mb_IsPissing = true;
            ms_shitPissDetect.PissCheck();
            StartCoroutine(StopPissing(2f));

            // The lock lasts 0.5 s longer than the particle emission, which stops at 2 s.
            StartCoroutine(disablePissing(2.5f));
        }
    }

    IEnumerator StopPissing(float _stopPiss)
    {
        yield return new WaitForSeconds(_stopPiss);
        mp_piss.emit = false;
    }
    IEnumerator disablePissing(float delayTime)
    {
        yield return new WaitForSeconds(delayTime);
        mb_dontMove = false;
        mb_IsPissing = false;
        Debug.Log("Disable Pissing");
        ChangeAnimation(eCHARACTERSTATE.Idle);
    }
    void Shitting()
    {
        if (b_canShit && !mb_IsShit)
        {
            Debug.Log("Chk shit");
            ChangeAnimation(eCHARACTERSTATE.Shitting);
            mb_IsShit = true;
            ms_shitPissDetect.ShitCheck();
            // The dropping appears at 2 s, but the action stays locked until 9 s.
            StartCoroutine(ShitNow(2f));
            StartCoroutine(disableShitting(9f));
        }
    }
    IEnumerator ShitNow(float _startShit)
    {
        yield return new WaitForSeconds(_startShit);
        Instantiate(mg_poopPrefab, mg_buttHole.transform.position, Quaternion.identity);
    }
    IEnumerator disableShitting(float delayTime)
    {
        yield return new WaitForSeconds(delayTime);
        mb_dontMove = false;
        mb_IsShit = false;
        Debug.Log("Disable Shitting");
        ChangeAnimation(eCHARACTERSTATE.Idle);
    }

    void Smelling()
    {
        print("Smell Function");
        if (b_canSmell)
        {
            maudio_smell.Stop();
            b_canSmell = false;
            SetColorForTesting();
        }
        else
        {
            b_canSmell = true;
            SetColorForTesting();
        }
    }
    void Barking()
    {
        if (b_canBark && !mb_IsBark)
        {
            ChangeAnimation(eCHARACTERSTATE.Barking);

            mb_IsBark = true;

            StartCoroutine(disableBarking(1.5f));
        }
    }
    IEnumerator disableBarking(float delayTime)
    {
        yield return new WaitForSeconds(delayTime);
        mb_dontMove = false;
        mb_IsBark = false;

        Debug.Log("Disable Barking");
        ChangeAnimation(eCHARACTERSTATE.Idle);
    }
    void Howling()
    {
        if (b_CanHowl && !mb_IsHowling)
        {
            mb_IsHowling = true;
            Debug.Log("Enable Howling Animation--");
            ChangeAnimation(eCHARACTERSTATE.Howling);
            StartCoroutine(disbaleHowling(1.0f));
        }
    }
    IEnumerator disbaleHowling(float sec)
    {
        yield return new WaitForSeconds(sec);
        mb_dontMove = false;
        ChangeAnimation(eCHARACTERSTATE.Idle);
        mb_IsHowling = false;
        Debug.Log("Disable Howling");

    }
    void DrinkingWater(){

        // check drink animation is locked right now
        if (!mb_IsDrinking) {
            mb_IsDrinking = true;
            Debug.Log ("IS Drinking -- ");
            ChangeAnimation (eCHARACTERSTATE.DrinkingWater);
            GamePlayManager.Instance.IncreaseLevelUpValue("Drank");
            // Thirst is only restored when below max, but the Drank counter increases on every
            // drink.
            if (mf_ThirstyAvaliable < mf_ThirstyMax)
                ChangeThirstProperty (mf_ThirstyMax / 4);
            StartCoroutine(disableWaterDrinking(1.0f));
        }
	}

    IEnumerator disableWaterDrinking(float delayTimer){
        yield return new WaitForSeconds(delayTimer);
        mb_dontMove = false;
        Debug.Log ("Disable Drinking -- ");
        ChangeAnimation(eCHARACTERSTATE.Idle);
        mb_IsDrinking = false;
    }
    /// <summary>
    /// this function will change the animation of the character.
    /// </summary>
    void ChangeAnimation(eCHARACTERSTATE newState)
    {
        // Requests for the state already playing return here, so the clip is not cross-faded again
        // and the death override below is not reached once the state is Death.
        if (newState == mCharacterState) return;

		string _Animation = IdleAnimation.name;
		// While the player is dead, every requested state is replaced by Death, so no other
		// animation can start.
		if (StaticVariables.sv_playerDead)
			newState = eCHARACTERSTATE.Death;

		switch (newState) 
        {
		    case eCHARACTERSTATE.Idle:
                    f_speedOfAnimation = 1;
                    _Animation = IdleAnimation.name;

                    break;

		    case eCHARACTERSTATE.Attack:
                    maudio_attack.Play();
                    f_speedOfAnimation=1;
                    _Animation = AttackAniamtion.name;

                    break;

		    case eCHARACTERSTATE.Death:
                    Debug.Log("Death");
                    maudio_death.Play();
                    f_speedOfAnimation=1; 
                    // The integer overload of Range excludes the upper bound, so it returns 0 or 1
                    // and each death clip has an equal chance.
                    if (UnityEngine.Random.Range(0, 2) == 1)                   
					    _Animation = Death1Aniamtion.name;
                    else
					    _Animation = Death2Aniamtion.name;

                    break;

		    case eCHARACTERSTATE.DrinkingWater:
                    maudio_drink.Play();
                    f_speedOfAnimation=1;
                    _Animation = DrinkAnimation.name;

                    break;

		    case eCHARACTERSTATE.Eating:
                    maudio_eat.Play(); 
                    f_speedOfAnimation=1;
                    _Animation = EatAniamtion.name;

                    break;

		    case eCHARACTERSTATE.Howling:
                    f_speedOfAnimation= 1 ;
                    _Animation = HowlingAnimation.name;

                    break;

		    case eCHARACTERSTATE.Jumping:
                    f_speedOfAnimation=1;
                    _Animation =JumpAniamtion.name;

                    break;

		    case eCHARACTERSTATE.Running:
                    f_speedOfAnimation=1;
                    _Animation = RunAnimation.name;

                    break;

		    case eCHARACTERSTATE.Walking_Front:
                    f_speedOfAnimation=1;
                    _Animation = Walk_FrontAniamtion.name;
                    // Animation speed is set on the clip's state each time, because Walking_Back
                    // plays the same kind of clip with a negative speed.
                    m_Animation[_Animation].speed = 1.0f;

                    break;

		    case eCHARACTERSTATE.Walking_Back:
                    f_speedOfAnimation=0.5f;
                    _Animation = Walk_BackAniamtion.name;
                    // A negative speed plays the clip in reverse for backward walking. The same
                    // applies to Smelling_Back.
                    m_Animation[_Animation].speed = -1.0f;

                    break;
		    case eCHARACTERSTATE.JumpAttack:
                    f_speedOfAnimation=1;
                    _Animation =AttackAniamtion.name;

                    break;

		    case eCHARACTERSTATE.Pissing:
                    maudio_piss.Play();
                    f_speedOfAnimation=1;
                    _Animation =PissingAnimation.name;

                    break;
		    case eCHARACTERSTATE.Smelling_Back:
                    _Animation = SmellingAnimation.name;
                    m_Animation[_Animation].speed = -1;
                    f_speedOfAnimation = 1;
                    break;

		    case eCHARACTERSTATE.Smelling_Front:
                    _Animation = SmellingAnimation.name;
                    m_Animation[_Animation].speed = 1;
                    f_speedOfAnimation =1;
                    break;

            case eCHARACTERSTATE.Resting:
                    _Animation= RestingAnimation.name;
                    break;

            case eCHARACTERSTATE.GetUp:
                    _Animation= GetUpAnimation.name;
                    break;

            case eCHARACTERSTATE.Shitting:
                    maudio_poop.Play();
                    _Animation= ShittingAniamtion.name;
                    break;
            case eCHARACTERSTATE.Barking:
                    maudio_bark.Play();
                    _Animation=BarkingAnimation.name;
                    break;
		}

        mCharacterState = newState;
        if (m_Animation)
            m_Animation.CrossFade(_Animation);
    }

    void Resting()
    {
        if (b_attackMode) {
            f_idleTime = 3.0f;
        }
        f_idleTime -= Time.deltaTime;
        if(f_idleTime <= 0 && !b_resting)
        {
            b_resting=true;
            ChangeAnimation(eCHARACTERSTATE.Resting);
        }
    }

    void GetUp()
    { 
        if(b_resting)
        {
            StopCoroutine("GetUpDelay");
            ChangeAnimation(eCHARACTERSTATE.GetUp);
            StartCoroutine(GetUpDelay(0.5f));
        }
    }

    IEnumerator GetUpDelay(float _wait)
    {
        // The idle countdown is reset as soon as getting up starts, not after the 0.5 s wait.
        f_idleTime = 3.0f;

        yield return new WaitForSeconds (_wait);
        b_resting=false;
    }
  
	void PlayerHealthDecrease () {
			ChangeHealthProperty(-0.1f);
	}

    /// <summary>
    /// This function will change the hungry property of the character.
    /// </summary>
    /// <param name="changeValue"> contains the value to be changed .In normal case it is constant in some case it change dynamically </param>
    void ChangeHungryProperty(float changeValue)
    {
        // In Challenges mode, hunger, thirst and energy never change, while health still does.
        if (StaticVariables.sv_selectedGameMode == "Challenges")
            return;

        if (changeValue > 0)
        {
            Instance.mf_HungryAvaliable += changeValue ;

            // Every positive hunger change also heals a fixed twenty-fifth of max health, whatever
            // the amount.
            ChangeHealthProperty(mf_HealthMax/25);
            if (Instance.mf_HungryAvaliable > Instance.mf_HungryMax)
                Instance.mf_HungryAvaliable = Instance.mf_HungryMax;
        }
        else
        {

            Instance.mf_HungryAvaliable += changeValue;
            // While hunger stays at zero, health loses 0.1 on every call, which is every frame
            // from Update.
            if (Instance.mf_HungryAvaliable <= 0)
            {
                Instance.mf_HungryAvaliable = 0;
                ChangeHealthProperty(-0.1f);
            }
        }
    }
    /// <summary>
    /// This function will change the thirst property of the character.
    /// </summary>
    /// <param name="changeValue"> contains the value to be changed .In normal case it is constant in some case it change dynamically </param>
    void ChangeThirstProperty(float changeValue)
    {
        if (StaticVariables.sv_selectedGameMode == "Challenges")
            return;

        if (changeValue > 0)
        {
            Instance.mf_ThirstyAvaliable += changeValue;
            if (Instance.mf_ThirstyAvaliable > Instance.mf_ThirstyMax)
                Instance.mf_ThirstyAvaliable = Instance.mf_ThirstyMax;
        }
        else
        {
            Instance.mf_ThirstyAvaliable += changeValue;
            if (Instance.mf_ThirstyAvaliable <= 0)
                Instance.mf_ThirstyAvaliable = 0;
        }
    }
    /// <summary>
    /// This function will change the energy property of the character.
    /// </summary>
    /// <param name="changeValue"> contains the value to be changed .In normal case it is constant in some case it change dynamically </param>
    void ChangeEnergyProperty(float changeValue)
    {
        if (StaticVariables.sv_selectedGameMode == "Challenges")
            return;

        if (changeValue > 0)
        {
            Instance.mf_EnergyAvaliable += changeValue;
            if (Instance.mf_EnergyAvaliable > Instance.mf_EnergyMax)
                Instance.mf_EnergyAvaliable = Instance.mf_EnergyMax;
        }
        else
        {

            Instance.mf_EnergyAvaliable += changeValue;
            if (Instance.mf_EnergyAvaliable <= 0)
                Instance.mf_EnergyAvaliable = 0;
        }
    }
    /// <summary>
    /// This function will change the health property of the character.
    /// </summary>
    /// <param name="changeValue"> contains the value to be changed .In normal case it is constant in some case it change dynamically </param>
    void ChangeHealthProperty(float changeValue)
    {
        if (changeValue > 0)
        {
            {
                Instance.mf_HealthAvaliable += changeValue;
                if (Instance.mf_HealthAvaliable > Instance.mf_HealthMax)
                    Instance.mf_HealthAvaliable = Instance.mf_HealthMax;
            }
           
        }
        else
        {
            Instance.mf_HealthAvaliable += changeValue;
            if (Instance.mf_HealthAvaliable <= 0)
            {
                print("Dead");
                StaticVariables.sv_playerDead = true;
                maudio_death.Play();
                ChangeAnimation(eCHARACTERSTATE.Death);
                Instance.mf_HealthAvaliable = 0;
                // The switch to GameOver only happens from Play, so respawn or the challenge
                // death handler is triggered once per death.
                if(GamePlayManager.Instance.mGameState == eGAME_STATE.Play)
                {
                    GamePlayManager.Instance.mGameState = eGAME_STATE.GameOver;
                    if (StaticVariables.sv_selectedGameMode == "Challenges")
                        GameLevelManager.s_gameLevelManager.DeathOfPlayer();
                    else
                        Invoke("ReSpawn", 2);
                }

            }
        }
    }

    void OnTriggerEnter(Collider _col)
    {
        // The drink button only appears when thirst is below max. Leaving the trigger always hides
        // it.
        if (_col.gameObject.tag == "Water" && mf_ThirstyAvaliable < mf_ThirstyMax)
        {
            mg_DrinkWaterButton.GetComponent<GUITexture>().enabled=true;
            mg_DrinkWaterButton.SetActive(true);
        }
        if(_col.gameObject.tag =="Food")
        {
            // The food is remembered even when hunger is full, so a later hold can still destroy
            // it.
            g_food = _col.gameObject;
            if(mf_HungryAvaliable < mf_HungryMax)
            {
                mg_EatingButton.GetComponent<GUITexture>().enabled=true;
                mg_eatingBar.GetComponent<GUITexture>().enabled=true;
                mg_EatingButton.SetActive(true);
            }
        }
    }
    
    void OnTriggerExit(Collider _col)
    {
        if(_col.gameObject.tag == "Water")
        {
            mg_DrinkWaterButton.GetComponent<GUITexture>().enabled=false;
        }
        if(_col.gameObject.tag == "Food")
        {
            mg_EatingButton.GetComponent<GUITexture>().enabled = false;
            mg_eatingBar.GetComponent<GUITexture>().enabled = false;
        }
    }

    void OnTriggerStay(Collider _Col) {
    }
    /// <summary>
    /// This function will be called by UI Buttons to animate and change property of the character.
    /// </summary>
    /// <param name="_animationToDo"> complains the job which need to be done </param>
    public void InputButtonAnimation(string _animationToDo)
    {
        print("Entered Input Animation");

        if (!isJumping) {
            if (!mb_IsDrinking && !mb_IsEating && !mb_IsAttacking && !mb_IsPissing && !mb_IsBark && !mb_IsShit) {
                if (_animationToDo == "Howl") {
                    mb_dontMove = true;
                    v = 0.0f;
                    h = 0.0f;
                    b_CanHowl = true;
                    // Request flags stay set for 0.1 s so that Update sees them for several
                    // frames. Each action's own lock flag stops it from restarting during that
                    // window.
                    Invoke ("AnimationButtonRelease", 0.1f);
                }
            }

            if (!mb_IsAttacking && !mb_IsPissing && !mb_IsBark && !mb_IsDrinking && !mb_IsShit) {
                if (_animationToDo == "Eat") {
                    mb_dontMove = true;
                    v = 0.0f;
                    h = 0.0f;
                    b_CanEat = true;
                    Invoke ("AnimationButtonRelease", 0.1f);
                }
            }

            if (!mb_IsEating && !mb_IsAttacking && !mb_IsPissing && !mb_IsBark && !mb_IsShit) {
                if (_animationToDo == "Drink") {
                    mb_dontMove = true;
                    v = 0.0f;
                    h = 0.0f;
                    b_CanDrink = true;
                    Invoke ("AnimationButtonRelease", 0.1f);
                }
            }
            if (!mb_IsAttacking && !mb_IsBark && !mb_IsDrinking && !mb_IsShit) {
                if (_animationToDo == "Piss") {
                    mb_dontMove = true;
                    v = 0.0f;
                    h = 0.0f;
                    b_canPiss = true;
                    Invoke ("AnimationButtonRelease", 0.1f);
                }
            }
            if (!mb_IsAttacking && !mb_IsPissing && !mb_IsBark) {
                if (_animationToDo == "Shit") {
                    mb_dontMove = true;
                    v = 0.0f;
                    h = 0.0f;
                    b_canShit = true;
                    Invoke ("AnimationButtonRelease", 0.1f);
                }
            }
            if (!mb_IsAttacking && !mb_IsPissing && !mb_IsShit) {
                if (_animationToDo == "Bark") {
                    mb_dontMove = true;
                    v = 0.0f;
                    h = 0.0f;
                    b_canBark = true;
                    Invoke ("AnimationButtonRelease", 0.1f);
                }
            }
            // Drink is also started directly, with none of the lock checks above. DrinkingWater's
            // own guard still stops repeats while drinking.
            if (_animationToDo == "Drink") {
                DrinkingWater ();
                print ("Drink now");
            }

        }
        // Smell toggles on every press and is not blocked by jumping.
        if(!mb_IsAttacking && _animationToDo == "Smell") {
            Debug.Log(this.gameObject.name);
            maudio_smell.Play();
            print("Smell Button Pressed");
            Smelling();
            Invoke ("AnimationButtonRelease", 0.1f);
        }

		if (!mb_IsEating && !mb_IsDrinking && _animationToDo == "Attack" ) {
			b_CanAttack = true;
			Invoke ("AnimationButtonRelease", 0.1f);
		}
        if (_animationToDo == "Jump") {
			b_CanJump = true;
			Invoke ("AnimationButtonRelease", 0.1f);
		}

        if (_animationToDo == "Run")
        {
            RunningHandler();
        }
    }

    /// <summary>
    /// All request flags are cleared together, so overlapping button presses share the same 0.1 s
    /// window.
    /// </summary>
    public void AnimationButtonRelease()
    {
            b_CanHowl = false;
            b_CanEat = false;
            b_CanDrink = false;
            b_canPiss = false;
            b_canShit = false;
            b_canBark = false;
            b_CanJump = false;
            b_CanAttack = false;
    }

	/// <summary>
	/// This function called when the attacking AI over laps with this character.
	/// </summary>
	/// <param name="_enemy">Enemy.</param>
	public void BeingAttacked(GameObject _enemy)
	{
		// The character only turns toward the attacker when there is no movement input. It turns
		// gradually at 5 times deltaTime per call.
		if (v == 0 && h == 0) {
			Vector3 v3_enemyPosition = (_enemy.transform.position - this.transform.position);
			Quaternion q_rotation = Quaternion.LookRotation (v3_enemyPosition);
			// The x and z quaternion components are copied directly from the current rotation.
			q_rotation.x = this.transform.rotation.x;
			q_rotation.z = this.transform.rotation.z;
			this.transform.rotation = Quaternion.Slerp (this.transform.rotation, q_rotation, Time.deltaTime * 5f);
		}
	}
    public void ReSpawn()
    {
        GamePlayManager.Instance.TryFreeMode();
    }
};
