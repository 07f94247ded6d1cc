// Stands in for the Cartoon FX asset's demo component, which CFX3_AutoStopLoopedEffect looks up
// and switches off. It has no behaviour here.
using UnityEngine;

public class CFX3_Demo_Translate : MonoBehaviour
{
}
