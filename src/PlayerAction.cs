/*
 * Each physics step checks for ground, sets direction and facing from the arrow or A/D keys, runs
 * attacks, starts a jump on Space, Up or W, then turns the flags into animator calls. An attack
 * blocks jumping, and being airborne or falling cancels an attack.
 */
using UnityEngine;

/// <summary>
/// Reads keys in FixedUpdate and moves the transform in Update; move_flag carries the chosen
/// direction between the two loops, and attack3Pressed carries an L press the other way.
/// </summary>
public class PlayerAction : MonoBehaviour
{
    public float move_flag;
    public bool jump_flag;
    public float speed;
    public float height;
    public bool isOnGround;
    public bool isJump;
    public bool isAttack;
    public bool isMove;
    public bool isFalling;
    private bool jumpStarted;
    private bool attack3Pressed;
    public bool isFacingRight = true;
    public PlayerCtrl playerCtrl; 
    
    private Rigidbody2D rb;
    private Animator animator;

    public Transform targetTransform;
    
    public Sound sound;

    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        animator = GetComponent<Animator>();
        playerCtrl = GetComponent<PlayerCtrl>();
        sound = GameObject.FindGameObjectWithTag("Sound").GetComponent<Sound>();
    }

    
    void Update()
    {
        // move_flag is -1, 0 or 1, so with speed 5 and move_flag -1 the object moves 5 units left
        // per second at any frame rate.
        transform.Translate(Vector3.right * speed * move_flag * Time.deltaTime);
        // A press lasts one frame, which may hold no physics step or several, so it is kept for
        // the next step.
        if(Input.GetKeyDown(KeyCode.L))
        {
            attack3Pressed = true;
        }

    }
    void LateUpdate()
    {
        
    }
    private void FixedUpdate()
    {
        IsOnGround();
        Debug.Log(Input.GetAxis("Horizontal"));
        if((Input.GetKey(KeyCode.LeftArrow))||(Input.GetKey(KeyCode.A)))
        {
            // A negative x scale mirrors the sprite to face left; both branches use magnitude 3,
            // so the size stays the same.
            transform.localScale = new Vector3(-3,3,3);
            move_flag = -1 ;
            isMove = true;
        }
        else if(Input.GetKey(KeyCode.RightArrow) || (Input.GetKey(KeyCode.D)))
        {
            transform.localScale = new Vector3(3,3,3);
            move_flag = 1;
            isMove = true;
        }
        else
        {
            move_flag = 0;
            isMove = false;
        }

        // Attacking reads attack3Pressed before the next line clears it, so one L press starts
        // Attack3 on a single step only.
        Attacking();
        attack3Pressed = false;
        // An attacking character does not count as moving, so PlayAnimation leaves the Move
        // parameter alone during an attack.
        if(isAttack)
        {
            isMove = false;
        }
        // Landing clears the air states before the jump check, so a jump can begin on the same
        // step the ray first finds ground.
        if(isOnGround)
        {
            isFalling = false;
            isJump = false;
        }
        if(!isAttack)
        {
           if(!isJump)
            {   
                if((Input.GetKey(KeyCode.Space) || Input.GetKey(KeyCode.UpArrow)|| Input.GetKey(KeyCode.W)))
                {
                    if (isOnGround)
                    {
                        // Only the vertical velocity is set; sideways motion comes from Translate
                        // in Update.
                        rb.velocity = new Vector2(rb.velocity.x, height); 
                        isJump = true;
                        jumpStarted = true;
                        isFalling = false;
                        isMove = false;
                    }
                    
                }
            }
        }
        
        // Below -0.5 the body counts as falling, and clearing the other flags lets PlayAnimation
        // pick the Falling trigger.
        if(!isOnGround && rb.velocity.y < -0.5f)
        {
            isFalling = true;
            isJump = false;
            isMove = false;
            isAttack = false;
        }

        PlayAnimation();

    }
   
    

    /// <summary>
    /// Checks states in the order falling, jump, move, idle, and acts only on the first one that
    /// holds.
    /// </summary>
    void PlayAnimation()
    {
        if (isFalling)
        {
            animator.SetTrigger("Falling");
        }
        else {
            if (isJump)
            {
                // The trigger and jump sound play once, on the step the jump starts.
                if (jumpStarted)
                {
                    jumpStarted = false;
                    animator.SetTrigger("Jump");
                    sound.SetSFXVolume(0.2f);
                    sound.PlaySFX(sound.jumpClip);
                }
            }
            else {
                if (isMove)
                {
                    animator.SetFloat("Move", Mathf.Abs(move_flag));
                }

                
                else {

                    // Only isAttack can still be true at this point, so Idle is skipped while an
                    // attack runs.
                    if (!isAttack && !isFalling && !isJump && !isMove)
                    {
                        animator.SetTrigger("Idle");
                        animator.SetFloat("Move", 0);
                    }
                }
            }
        }
    }

     /// <summary>
     /// Clears the attack when airborne, or once layer 0's current state has played through
     /// (normalizedTime at least 1). It then sets the attack again for a held J or K or a pending L
     /// press, so holding J sets the Attack trigger on every step.
     /// </summary>
     void Attacking()
    {
        if(!isOnGround)
        {
            isAttack = false;
            return;
        }
        if(isAttack)
        {
            if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f)
            {
                isAttack = false;
            }
        }
        if(Input.GetKey(KeyCode.J))
        {   
            isAttack = true;
            animator.SetTrigger("Attack");
           
        }
        if(Input.GetKey(KeyCode.K))
        {
            isAttack = true;
            animator.SetTrigger("Attack2");
        }
        if(attack3Pressed)
        {
            isAttack = true;
            animator.SetTrigger("Attack3");
        }
        
    }
    private void flip()
    {
        Debug.Log("In flip");
        Debug.Log("isFacingRight = " + isFacingRight + "\nMove flag = " + move_flag);
        // Acts only when the move direction opposes the facing; negating x flips the sprite
        // whatever its current magnitude.
        if(isFacingRight && move_flag == -1 || !isFacingRight && move_flag == 1)
        {
            Debug.Log("In CONDITION");
            isFacingRight = !isFacingRight;
            Vector3 localScale = transform.localScale;
            localScale.x *= -1;
            transform.localScale =localScale;
            Debug.Log("In flip" +transform.localScale.x);
        }

        
    }
    /// <summary>
    /// A ray of 1.1 units straight down from the object's position that hits anything on the Ground
    /// layer means grounded.
    /// </summary>
    public void IsOnGround()
    {
        Debug.DrawLine(transform.position, transform.position + Vector3.down * 1.1f);
        if (Physics2D.Raycast(transform.position, Vector2.down, 1.1f, LayerMask.GetMask("Ground")).collider)
        {
            isOnGround = true;
        }
        else {
            isOnGround = false;
        }

    }
}
