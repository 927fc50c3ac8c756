/*
 * Resizes and positions a legacy GUITexture each frame to fit the screen by rewriting its
 * pixelInset from the texture size, the chosen scale mode and the vertical alignment. Awake and
 * Update both call ScaleImage, so the layout follows changes in screen size.
 */
using UnityEngine;

public class ScaleGUITexture : MonoBehaviour
{
    public enum scaleEnum
    {
        fitWidth,
        fitHeight,
        fitBoth,
        none
    }
    public enum alignmentEnum
    {
        top,
        bottom,
        none
    }

    public scaleEnum scaleType;
    public alignmentEnum alignmentType;

    void Awake()
    {
        //first adjust the scale
        ScaleImage();	
    }

    void Update()
    {
        ScaleImage();
    }

    private void ScaleImage ()
    {
        int width = guiTexture.texture.width;
        int height = guiTexture.texture.height;
        int newWidth = width;
        int newHeight = height;

        // fitWidth keeps the aspect ratio: a 512x256 texture on a 1024-wide screen gives ratio 2
        // and size 1024x512; the none mode keeps the texture's own size.
        if(scaleType == scaleEnum.fitWidth){
            float ratio = (float)Screen.width / (float)width;
            newWidth = Screen.width;
            newHeight = (int)(ratio * height);
        }else if(scaleType == scaleEnum.fitHeight){
            float ratio = (float)Screen.height / (float)height;
            newHeight = Screen.height;
            newWidth = (int)(ratio * width);
        }else if(scaleType == scaleEnum.fitBoth){
            newWidth = Screen.width;
            newHeight = Screen.height;
        }

        //now the position
        int x = (int)guiTexture.pixelInset.x;
        int y = (int)guiTexture.pixelInset.y;
        if(alignmentType == alignmentEnum.top){
            x = 0;
            // Top alignment puts the bottom edge at Screen.height - newHeight, e.g. 768 - 512 =
            // 256.
            y = Screen.height - newHeight;
        }else if(alignmentType == alignmentEnum.bottom){
            x = 0;
            y = 0;
        }
        // Centres horizontally using integer division, e.g. an 800-wide screen and a 600-wide
        // image give x = 400 - 300 = 100.
        x = (int)Screen.width / 2 - newWidth / 2;
        //apply the changes
        this.transform.localScale = Vector3.zero;
        guiTexture.pixelInset = new Rect(x, y, newWidth, newHeight);
    }
}
