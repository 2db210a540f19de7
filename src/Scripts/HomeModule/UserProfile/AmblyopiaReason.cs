/*
 * Numbers four amblyopia causes 1 to 4, so the default 0 names none.
 */
namespace Scripts.HomeModule.UserProfile
{
    /// <summary>
    /// 弱视原因
    /// </summary>
    public enum AmblyopiaReason
    {
        Ametropia = 1,
        Strabismus = 2,
        FormDeprivation = 3,
        Anisometropia = 4,
    }
}
