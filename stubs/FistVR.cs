// Stand-in for the game; a magazine's own start-up is not reproduced.
using System.Collections.Generic;

namespace FistVR;

public enum FireArmRoundType { Pistol, Rifle }

public enum FireArmRoundClass { Ball, Tracer }

public class FVRFireArmMagazine : UnityEngine.MonoBehaviour
{
    public int m_capacity;
    public FireArmRoundType RoundType;
    public FVRMagazineLoadingPattern DefaultLoadingPattern;
    public virtual void Awake() { }
    public class FVRMagazineLoadingPattern { public FireArmRoundClass[] Classes; }
}

public static class AM
{
    public static readonly Dictionary<FireArmRoundType, FireArmRoundClass> DefaultRoundClasses = new();
    public static FireArmRoundClass GetDefaultRoundClass(FireArmRoundType type) => DefaultRoundClasses[type];
}
