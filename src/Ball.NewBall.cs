using System;

public partial class Ball
{
    /// <summary>
    /// Relaunches the ball from the centre with the start step and speed, and sets the paddle sizes.
    /// </summary>
    public virtual void NewBall()
    {
        UnityEngine.Vector3 temp;
        temp = transform.position;
        temp.x = 0.0f;
        temp.y = 0.0f;
        transform.position = temp;

        direction = new UnityEngine.Vector2(-0.2f, 0.1f);
        speedFactorWhite = 1.0f;
        LevelSetUp();
    }
}
