/*
 * Moves a paddle each physics step by paddleSpeed times a boost factor while an arrow key is held.
 * On iPhone, touches right of the paddle also move it by paddleSpeed alone. Keys and touches add
 * up within the same step.
 */
using System;

[System.Serializable]
public class PaddleB : UnityEngine.MonoBehaviour
{
    public float paddleSpeed = 0.5f;
    public float paddleSpeedGriffinFactor = 1.0f;
    public bool griffinPaddleFlag = true;

    public virtual void Start()
    {
        if (griffinPaddleFlag)
        {
            // With the flag on, one key step moves 0.5 × 4 = 2 units.
            paddleSpeedGriffinFactor = 4;
            UnityEngine.MonoBehaviour.print("GriffPaddleA: Activated!");
        }
    }

    public virtual void FixedUpdate()
    {
        float y;
        UnityEngine.Vector3 position;

        if (UnityEngine.Input.GetKey(UnityEngine.KeyCode.UpArrow))
        {
            y = transform.position.y + paddleSpeed * paddleSpeedGriffinFactor;

            position = transform.position;
            position.y = y;
            transform.position = position;
        }

        if (UnityEngine.Input.GetKey(UnityEngine.KeyCode.DownArrow))                        
        {
            y = transform.position.y - paddleSpeed * paddleSpeedGriffinFactor;

            position = transform.position;
            position.y = y;
            transform.position = position;
        }

        if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.IPhonePlayer)
        {
	        foreach( UnityEngine.Touch touch in UnityEngine.Input.touches)
        	{
                this.DoClickAt(touch.position.x, touch.position.y);
            }
        }
    }

    /// <summary>
    /// A touch with x greater than the paddle's screen x minus 20 moves it paddleSpeed units: up
    /// when above, down when over 30 pixels below. Both screen points count y from the bottom.
    /// </summary>
    public virtual void DoClickAt(float px, float py)
    {
        UnityEngine.Vector3 screenPosition = UnityEngine.Camera.main.WorldToScreenPoint(transform.position);                 
        if ( screenPosition.x - 20 < px )
        {
            float bottomTolerance = 30f;
            float y;
            UnityEngine.Vector3 position;

            if (screenPosition.y < py)
            {
                y = transform.position.y + paddleSpeed;
                position = transform.position;
                position.y = y;
                transform.position = position;
            }

            if (screenPosition.y - bottomTolerance > py)
            {
                y = transform.position.y - paddleSpeed;
                position = transform.position;
                position.y = y;
                transform.position = position;
            }
        }
    }

    public virtual void OnTriggerEnter(UnityEngine.Collider other)
    {        
    }
}
