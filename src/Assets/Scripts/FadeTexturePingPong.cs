/*
 * On Start, runs a looping linear pingPong sTween.fadeTo on this object at animationRate.
 */
using UnityEngine;

public class FadeTexturePingPong : MonoBehaviour {
    public float animationRate = 1;


    void Start() {
        Setup();
    }

    void Setup() {
        sTween.fadeTo(this.gameObject, animationRate, 0.0f, 0.0f, sTween.EasingType.linear, sTween.LoopType.pingPong);
    }
}
