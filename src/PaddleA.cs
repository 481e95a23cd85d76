/*
 * Moves a paddle each physics step: W raises it, and S lowers it, or G when specialBlackFlags is
 * set. Each move is paddleSpeed times paddleSpeedFactor times the boost factor set in Start. On
 * iPhone, touches left of the paddle's screen position also move it. With randomFlag, each
 * direction moves only on about a quarter of steps.
 */
using System;

[System.Serializable]
public class PaddleA : UnityEngine.MonoBehaviour
{
    public float paddleSpeed = 0.5f;
    public float paddleSpeedFactor = 1.0f;
    public bool randomFlag;
    public bool specialBlackFlags;
    public float paddleSpeedGriffinFactor = 1.0f;
    public bool griffinPaddleFlag = true;

    public virtual void Start()
    {
        if (griffinPaddleFlag)
        {
            // With the flag on, default movement per step is 0.5 × 1 × 3 = 1.5 units.
            paddleSpeedGriffinFactor = 3;
            UnityEngine.MonoBehaviour.print("GriffPaddleB: Activated!");
        }
    }

    public virtual void FixedUpdate()
    {
        bool paddleWhiteUp = false;
        bool paddleWhiteDown = false;
        if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.IPhonePlayer)
        {
            foreach (UnityEngine.Touch touch in UnityEngine.Input.touches)
            {
                if (this.CheckClickAtUp(touch.position.x, touch.position.y, true)) paddleWhiteUp = true;
                if (this.CheckClickAtUp(touch.position.x, touch.position.y, false)) paddleWhiteDown = true;
            }
        }

        float y;
        UnityEngine.Vector3 position;
        
        if ((UnityEngine.Input.GetKey(UnityEngine.KeyCode.W)) || (paddleWhiteUp))                        
            if ((!randomFlag) || (randomFlag && (UnityEngine.Random.Range(0,1.0f) < 0.25f)))
            {
                y = transform.position.y + paddleSpeed * paddleSpeedFactor * paddleSpeedGriffinFactor;

                position = transform.position;
                position.y = y;
                transform.position = position;    
            }

        if (((!specialBlackFlags && (UnityEngine.Input.GetKey(UnityEngine.KeyCode.S))) || 
             (specialBlackFlags && (UnityEngine.Input.GetKey(UnityEngine.KeyCode.G)))) || (paddleWhiteDown))            
             if ((!randomFlag) || (randomFlag && (UnityEngine.Random.Range(0,1.0f) < 0.25f)))
             {
                y = transform.position.y - paddleSpeed * paddleSpeedFactor * paddleSpeedGriffinFactor;
                position = transform.position;
                position.y = y;
                transform.position = position;
             }
    }

    /// <summary>
    /// A touch counts only if its x is less than the paddle's screen x plus 20; up needs it above
    /// the paddle, down needs it over 30 pixels below, so a 30-pixel band triggers neither.
    /// </summary>
    public virtual bool CheckClickAtUp(float px, float py, bool up)
    {
        UnityEngine.Vector3 screenPosition = UnityEngine.Camera.main.WorldToScreenPoint(transform.position);                 
        if ( screenPosition.x + 20 > px )
        {
            UnityEngine.MonoBehaviour.print("go on");
            
            float bottomTolerance = 30f;            
            return ((up) && (screenPosition.y < py)) || ((!up) && (screenPosition.y - bottomTolerance > py));
        }
        return false;
    }

    public virtual void OnTriggerEnter(UnityEngine.Collider other)
    {        
    }
}
