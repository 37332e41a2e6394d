/*
 * Scales the canvas by screen height over 1080, so a 720-pixel screen gives 0.667.
 */
using UnityEngine;
using UnityEngine.UI;
public class SetUI : MonoBehaviour
{
    //检测屏幕大小，改变试图
    private int screenWidth;
    private int screenhight;
    void Start()
    {
        screenhight = Screen.height;
        print(screenhight);
        GetComponent<CanvasScaler>().scaleFactor=screenhight / 1080f;
    }


    void Update()
    {

    }
}
