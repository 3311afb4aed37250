// Stand-in for the outside post-processing component that PlayerCamera switches depth of field on.
// Nothing is drawn; it holds the switch.
using UnityEngine;

public class PrismEffects : MonoBehaviour
{
    public bool useDof;
}
