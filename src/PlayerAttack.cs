/*
 * Holds the player's stone count, shown on a label every frame, and spawns thrown stones and a
 * short-lived blood effect.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerAttack : MonoBehaviour
{
    public GameObject stone;
    public GameObject blood;
    public GameObject saw;
    Rigidbody2D stoneRb;
    public int bomb;
    public saw ss;
    public Text bi;
    // Start is called before the first frame update
    void Start()
    {
        bomb = 0;
    }

    // Update is called once per frame
    void Update()
    {
        bi.text = (bomb).ToString();
    }
    //远程攻击
    public void StoneAttack()
    {
        if (bomb > 0)
        {
            bomb--;
            // The stone spawns 0.6 ahead in the facing direction, taken from the scale sign, and 2
            // units up. The impulse (5 × facing, 15) throws it forward and high, and it is
            // destroyed after 5.5 s.
            GameObject go = Instantiate(stone, new Vector2(transform.position.x + 0.6f * transform.localScale.x, transform.position.y + 2f), Quaternion.identity);
            stoneRb = go.GetComponent<Rigidbody2D>();
            stoneRb.AddForce(new Vector2(5 * transform.localScale.x, 15), ForceMode2D.Impulse);
            Destroy(go, 5.5f);
        }
        

    }
    public void Blood()
    {
        GameObject go = Instantiate(blood, (Vector2)transform.position + new Vector2(0, 1.6f), Quaternion.identity);
        Destroy(go, 0.35f);
    }
}
