/*
 * Drifts each object's own texture offset along a randomized wobbling path, but only in frames
 * where sTween.IsMoving reports the parent object or the main camera. Start picks a random phase
 * and bias, and LateUpdate advances the time and adds rate times deltaTime.
 */
using UnityEngine;

public class ScrollingUVsRandom : MonoBehaviour
{
    public int materialIndex = 0;
    public Vector2 uvAnimationRate = new Vector2 (0.0f, 0.0f);
    public string textureName = "_MainTex";

    public float totalTime = 0f;
    private float offsetX = 0;
    private float offsetY = 0;
    void Start()
    {
        totalTime = Random.Range(0f, 1f);
        offsetX = -0.5f + Random.Range(0f, 1f);
        offsetY = -0.5f + Random.Range(0f, 1f);
    }
    void Update()
    {
    }


    void LateUpdate () {
        if(renderer.enabled){

            // Needs a parent transform; with no main camera and an idle parent, the frame is
            // skipped.
            if(!sTween.IsMoving(this.gameObject.transform.parent.gameObject))
            {
                if(Camera.main == null || !sTween.IsMoving(Camera.main.gameObject))
                {
                    return;   
                }
            }

            Vector2 uvOffset = renderer.material.mainTextureOffset;
            totalTime = totalTime + Time.deltaTime;
            // The rate is the sine and cosine of elapsed time plus biases in [-0.5, 0.5]: at
            // totalTime 0 with offsetX 0.2, rate.x is 0.2.
            uvAnimationRate.x = Mathf.Sin(totalTime) + offsetX;
            uvAnimationRate.y = Mathf.Cos(totalTime) + offsetY;
            uvOffset += (uvAnimationRate * Time.deltaTime);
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
            renderer.material.SetTextureOffset(textureName, uvOffset);
        }
    }
}
