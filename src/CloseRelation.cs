/*
 * Holds one basic relation: names, an integer list, a gender and a self flag, with shallow
 * copying.
 */
using System;
using System.Collections.Generic;

namespace Sugupuu
{
    public class CloseRelation : ICloneable
    {
        public string rName = "";
        public string dName = "";
        public List<int> rTList = new List<int>();
        public string gender = "";
        public bool self = false;
        /// <summary>
        /// MemberwiseClone is shallow, so the copy and the original share one rTList list.
        /// </summary>
        public CloseRelation Clone() => (CloseRelation)this.MemberwiseClone();
        object ICloneable.Clone() => Clone();
    }
}
