/*
 * Drives the player from an on-screen joystick and button callbacks. While the player lives,
 * Update reads the stick and then runs movement, crouch, jump, ground check and animator updates
 * in that order. The jump and fire buttons only set flags, which the next Update uses and clears.
 * Speed, jump force and extra jumps are read from GameManager's static stats, so those must be
 * filled before Start. Hits on the harm layer go through PlayerHealth, which calls back into
 * Damage and life.
 */
using UnityEngine;

public class PlayerMovement : MonoBehaviour
{
    public Joystick js;
    [Header("动画")]
    private Animator anim;
    [Header("状态")]
    private bool isDie=false;
    private bool shoot=true;
    public bool isOnGround;
    public bool isWalking;
    public bool isCrouch;
    public bool isJumping;
    public bool stoneAttack;
    public float crouchFloat;
    private int walkID;
    private int jumpID;
    private int crouchID ;
    private int attackID;
    private int y_VelocityID;
    private int crouchFloatID;
    private int crouchAttackID;
    private int harmID;
    private int dieID;
    [Header("参数数值")]
    public float moveSpeed;
    public float jumpNum;   
    Vector2 sizeNow;
    Vector2 offsetNow;
    float direction;
    float yvelocity;
    public LayerMask groundLayer;
    public LayerMask harmLayer;
    [Header("compentant获取")]
    private BoxCollider2D coll;
    private Rigidbody2D rg;
    [Header("按键")]
    public float sprintSpeed;
    [Header("按键")]
    public float upForce;
    bool jumpPressed;
    bool attackPressed;
    bool crouchPressed;
    public int horizential;

    /// <summary>
    /// sizeNow and offsetNow keep the standing collider shape, so crouching always halves the full
    /// size instead of compounding. The hashes match the animator parameter names.
    /// </summary>
    void Start()
    {
        coll = GetComponent<BoxCollider2D>();
        rg = GetComponent<Rigidbody2D>();
        anim = GetComponent<Animator>();
        sizeNow = coll.size;
        offsetNow = coll.offset;
        walkID = Animator.StringToHash("walk");
        jumpID = Animator.StringToHash("jump");
        crouchID = Animator.StringToHash("Crouch");
        attackID = Animator.StringToHash("attack");
        y_VelocityID = Animator.StringToHash("y_Velocity");
        crouchFloatID = Animator.StringToHash("crouch");
        crouchAttackID = Animator.StringToHash("crouchAttack");
        harmID = Animator.StringToHash("harm");
        dieID = Animator.StringToHash("die");
        jumpNum = GameManager.jumpNum;
        moveSpeed = GameManager.playerMoveSpeed;
        upForce = GameManager.playerUpForce;
    }
    void Movement()
    {
        yvelocity = rg.velocity.y;
        // Stick values within ±0.2 count as no input. Direction is only ever -1, 0 or 1, so speed
        // does not scale with how far the stick is pushed.
        if (js.Horizontal > 0.2f)
        {
            direction = 1;
        }
        else if (js.Horizontal < -0.2f)
        {
            direction = -1;
        }
        else
        {
            direction = 0;
        }


        TurnBody();
        // Only horizontal velocity is set; the vertical part is carried over so gravity and jumps
        // are kept.
        rg.velocity = new Vector2(direction * moveSpeed, yvelocity);
        if (direction != 0 && isOnGround)
        {
            isWalking = true;

        }
        else
        {
            isWalking = false;
            AudioManager.Walk(false);
            
        }
        //算上y的重力

    }
    public void WalkAudio()
    {
        AudioManager.Walk(true);
    }
    //转身
    void TurnBody()
    {
        // With no input the scale is left alone, so the player keeps facing the last direction.
        // PlayerAttack reads this scale sign to aim.
        if (direction > 0)
            transform.localScale = new Vector2(1, 1);
        else if (direction < 0)
            transform.localScale = new Vector2(-1, 1);
    }
    //跳跃判定
    public void Jump0()
    {
        jumpPressed = true;
        
    }
    //射击
    public void Canshoot(bool sh)
    {
        shoot = sh;
    }
    public void Fire0()
    {
        if (shoot) { 
        attackPressed = true;
        }

    }
    // Update is called once per frame
    void Update()
    {
        if(js.Vertical< -0.3f)
        {
            crouchPressed = true;
        }
        else
        {
            crouchPressed = false;
        }
        // Ground runs after Jump, so Jump and Crouch act on the ground flag from the previous
        // frame's rays.
        if (!isDie)
        {
            Movement();

            Crouch();

            Jump();

            Ground();

            Anim();
        }

    }

    //Raycast 判定
    void Ground()
    {
        Vector2 pos = transform.position;
        Vector2 sizeNow = coll.size;
        // The rays start at the left and right edges of the collider's width, level with the
        // transform, and reach 0.2 down. A hit from either one counts as grounded, so standing on
        // an edge still counts.
        RaycastHit2D raycastHit2DR = Physics2D.Raycast(new Vector2(pos.x + sizeNow.x / 2, pos.y), Vector2.down, 0.2f, groundLayer);
        RaycastHit2D raycastHit2DL = Physics2D.Raycast(new Vector2(pos.x - sizeNow.x / 2, pos.y), Vector2.down, 0.2f, groundLayer);

        //调试
        Color colorR = Color.red;
        Color colorL = Color.red;
        if (raycastHit2DR)
        {

            colorR = Color.blue;
        }
        if (raycastHit2DL)
        {
            colorL = Color.blue;
        }
        Debug.DrawRay(new Vector2(pos.x + sizeNow.x / 2, pos.y), Vector2.down, colorR);
        Debug.DrawRay(new Vector2(pos.x - sizeNow.x / 2, pos.y), Vector2.down, colorL);
        //交易raycast碰撞体数值，修改角色状态
        if (raycastHit2DR || raycastHit2DL)
        {
            isOnGround = true;
        }
        else
        {
            isOnGround = false;
        }


    }

    //跳跃
    void Jump()
    {
        if (isOnGround)
        {
            isJumping = false;
            
            // While grounded, the extra-jump count refills every frame from GameManager.jumpNum.
            jumpNum = GameManager.jumpNum;
        }
        else
        {
            isJumping = true;
        }

        // A ground jump also spends one from the count, but if the ground flag is still true on
        // the next frame the count refills. An air jump needs a count above 0. Both set vertical
        // speed to upForce rather than adding to it.
        if (jumpPressed && isOnGround)
        {
            
            jumpPressed = false;
            rg.velocity = new Vector2(rg.velocity.x, upForce);
            jumpPressed = false;
            jumpNum--;
            AudioManager.jumpVoice();
        }
        else if (jumpNum > 0 && jumpPressed && !isOnGround)
        {
            jumpPressed = false;
            rg.velocity = new Vector2(rg.velocity.x, upForce);
            jumpNum--;
            AudioManager.jumpVoice();
        }
        // An unused press is dropped, so pressing in the air with no jumps left does not jump on
        // landing.
        jumpPressed = false;
    }
    //蹲起
    void Crouch()
    {
        // A ray of 1.3 up from the standing offset checks for a ceiling. While it hits, the short
        // shape stays even after crouch is released.
        RaycastHit2D raycastHit2DUP = Physics2D.Raycast((Vector2)transform.position + offsetNow, Vector2.up, 1.3f, groundLayer);
        Debug.DrawRay(transform.position + (Vector3)offsetNow, Vector2.up, Color.red);
        //蹲下 切换体积 偏移
        if (isOnGround && crouchPressed)
        {

            isCrouch = true;
            coll.size = new Vector2(sizeNow.x, sizeNow.y / 2);
            coll.offset = new Vector2(offsetNow.x, offsetNow.y / 2);
        }
        //非进行切换体积 偏移
        else if (!raycastHit2DUP)
        {
            isCrouch = false;
            coll.size = sizeNow;
            coll.offset = offsetNow;

        }
    }

    void Anim()
    {
        anim.SetBool(jumpID, isJumping);
        anim.SetFloat(y_VelocityID, rg.velocity.y);
        anim.SetBool(walkID, isWalking);
        anim.SetBool(crouchID, isCrouch);
        anim.SetBool(attackID, attackPressed);
        if ( isCrouch )
        {
            anim.SetBool(attackID, attackPressed);
            if ( isWalking)
            {
                anim.SetFloat(crouchFloatID, 1f);
            }
            else
            {
                anim.SetFloat(crouchFloatID, 0);
            }
        }
        
        // Clearing the flag here makes the attack flag last a single frame.
        attackPressed = false;

    }


    void OnCollisionEnter2D(Collision2D collision)
    {
        // Checks the whole collider against harmLayer rather than the colliding object, so any
        // contact made while already touching the harm layer deals 1 damage.
        if (coll.IsTouchingLayers(harmLayer))
        {
            AudioManager.Blood();
            anim.SetTrigger(harmID);
            PlayerHealth.Damage(1);
        }
    }
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (coll.IsTouchingLayers(harmLayer))
        {
            AudioManager.Blood();
            anim.SetTrigger(harmID);
            PlayerHealth.Damage(1);
        }
    }
    public void Damage()
    {

        AudioManager.Blood();
        AudioManager.harmVoice();
        anim.SetTrigger(harmID);
    }
    public void life()
    {
        GameManager.Losser();
        AudioManager.dieVoice();
        isDie = true;
        // Going kinematic and disabling the collider stop physics and further hits. The object is
        // destroyed 1.5 s later through setact.
        rg.bodyType = RigidbodyType2D.Kinematic;
        coll.enabled = false;
        anim.SetBool(dieID, true);
        Invoke("setact", 1.5f);

    }
    private void setact()
    {
        
        Destroy(gameObject);
    }
}
