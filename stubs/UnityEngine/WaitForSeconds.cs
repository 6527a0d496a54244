// Unity stand-in (the engine is not here): a coroutine yielding this resumes once the game time
// has passed.
namespace UnityEngine;

public class WaitForSeconds
{
    internal float until;

    public WaitForSeconds(float seconds)
    {
        until = Time.time + seconds;
    }
}
