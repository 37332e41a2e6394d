/*
 * Starts the platform's animator once the player is both above it and touching its box collider.
 * The animator is off from Awake until then and is never turned off again.
 */
using UnityEngine;

public class PlatFormBreak : MonoBehaviour
{
    Animator animator;
    bool istouching;
    public LayerMask playerLayer;
    void Awake()
    {
        animator = GetComponent<Animator>();
        animator.enabled = false;
        istouching = false;
    }

    // Update is called once per frame
    void Update()
    {
        // Two short upward rays start 0.6 left and right of centre and 0.4 above it, so a player
        // standing at either end counts.
        RaycastHit2D raycastHit2DUP = Physics2D.Raycast(transform.position + new Vector3(0.6f, 0.4f, 0), Vector2.up, 0.2f, playerLayer);
        RaycastHit2D raycastHit2DUP2 = Physics2D.Raycast(transform.position + new Vector3(-0.6f, 0.4f, 0), Vector2.up, 0.2f, playerLayer);
        if (raycastHit2DUP||raycastHit2DUP2)
        {
            istouching = true;
        }
        else
        {
            istouching = false;
        }

        if (gameObject.GetComponent<BoxCollider2D>().IsTouchingLayers(playerLayer) && istouching)
        {
            animator.enabled = true;
        }
    }
    public void destory()
    {
        Destroy(gameObject);
    }

}
