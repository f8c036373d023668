/*
 * Destroys its GameObject after destroyTime seconds. With fadeOut set, a TweenAlpha first fades it
 * from 1 to 0 over the final 0.2 seconds; both fields must be set before Start runs.
 */
using UnityEngine;

public class AutoDestroy : MonoBehaviour
{

    public bool fadeOut = false;
    public float destroyTime = 1f;

    void Start()
    {
        if (fadeOut)
        {
            TweenAlpha tween = this.gameObject.AddComponent<TweenAlpha>();
            tween.from = 1;
            tween.to = 0;
            // Example: destroyTime 1 gives delay 0.8 and duration 0.2, so the fade finishes and
            // onFinish destroys the object at about 1 second.
            tween.delay = destroyTime - 0.2f;
            tween.duration = 0.2f;
            tween.PlayForward();
            EventDelegate.Add(tween.onFinished, onFinish);
        }
        else
        {
            Destroy(this.gameObject, destroyTime);
        }
    }

    void onFinish()
    {
        Destroy(this.gameObject);
    }

    // Update is called once per frame
    void Update()
    {
	
    }
}
