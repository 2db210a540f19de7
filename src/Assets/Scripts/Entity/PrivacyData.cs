/*
 * Wraps a single Authorized flag, which must be supplied to the class's only constructor.
 */
using System;

namespace Scripts.Entity
{
    [Serializable]
    public class PrivacyData
    {
        public PrivacyData(bool authorized)
        {
            Authorized = authorized;
        }

        public bool Authorized { get; set; }
    }
}
