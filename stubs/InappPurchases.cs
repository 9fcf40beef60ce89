// Stand-in for the billing service, a script on the menu: asks for the product, and the answer is
// always unpaid, so nothing is granted.
using UnityEngine;

public class InappPurchases : MonoBehaviour
{
    public void Purchase(string product)
    {
        print("store asked for " + product + ": not paid, nothing granted");
    }
}
