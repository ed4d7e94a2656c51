// Stand-in for the SDKBOX purchase handler script: Restore asks the IAP object to restore.
using UnityEngine;

public class PurchaseHandler : MonoBehaviour
{
    public void Restore()
    {
        FindObjectOfType<Sdkbox.IAP>().restore();
    }
}
