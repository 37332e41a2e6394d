/*
 * Moves this object 0.9 to 1 unit up from its start when Kill is called, then back after 3 s. Each
 * move runs in a loop inside one call, so it completes before the method returns.
 */
using UnityEngine;

public class Sarh2 : MonoBehaviour
{
    Vector2 ObjPos;
    // Start is called before the first frame update
    void Start()
    {
       ObjPos= transform.position;
    }
    public void Kill()
    {
        AudioManager.Stub();
        
            while (transform.position.y-ObjPos.y < 0.9f)
            {

                transform.position = Vector2.Lerp(transform.position, ObjPos+new Vector2(0,1), 0.001f);
            }
           
        Invoke("Back", 3f);
    }
    public void Back()
    {
        AudioManager.Stub();
        
        while (transform.position.y - ObjPos.y > 0.1f)
        {
            
            transform.position = Vector2.Lerp(transform.position,ObjPos, 0.001f);
        }
        
    }
    
    
    
    
    // Update is called once per frame
    void Update()
    {
        
    }
}
