/*
 * Unity component exposing four GameObject references that can be assigned in the Inspector.
 */
using UnityEngine;

public class BodyController : MonoBehaviour {
    public GameObject HeadMask;
    public GameObject HandMask;
    public GameObject EffectMask;
    public GameObject TrailMask;
    public void Hitted()
    {
    }
}
