using System;

/// <summary>
/// Plain serializable settings rather than a component, so it is held as a field by whatever uses
/// it.
/// </summary>
[Serializable]
public class CharacterMotorSliding
{
    // Does this character sometimes slide uncontrollably down very steep slopes?

    public bool enabled;
    // How fast does this character slide?

    public float slidingSpeed;
    // How much can you move this character when he is sliding down a slope? (0 means no movement, 1 means normal movement)

    public float sidewaysControl;
    // This lets you scale (usually scale down to something like 0.4) the speed first computed by CharacterMotor and then gets it to slow down now that you're on a slope and you slide down it

    public float speedControl;

    /// <summary>
    /// Defaults: sliding is on, speed is 15, sideways control is full, and slope speed is scaled to
    /// 0.4.
    /// </summary>
    public CharacterMotorSliding()
    {
        enabled = true;
        slidingSpeed = 15f;
        sidewaysControl = 1f;
        speedControl = 0.4f;
    }
}
