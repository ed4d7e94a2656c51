// Stand-in for the SDKBOX in-app purchase plug-in (Sdkbox.IAP): the store owns nothing. restore()
// restores only what a test's own call has put in purchases, each through onRestored.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Sdkbox
{
    public class IAP : MonoBehaviour
    {
        /// <summary>Filled only by a test's own call.</summary>
        public static readonly List<string> purchases = new List<string>();
        public Action<string> onRestored;

        public void restore()
        {
            Debug.Log("IAP: restore, " + purchases.Count + " owned");
            foreach (var product in purchases.ToList())
            {
                if (onRestored != null) onRestored(product);
            }
        }
    }
}
