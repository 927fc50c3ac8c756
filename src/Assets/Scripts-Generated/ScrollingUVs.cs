/*
 * Scrolls a renderer's shared material texture offset at a fixed rate, once per frame for each
 * material name. The static doneAlready list is cleared in every Update and filled in LateUpdate,
 * which runs after all Updates, so renderers sharing a material do not add the rate twice.
 */
using System.Collections.Generic;
using UnityEngine;

public class ScrollingUVs : MonoBehaviour
{
    public int materialIndex = 0;
    public Vector2 uvAnimationRate = new Vector2 (1.0f, 0.0f);
    public string textureName = "_MainTex";

    void Update ()
    {
        ScrollingUVs.doneAlready.Clear();
    }



    static List<string> doneAlready = new List<string>();
    void LateUpdate () {
        if (doneAlready.Contains(renderer.sharedMaterial.name))
        {
            return;
        }

        if(renderer.enabled)
        {
            Vector2 uvOffset = renderer.sharedMaterial.mainTextureOffset;
            uvOffset += (uvAnimationRate * Time.deltaTime);
            // Wrapping by 100 whole units keeps the float offset small, and a repeating texture
            // looks the same.
            if (uvOffset.y >= 100.0f)
            {
                uvOffset.y -= 100.0f;
            }
            if (uvOffset.y <= -100.0f)
            {
                uvOffset.y += 100.0f;
            }
            if (uvOffset.x >= 100.0f)
            {
                uvOffset.x -= 100.0f;
            }
            if (uvOffset.x <= -100.0f)
            {
                uvOffset.x += 100.0f;
            }
            renderer.sharedMaterial.SetTextureOffset (textureName, uvOffset);
            doneAlready.Add(renderer.sharedMaterial.name);
        }
        
    }
}
