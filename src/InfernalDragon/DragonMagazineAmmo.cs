using FistVR;

namespace InfernalDragon
{
    // Magazine that fills its DefaultLoadingPattern with the default round class for
    // its round type, one entry per round of capacity, before the base Awake runs.
    public class DragonMagazineAmmo : FVRFireArmMagazine
    {
        public override void Awake()
        {
            // A capacity of zero gives an empty pattern, and a negative capacity throws.
            var classes = new FireArmRoundClass[m_capacity];
            var defaultClass = AM.GetDefaultRoundClass(RoundType);
            for (int i = 0; i < classes.Length; i++) classes[i] = defaultClass;
            DefaultLoadingPattern = new FVRFireArmMagazine.FVRMagazineLoadingPattern { Classes = classes };
            base.Awake();
        }
    }
}
