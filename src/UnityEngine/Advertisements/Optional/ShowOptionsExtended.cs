/*
 * Subclass of ShowOptions whose obsolete gamerSid property simply forwards reads and writes to the
 * base property.
 */
using System;

namespace UnityEngine.Advertisements.Optional
{
    public class ShowOptionsExtended : ShowOptions
    {
        [Obsolete("Please use gamerSid on ShowOptions instead of ShowOptionsExtended")]
        public new string gamerSid { get { return base.gamerSid; } set { base.gamerSid = value; } }
    }
}
