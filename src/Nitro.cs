/*
 * Pushes the parent Rigidbody forward while active and toggles its particle effects, switched
 * through a callback registered with GameGUI.
 */
using UnityEngine;

public class Nitro : MonoBehaviour
{
    Rigidbody body;
    public bool IsActive = false;

    [Range(-2, 2)]
    public float TiltX = 0;
    [Range(-2, 2)]
    public float TiltY = 0;
    [Range(-2, 2)]
    public float TiltZ = 0;


    public float ThrustForce = 10f;

    void Awake() {
        SetEffects(false);
        GameGUI.RegisterP("OnOffNitro", new GameGUI.GUIVal.valwithparam(OnOffNitro));
    }
    // Use this for initialization
    void Start()
    {
        body = GetComponentInParent<Rigidbody>();
    }

    void FixedUpdate()
    {
        if (IsActive)
            body.AddForce(body.transform.forward * ThrustForce * body.mass);
    }

    void OnOffNitro(object[] objs) {
        SetEffects((bool)objs[0]);
    }

    public void SetEffects(bool b)
    {
        ParticleSystem[] targets = GetComponentsInChildren<ParticleSystem>();
        foreach (var obj in targets)
        {
            if (b)
                obj.Play();
            else
                obj.Stop();
            // The child objects of each particle system are shown or hidden along with it.
            foreach (Transform child in obj.transform)
            {
                child.gameObject.SetActive(b);
            }
        }
        IsActive = b;
    }
}
